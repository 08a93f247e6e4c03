using UnityEngine;

public class ColliderGameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Any player touch reloads the current scene and restarts the level from scratch.
            Application.LoadLevel(Application.loadedLevelName);
        }


        else
        {
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
