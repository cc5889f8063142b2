using UnityEngine;

/// <summary>
/// Once goForPlayer is set, the cat rolls left and spins every frame.
/// </summary>
public class RollingCat : MonoBehaviour
{
    CircleCollider2D coll;
    public bool goForPlayer = false;
    [SerializeField] private float speed = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        coll = GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (goForPlayer)
        {
            // Moves left by speed every frame, without frame-time scaling.
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
            float angularVelocity = speed / coll.radius;
            transform.Rotate(new Vector3(0, 0, Mathf.Rad2Deg * angularVelocity));
        }
    }

    private void OnTriggerEnter2D()
    {
        Debug.Log("Kill, RollingCat");
    }
}
