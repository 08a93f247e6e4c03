/*
 * Trigger that damages the player on contact. For an object tagged Player that isn't dead, isn't
 * already damaged and isn't in the jump_inPlace state on animator layer 0, it calls
 * control.restarenergia, subtracts disamount from actualamount and calls Playerstatus.damage.
 * Jumping in place thus lets the player pass unharmed.
 */
using UnityEngine;

public class lasermovil : MonoBehaviour
{
    public GameplayControl control;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnTriggerEnter(Collider other)
    {
        Debug.Log("jugador golpeado por laser movil");
        if (other.tag == "Player")
        {
            Playerstatus ctrlplayer = other.gameObject.GetComponent<Playerstatus>();
            Animator anim = ctrlplayer.anim;

            if (!ctrlplayer.isdeath)
            {
                if (ctrlplayer.isDamaged == false)
                {
                    if (!anim.GetCurrentAnimatorStateInfo(0).IsName("jump_inPlace"))
                    {


                        control.restarenergia(other.gameObject);
                        control.actualamount -= control.disamount;
                        other.gameObject.GetComponent<Playerstatus>().damage();

                    }
                }
            }





        }




    }
}
