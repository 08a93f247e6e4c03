using UnityEngine;

public class puerta : MonoBehaviour
{
    public Animator animatorM;
    public bool closeopen;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The door stays open only while the player is inside the trigger. The flag reaches the
    /// animator on each physics step.
    /// </summary>
    void FixedUpdate()
    {
        animatorM.SetBool("openclose", closeopen);
    }



    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            closeopen = true;
            
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            closeopen = false;

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
