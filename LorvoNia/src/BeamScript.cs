/*
 * Fires the projectile once at a fixed speed. On its first collision it removes itself, and a
 * player who is neither dead nor already damaged loses one energy point through their
 * GameplayControl.
 */
using UnityEngine;

public class BeamScript : MonoBehaviour
{
    Rigidbody body;
    public float bulletforce;
    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody>();
        // The velocity is set only once, along the object's backward axis and scaled by
        // bulletforce.
        body.velocity = -transform.forward * bulletforce;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision col)
    {
        // Destroy takes effect at the end of the frame, so the player checks below still run.
        Destroy(gameObject);

        if (col.gameObject.tag == "Player")
        {
            if (!col.gameObject.GetComponent<Playerstatus>().isdeath && !col.gameObject.GetComponent<Playerstatus>().isDamaged)
            {

                GameplayControl temp = col.gameObject.GetComponent<Playerstatus>().control;
                temp.restarenergia(col.gameObject);
                // restarenergia lowers the hit count, while the energy bar fill is reduced here by
                // one step.
                temp.actualamount -= temp.disamount;
                col.gameObject.GetComponent<Playerstatus>().damage();


            }

        }

    }
}
