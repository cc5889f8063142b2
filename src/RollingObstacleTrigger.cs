using UnityEngine;

public class RollingObstacleTrigger : MonoBehaviour
{
    
    private RollingCat rc;
    // Start is called before the first frame update
    void Start()
    {
        GameObject rollingCatObject = GameObject.Find("RollingCat");
        rc = rollingCatObject.GetComponent<RollingCat>();
    }
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Any collider entering starts the cat, and it is never stopped here.
        rc.goForPlayer = true;
    }

}
