using UnityEngine;

public class TrampaCasa : MonoBehaviour
{
    public Animator casa;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Stay is used, so the flag is set again every frame the player is inside.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if(other.tag.Equals("Player"))
        {
            casa.SetBool("casaTrampa", true);
        }

    }
}
