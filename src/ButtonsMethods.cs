/*
 * Menu buttons load scenes or quit, and Update drives the player sideways at dir times speed; once
 * timer reaches timeWalking, dir 1 loads Level_1 and dir -1 quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsMethods : MonoBehaviour
{
    [SerializeField] private Rigidbody2D playerRG;
    [SerializeField] private float timeWalking = 2.0f;
    private float timer = 0;
    [SerializeField] private float speed = 2.0f;
    private int dir = 0;


    // Update is called once per frame
    void Update()
    {
        walk();
        if(timer >= timeWalking)
        {
            if (dir == 1)
            {
                SceneManager.LoadScene("Level_1");
            }
            else if(dir == -1)
            {
                Application.Quit();
            }
        }
    }

    public void NewGame()
    {
        dir = 1;
        SceneManager.LoadScene("Level_1");
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void showCredits()
    {
        SceneManager.LoadScene("Credits");
    }

    public void goHomeMenu()
    {
        SceneManager.LoadScene("Main_Menu");
    }

    private void walk()
    {
        playerRG.velocity = new Vector2(dir * speed, 0);
        // Mathf.Abs(dir) keeps timer at 0 while dir is 0, so nothing fires until a button sets a
        // direction; the velocity write also zeroes vertical motion each frame.
        if(timer <= timeWalking) timer += Time.deltaTime * Mathf.Abs(dir);
    }
}
