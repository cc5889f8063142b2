/*
 * Sets the DildoGift's triggered flag when anything enters here while the player is not grounded,
 * and again from Update once timer reaches maxTime.
 */
using UnityEngine;

public class DildoGiftTrigger : MonoBehaviour
{
    private DildoGift dg;
    private PlayerController pc;
    private float timer = 0.0f;
    [SerializeField] private float maxTime = 0.0f;
    private bool startCounting = false;

    // Start is called before the first frame update
    void Start()
    {
        GameObject dildoGift = GameObject.Find("DildoGift");
        GameObject player = GameObject.Find("Player");
        pc = player.GetComponent<PlayerController>();
        dg = dildoGift.GetComponent<DildoGift>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startCounting) timer += Time.deltaTime;
        // With the default maxTime of 0, a timer of 0 already meets it, so triggered is set on the
        // first frame.
        if (timer >= maxTime) dg.triggered = true;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(!pc.isGorunded)
        {
            startCounting = true;
            dg.triggered = true;
        }
    }

}
