/*
 * Tags its object as a crystal and plays its audio source when a Player-tagged collider enters its
 * trigger.
 */
using UnityEngine;

public class Item : MonoBehaviour {

    public AudioSource audio;

    void Start()
    {
        gameObject.tag = "crystal";
        // Start replaces any audio source assigned in the inspector with this object's own.
        audio = GetComponent<AudioSource>();
    }

    void Update()
    {
       
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("player encontro item");
            audio.Play();
        }
    }

}
