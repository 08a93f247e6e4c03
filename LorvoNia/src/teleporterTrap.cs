/*
 * Wall laser trap that switches on and off on a timer and hurts the player while on. Start
 * schedules interval after offset seconds, then every laserinterval seconds. Each call flips
 * activar and sets the box collider, three particle objects, three line renderers and sound volume
 * to match, so with activar starting true the first call turns the lasers on.
 */
using UnityEngine;


	public class teleporterTrap : MonoBehaviour {
	public float offset;
	public GameplayControl control;
	public float laserinterval = 1;
	public GameObject laser1particules;
	public GameObject laser2particules;
	public GameObject laser3particules;
	public GameObject laser1;
	public GameObject laser2;
	public GameObject laser3;
	public bool activar = true;

		// Use this for initialization
		void Start () {
			InvokeRepeating ("interval", offset, laserinterval);
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		public void interval()
		{
		if (activar)
		{
				GetComponent<BoxCollider>().enabled = true;
				laser1particules.SetActive (true);
				laser2particules.SetActive (true);
				laser3particules.SetActive (true);
				laser1.GetComponent<LineRenderer> ().enabled = true;
				laser2.GetComponent<LineRenderer> ().enabled = true;
				laser3.GetComponent<LineRenderer> ().enabled = true;
				// The audio component is only re-enabled here; the off branch silences it through
				// volume instead of disabling it.
				GetComponent<AudioSource>().enabled=true;
				GetComponent<AudioSource> ().volume = 1;
				activar = false;
		
		} else
		{
			GetComponent<BoxCollider>().enabled = false;
			laser1particules.SetActive (false);
			laser2particules.SetActive (false);
			laser3particules.SetActive (false);
			laser1.GetComponent<LineRenderer> ().enabled = false;
			laser2.GetComponent<LineRenderer> ().enabled = false;
			laser3.GetComponent<LineRenderer> ().enabled = false;
			GetComponent<AudioSource> ().volume = 0;
			activar = true;
			
		}
		
		
		
		}
	

		void OnTriggerEnter(Collider other)
		{
			Debug.Log ("jugador golpeado por laser de pared");
			// Damage applies only to a Player that is neither dead nor already damaged, through
			// restarenergia plus a separate disamount deduction.
			if (other.tag == "Player" && !other.gameObject.GetComponent<Playerstatus>().isdeath && ! other.gameObject.GetComponent<Playerstatus>().isDamaged) {
				
				control.restarenergia (other.gameObject);
				control.actualamount -= control.disamount;
				other.gameObject.GetComponent<Playerstatus>().damage();
			}
		
		}

	}
