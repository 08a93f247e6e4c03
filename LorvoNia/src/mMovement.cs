using UnityEngine;

/// <summary>
/// Moves the player with the Horizontal and Vertical axes, crouches while C is held and jumps with
/// Space. Disabling it locks the player in place.
/// </summary>
public class mMovement : MonoBehaviour
{
    public bool agachado;
    public GameObject target; //punto al que apuntan las torretas
    Playerstatus status;

    void Start()
    {
        status = GetComponent<Playerstatus>();
    }

    void Update()
    {
        agachado = Input.GetKey(KeyCode.C);
        Vector3 direccion = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        transform.position = transform.position + direccion * 5f * Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The jump lasts 0.8 seconds, then the model is back in idle.
            status.anim.Play("jump_inPlace");
            Invoke("terminarsalto", .8f);
        }
    }

    void terminarsalto()
    {
        status.anim.Play("idle");
    }
}
