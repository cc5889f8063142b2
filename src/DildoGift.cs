using UnityEngine;

/// <summary>
/// Once triggered, this kills the player who stays inside it and costs a life.
/// </summary>
public class DildoGift : MonoBehaviour
{
    GameController gc;
    public bool triggered = false;
    Animator anim;

    private Collider2D col = null;

    private void Start()
    {
        anim = GetComponent<Animator>();
        GameObject canvas = GameObject.Find("Canvas");
        gc = canvas.GetComponent<GameController>();
    }

    private void Update()
    {
        if (triggered) anim.SetBool("SeekForPrey", true);
    }

    /// <summary>
    /// While the player stays inside, one killPlayer call is scheduled after 0.5 seconds. The
    /// collider stored is the player's.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (triggered && col.tag.Equals("Player") && !IsInvoking("killPlayer"))
        {
            this.col = col;
            this.Invoke("killPlayer", .5f);
        }
    }

    /// <summary>
    /// This needs the stored collider to have a PlayerController.
    /// </summary>
    private void killPlayer()
    {
        col.gameObject.GetComponent<PlayerController>().playable = false;
        gc.RestaVida();
    }

    
}
