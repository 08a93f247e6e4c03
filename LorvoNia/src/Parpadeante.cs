/*
 * Alternates the renderer's material color between color1 and color2 every speed seconds once
 * parpa1 is called, each half scheduling the other through Invoke.
 */
using UnityEngine;

public class Parpadeante : MonoBehaviour
{
    public Color color1;
    public Color color2;
    public float speed=0.4f;

    private void Start()
    {
    }

    void Update()
    {


    }

    public void parpa1() {
        gameObject.GetComponent<Renderer>().material.color = color1;
        Invoke("parpa2", speed);

    }

    void parpa2()
    {
        gameObject.GetComponent<Renderer>().material.color = color2;
        Invoke("parpa1", speed);
    }
}
