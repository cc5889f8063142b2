using UnityEngine;

/// <summary>
/// A striker whose animation stays frozen until fall is set, and which only kills after
/// activateKill.
/// </summary>
public class DildoStriker : MonoBehaviour
{
    private PlayerController pc;
    private Animator anim;
    private bool ableToKill = false;
    public bool fall = false;

    // Start is called before the first frame update
    void Start()
    {
        GameObject player = GameObject.Find("Player");
        pc = player.GetComponent<PlayerController>();
        anim = GetComponent<Animator>();
        // Speed 0 holds the animation at its first frame.
        anim.speed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (fall) anim.speed = 1;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Entering before activateKill has been called does nothing.
        if (ableToKill)
        {
            pc.playable = false;
        }
    }

    void activateKill()
    {
        this.ableToKill = true;
    }
}
