using UnityEngine;

public class BouncingEnemy : MonoBehaviour
{
    private Rigidbody2D rg;
    [SerializeField] private float speed = -1.0f;

    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // x advances by speed every frame, regardless of frame time. y is 2·|sin x|, which stays
        // between 0 and 2; at x = π/2 it reaches 2.
        transform.position = new Vector2(transform.position.x + speed, 2 * Mathf.Abs(Mathf.Sin(transform.position.x)));
    }
}
