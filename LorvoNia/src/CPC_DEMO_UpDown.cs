/*
 * Bobs the object up and down around where it started; with height 2 it swings between 2 units
 * below and 2 units above.
 */
using UnityEngine;

public class CPC_DEMO_UpDown : MonoBehaviour {

    Vector3 startPos;

    public float height;
    public float speed;

	void Start () {
        this.startPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

        this.transform.position = this.startPos + Vector3.up * this.height * Mathf.Sin( Time.time * this.speed );
	}
}
