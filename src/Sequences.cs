using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;
    // Use this for initialization
    void Start()
    {
        // Sequence
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(target.DOMoveY(2, 1)); // First movement (up)
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1)); // Join the rotation to the last started animation (the up one)
        mySequence.Append(target.DOScaleY(.2f, 1)); // Scaling down
        // Duration() is read after both Appends, so it is 2 seconds. Inserting at 0 makes this
        // move span the whole sequence.
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative()); // Horizontal movement that lasts for the whole sequence (relying on the sequence's duration)
        // Four loops with Yoyo mean the second and fourth loops play in reverse.
        mySequence.SetLoops(4, LoopType.Yoyo); // yoyo
    }
}
