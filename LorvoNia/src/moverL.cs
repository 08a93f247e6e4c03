/*
 * Flips the animator's Lbool1 each time the player enters the trigger, so a second entry reverses
 * the first.
 */
using UnityEngine;

public class moverL : MonoBehaviour
{
    public Animator animatorL;
    public bool closeopen;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        animatorL.SetBool("Lbool1", closeopen);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            closeopen = !closeopen;

        }
    }
}
