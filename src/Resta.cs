/*
 * Costs a life through the Canvas's GameController and plays golpe when an enemy or
 * undestructibleEnemy tagged object enters; only enemy-tagged ones are destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Resta : MonoBehaviour
{

    private GameController controller;
    public AudioSource golpe;
    // Start is called before the first frame update
    void Start()
    {
        GameObject canvas = GameObject.Find("Canvas");
        controller = canvas.GetComponent<GameController>();

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("enemy"))
        {
            controller.RestaVida();
            golpe.Play();
            Destroy(other.gameObject);
        }
        else if(other.tag.Equals("undestructibleEnemy"))
        {
            // The object is kept, so it costs another life on each later entry.
            controller.RestaVida();
            golpe.Play();
        }
    }
}
