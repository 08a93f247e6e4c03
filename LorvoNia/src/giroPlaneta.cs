using UnityEngine;

public class giroPlaneta : MonoBehaviour
{
    public bool isactive;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isactive)
        {
            // One degree per frame, so the spin speed follows the frame rate.
            transform.Rotate(0f, 0f, -1f);
        }
    }
}
