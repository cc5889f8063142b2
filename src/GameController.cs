/*
 * Keeps the life count across reloads of Level_1 in PlayerPrefs under "life": Start restores it
 * and hides lost life icons, while RestaVida either saves one fewer and reloads or, on the last
 * life, clears the key and ends the game in place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public Image life1;
    public Image life2;
    public Image life3;
    public Text gameOver;
    public Text restart;
    [SerializeField] Vector3 respawnPos;
    [SerializeField] private Transform plyer;
    [SerializeField] private Animator anim;
   
    private PlayerController pc;
    private Rigidbody2D rg;
    private int vida = 3;

    // Start is called before the first frame update
    void Start()
    {
        
        // No key means a fresh run at 3 lives; game over deletes the key so the next run starts
        // full.
        if(PlayerPrefs.HasKey("life"))
        {
            vida = PlayerPrefs.GetInt("life");
            if(vida == 2)
            {
                life1.enabled = false;
                restart.enabled = true;
                Destroy(restart, 2);
            }
            else if(vida == 1)
            {
                life1.enabled = false;
                life2.enabled = false;
                restart.enabled = true;
                Destroy(restart, 2);
            }

        }

        GameObject player = GameObject.Find("Player");
        pc = player.GetComponent<PlayerController>();
        rg = player.GetComponent<Rigidbody2D>();

        
    }

    public void RestaVida()
    {
       
        // Example: vida 3 saves 2 and reloads; the new Start reads 2, hides life1 and shows
        // restart for two seconds.
        if (vida > 1)
        {

            vida--;
            PlayerPrefs.SetInt("life", vida);
            SceneManager.LoadScene("Level_1");


        }
        else if (vida == 1)
        {

            PlayerPrefs.DeleteKey("life");
            Destroy(life3);
            vida--;
            gameOver.enabled = true;
            anim.SetInteger("State", -1);      
            pc.playable = false;
        }
    }

    private void quitLife()
    {
        vida--;
        anim.SetInteger("State", -1);
        pc.playable = false;
    }
}
