/*
 * Enables the Animator components on two objects while the player is inside the trigger and
 * disables them when the player leaves.
 */
using UnityEngine;

public class opc : MonoBehaviour
{
    public GameObject animator1;
    public GameObject animator2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            animator1.GetComponent<Animator>().enabled = true;
            animator2.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// Only the Player tag is checked here, so other objects leaving the trigger do not switch the
    /// animators off.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            animator1.GetComponent<Animator>().enabled = false;
            animator2.GetComponent<Animator>().enabled = false;


        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
