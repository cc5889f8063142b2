using UnityEngine;

public class SatelliteTriggerer : MonoBehaviour
{
    private Animator satelliteAnimator;
    // Start is called before the first frame update
    void Start()
    {
        GameObject satellite = GameObject.Find("Satellite");
        satelliteAnimator = satellite.GetComponent <Animator>();
    }

    

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Setting AnimSpeed to 1 starts the satellite animation on first entry.
        satelliteAnimator.SetFloat("AnimSpeed", 1);
    }
}
