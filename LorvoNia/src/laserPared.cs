/*
 * Each frame stretches the LineRenderer's two points between startpoint and endpoint, so the beam
 * follows them as they move.
 */
using UnityEngine;

public class laserPared : MonoBehaviour
{

    public GameObject startpoint;
    public GameObject endpoint;
    LineRenderer line;

    private void Start()
    {
        line = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        line.SetPosition(0, startpoint.transform.position);
        line.SetPosition(1, endpoint.transform.position);


    }
}
