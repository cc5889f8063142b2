using UnityEngine;

/// <summary>
/// A bomb that plays its animation the first time the player enters it.
/// </summary>
public class BombScript : MonoBehaviour
{
    private Animator anim;
    private SpriteRenderer sr;
    private int state = 0;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Player"))
        {
            // state guards the trigger so the animation is set only once, even if the player
            // enters again.
            if (state == 0)
            {
                anim.SetInteger("Animation", 1);
                state = 1;
                Debug.Log("Kill, BombScript");
            }
        }
    }

    /// <summary>
    /// Flips the sprite vertically; nothing in this class calls it.
    /// </summary>
    private void flipY()
    {
        sr.flipY = true;
    }
}
