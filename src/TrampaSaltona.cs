using UnityEngine;

public class TrampaSaltona : MonoBehaviour
{
    public Transform saltona;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag.Equals("Player"))
        {
            // The spawn sits 15 units right and 3 up from the trigger, once per player entry.
            Transform t = Instantiate(saltona, transform);
            t.localPosition = new Vector3(15, 3, 0);
        }
    }
}
