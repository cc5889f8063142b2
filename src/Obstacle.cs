/*
 * Sets the Rigidbody2D's vertical velocity each frame: upward at upwardsSpeed until StartToFall
 * runs, then downward at fallSpeed, unless a Floor trigger has been touched, in which case it
 * rises for timeOfBouncing seconds before falling.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    private Rigidbody2D rg;
    private float bounceTime = 0.0f;
    private bool isPlaying = true;
    [SerializeField] private float upwardsSpeed = 0.1f;
    [SerializeField] private float fallSpeed = 0.1f;
    [SerializeField] private float timeOfBouncing = 0.5f;
    private bool TouchFloor = false;
    private bool bounced = false;

    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!isPlaying)
        {
            if (TouchFloor)
            {
                if (bounced)
                {
                    rg.velocity = Vector3.up * -fallSpeed;
                }
                else
                {
                    rg.velocity = Vector3.up * upwardsSpeed;
                    bounceTime += Time.deltaTime;
                    // Example: timeOfBouncing 0.5 at 60 frames per second gives about 30 rising
                    // frames; bounced then stays true, so it never bounces twice.
                    if (bounceTime >= timeOfBouncing) bounced = true;
                }
            }
            else
            {
                rg.velocity = Vector3.up * -fallSpeed;
            }   
        }
        else
        {
            rg.velocity = Vector3.up * upwardsSpeed;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Floor"))
        {
            // This can latch while still rising, so a later StartToFall goes straight into the
            // bounce.
            TouchFloor = true;
        }
        else if(col.CompareTag("Player"))
        {
        }
    }

    private void StartToFall()
    {
        this.isPlaying = false;
    }
}
