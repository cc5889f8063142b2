using UnityEngine;

/// <summary>
/// Starts the rainbow animation timeToDeath seconds after anything enters this trigger.
/// </summary>
public class ActivateRainbowKiller : MonoBehaviour
{
    private RainbowKillerScript rbk;
    private bool startCounting = false;
    private float timer = 0;
    [SerializeField] private float timeToDeath = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        GameObject rainbowObject = GameObject.Find("Rainbow");
        rbk = rainbowObject.GetComponent<RainbowKillerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        // The rainbow animation speed is set to 1 once the timer passes timeToDeath.
        if (timer >= timeToDeath) rbk.anim.speed = 1.0f;

        if (startCounting) timer += Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Any collider starts the countdown, not only the player, and the timer never resets.
        startCounting = true;
    }
}
