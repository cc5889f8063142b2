using UnityEngine;

public class TrampaCaida : MonoBehaviour
{
    public Transform bomb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag.Equals("Player"))
        {
            // The bomb appears 3 units above the trigger each time the player enters.
            Transform t = Instantiate(bomb, transform);
            t.localPosition = new Vector3(0, 3, 0);
        }
    }
}
