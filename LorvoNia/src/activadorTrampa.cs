using UnityEngine;

public class activadorTrampa : MonoBehaviour
{
    public GameObject trampa;
    Animator animtrampa;
    // Start is called before the first frame update
    void Start()
    {
        animtrampa = trampa.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The flag is only ever set to true here, so the trap stays triggered after the first
            // player entry.
            animtrampa.SetBool("activar", true);
        }
    }


}
