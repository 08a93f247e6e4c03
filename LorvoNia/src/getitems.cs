using UnityEngine;

public class getitems : MonoBehaviour
{
    public GameplayControl control;
    public AudioSource audioItem;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {

        Debug.Log("encontrado objeto" + other.gameObject.name);
        // Each crystal adds one point and is destroyed, so later frames cannot count it again.
        if (other.gameObject.tag == "crystal")
        {
            control.score++;

            audioItem.Play();
            Destroy(other.gameObject);
		}
        
    }
}
