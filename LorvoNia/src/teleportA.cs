/*
 * Paired teleporter: when a Player-tagged collider enters the trigger, it is moved to the salida
 * point of the other half of the pair held by the container's blackholeScript. Index 0 sends to
 * teleportB's exit and index 1 to teleportA's; any other index does nothing.
 */
using UnityEngine;


	public class teleportA : MonoBehaviour {
			public GameObject teleportConteiner;
		public int teleportIndex;
		public GameObject salida;



		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		void OnTriggerEnter(Collider other){
			if (other.gameObject.tag == "Player") {
				if (teleportIndex == 0) {
					GameObject b = teleportConteiner.GetComponent<blackholeScript>().teleportB;
					Vector3 end = b.GetComponent<teleportA>().salida.transform.position;
					other.gameObject.transform.position = end;
			}
				if (teleportIndex == 1) {
					GameObject a =	teleportConteiner.GetComponent<blackholeScript>().teleportA;
					Vector3 end = a.GetComponent<teleportA>().salida.transform.position;
					other.gameObject.transform.position = end;
					
				}
			}

		}

	}
