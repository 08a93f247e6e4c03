using UnityEngine;

/// <summary>
/// Holds references to the two teleport objects, set in the inspector.
/// </summary>
public class blackholeScript : MonoBehaviour
{
    public GameObject teleportA;
    public GameObject teleportB;
  

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
