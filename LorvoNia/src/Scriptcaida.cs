using UnityEngine;

public class Scriptcaida : MonoBehaviour
{

    Animator animplayer;




    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// The player only gets the fall animation; anything else entering the zone is destroyed.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            animplayer = other.GetComponentInChildren<Animator>();
            animplayer.SetBool("fall", true);




        }
        else
        {
            Destroy(other.gameObject);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
