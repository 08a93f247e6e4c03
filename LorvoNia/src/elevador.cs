/*
 * Ends a level when the player enters the elevator trigger. After 1 s it stops player movement,
 * and in levels 1 to 5 it also carries the player up with the elevator; 2 s later it opens the
 * score panel, works out the stars and saves them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class elevador : MonoBehaviour
{
    public GameObject elevadorobj;
    public GameplayControl control;
    public ControlDeScore score;
    Animator anim;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        anim = elevadorobj.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="Player")
        {
            Debug.Log("entro personaje en elevador");
            Invoke("subirelevador", 1f);
        }
    }



    public void subirelevador()
    {
        string activelevel = SceneManager.GetActiveScene().name;

        if (activelevel == "level1" || activelevel == "level2" || activelevel == "level3" || activelevel == "level4" || activelevel == "level5")
        {
            // Parenting carries the player along while the elevator's animation raises it.
            player.transform.parent = elevadorobj.transform;
            anim.SetBool("subir", true);

        }

        // Movement is switched off in every level, not just the ones with a lifting elevator.
        player.GetComponent<mMovement>().enabled = false;
        Invoke("showScore", 2f);

        
   }

    public void showScore()
    {

        control.ScorePanel.SetActive(true);
        // Stars must be computed first, because sendScoretoMain compares control.estrellas with
        // the saved value.
        score.calcularestrellas();
        control.sendScoretoMain();
    }
}
