/*
 * Turret that fires at the player while the player stays in its trigger and isn't crouching
 * (mMovement.agachado). Entering the trigger stores the player and the mMovement target to aim at.
 * activarDisparto raises the turret, plays its sound and calls shoot every tiempoDisparo seconds
 * after a one-second delay. While startShooting is set, Update aims the support and cannon.
 * desactivarDisparo stops firing; shoot calls it when the player crouches, and so does leaving the
 * trigger.
 */
using UnityEngine;

public class controlTorreta : MonoBehaviour
{
    public GameObject cannon;
    public GameObject soporte;
    private GameObject target;
    public GameObject bulletprefab;
    public GameObject bulletpoint;

    public GameObject player;
    public bool startShooting;
    public float tiempoDisparo=1;

    void Start()
    {
      
    }

    void Update()
    {
        if (target)
        {
            if (startShooting)
            {
                Vector3 dir_soporte = target.transform.position - transform.position;
                Vector3 dir_cannon = target.transform.position - cannon.transform.position;

                //Cambiar canon
                Quaternion rot_cannon = Quaternion.LookRotation(dir_cannon);
                Quaternion rot_soporte = Quaternion.LookRotation(dir_soporte);

                Vector3 cannonrot_= cannon.transform.rotation.eulerAngles;
                Vector3 soporte_rot = soporte.transform.rotation.eulerAngles;

                // The support turns only around y toward the target. The cannon takes its pitch
                // from its own look rotation and its yaw from the support's, and keeps its roll.
                soporte.transform.rotation = Quaternion.Euler(new Vector3(soporte_rot.x, rot_soporte.eulerAngles.y, soporte_rot.z));
                cannon.transform.rotation = Quaternion.Euler(new Vector3(rot_cannon.eulerAngles.x, rot_soporte.eulerAngles.y, cannonrot_.z));
            }
            else if (!player.GetComponent<mMovement> ().agachado)
            {
                // Firing restarts once the player stands up inside the trigger; activarDisparto
                // sets startShooting, so this branch fires once rather than every frame.
                activarDisparto(target);
            }
        }
        
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            target = other.gameObject.GetComponent<mMovement>().target;
            player = other.gameObject;
            if (!other.gameObject.GetComponent<mMovement>().agachado)
            {
                startShooting = true;
                activarDisparto(target);
            }



        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {


            desactivarDisparo();
            target = null;

        }
    }


    public void shoot()
    {
        if (player.GetComponent<mMovement>().agachado)
        {
            desactivarDisparo();
        }
        else
        {
            // The bullet faces along bulletpoint's pitch and yaw but keeps the prefab's own z
            // roll.
            Quaternion firerot = Quaternion.Euler(new Vector3(bulletpoint.transform.rotation.eulerAngles.x, bulletpoint.transform.rotation.eulerAngles.y, bulletprefab.transform.rotation.eulerAngles.z));
            Instantiate(bulletprefab, bulletpoint.transform.position, firerot);

        }
    }

    public void activarDisparto(GameObject target)
    {
        GetComponent<Animator>().SetBool("subir", true);
        GetComponent<Animator>().SetBool("bajar", false);
        GetComponent<AudioSource>().Play();
        startShooting = true;
        InvokeRepeating("shoot", 1f, tiempoDisparo);
    }

    public void desactivarDisparo()
    {
        startShooting = false;
        GetComponent<Animator>().SetBool("subir", false);
        GetComponent<Animator>().SetBool("bajar", true);
        GetComponent<AudioSource>().Stop();
        // Removes every pending shoot call, so the next activarDisparto starts a single fresh
        // schedule.
        CancelInvoke("shoot");
    }

}
