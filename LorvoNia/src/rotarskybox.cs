using UnityEngine;

public class rotarskybox : MonoBehaviour
{
	public float speedrotate = 1.2f;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Skybox angle grows with time; at speed 1.2 it turns 12 degrees every 10 seconds.
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * speedrotate);
		
	}
}
