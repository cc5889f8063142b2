using UnityEngine;

public class trampaBebe : MonoBehaviour
{
    public Transform bebe;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag.Equals("Player"))
        {
            // The trap is spawned as a child of this trigger at a fixed local offset, once per
            // player entry.
            Transform t = Instantiate(bebe, transform);
            t.localPosition = new Vector3(18, -3, 0);
        }
    }
}
