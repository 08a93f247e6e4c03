using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{ 
    public GameObject lab;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Any collider entering sets lab to this fixed local rotation, so repeat entries change
    /// nothing.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
            lab.transform.localRotation = Quaternion.Euler(-90, -270, 0);

    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
