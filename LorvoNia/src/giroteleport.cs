using UnityEngine;

public class giroteleport : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // One degree per frame about Y, so the spin speed follows the frame rate.
        transform.Rotate(0, 1, 0);
    }
}
