using UnityEngine;

/// <summary>
/// Holds the rainbow animation still until ActivateRainbowKiller sets its speed.
/// </summary>
public class RainbowKillerScript : MonoBehaviour
{
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        anim.speed = 0;
    }
}
