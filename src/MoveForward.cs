/*
 * Pushes the object right by speed units every frame, not time-scaled, and destroys it after 15
 * seconds.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
    [SerializeField] private float speed = 1;
    private float timer = 0;
    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(speed, 0, 0);
        timer += Time.deltaTime;
        if (timer > 15) Destroy(this.gameObject);
    }
}
