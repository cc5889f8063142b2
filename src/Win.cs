using UnityEngine;
using UnityEngine.SceneManagement;

public class Win : MonoBehaviour
{
    public SpriteRenderer sprit;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Show the win sprite, then return to the main menu after 2 seconds. Any collider triggers
        // this.
        sprit.enabled = true;
        this.Invoke("loadMenu", 2);

    }

    void loadMenu()
    {
        SceneManager.LoadScene("Main_Menu");
    }
}
