using UnityEngine;

/// <summary>
/// Follows the target in x and y each frame.
/// </summary>
public class CameraScript : MonoBehaviour
{
    [SerializeField] Transform target2Follow;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keep the camera's own z so it stays in front of the 2D scene.
        transform.position = new Vector3(target2Follow.position.x, target2Follow.position.y, transform.position.z);   
    }
}
