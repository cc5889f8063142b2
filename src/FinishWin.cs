using UnityEngine;

/// <summary>
/// This has no behaviour yet; it only marks an object.
/// </summary>
public class FinishWin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
