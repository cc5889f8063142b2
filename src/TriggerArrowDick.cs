using UnityEngine;

public class TriggerArrowDick : MonoBehaviour
{
    private DildoStriker dk;
    // Start is called before the first frame update
    void Start()
    {
        GameObject dildoStriker = GameObject.Find("DildoStriker");
        dk = dildoStriker.GetComponent<DildoStriker>();   
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Any entering collider releases the striker's animation.
        dk.fall = true;
    }
}
