/*
 * Runs one level's session. After gamestart it ticks the elapsed time once a second, redraws time,
 * score and the energy bar every frame, and handles pausing, failure, restarting and moving on,
 * saving results into Configuracion.actualGame. Damage arrives through restarenergia while the
 * caller lowers actualamount; at zero energy the player is stopped and the fail panel appears
 * three seconds later. Pausing sets Time.timeScale to 0, so each way out of a pause, and each
 * scene load, first resets it to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameplayControl : MonoBehaviour
{
    public GameObject menuIngame;
    public GameObject scoreText;
    public GameObject timeText;
    public GameObject ScorePanel;
    public GameObject energyPanel;
    public GameObject panelFail;
    public GameObject niveltext;
    public GameObject toworldteleport;
    public int estrellas;
    public int score;
    public int maxscore;
    public float time;
    public int nivel;
    public string escenaActual;
    public string escenaSiguiente;
    /// <summary>
    /// energy counts the hits left, while actualamount is the 0 to 1 fill of the energy bar,
    /// lowered by disamount per hit.
    /// </summary>
    public int energy = 3;
    public int maxenergy = 3;
    public float actualamount = 1;
    public float disamount;



    Text timetxt;
    Text scroretxt;
   private  AudioSource musica;

    public GameObject transport;
    public GameObject Camera;
    public GameObject player;
    camera_follow followscript;


    // Start is called before the first frame update
    void Start()
    {
        if (Configuracion.actualGame == null)
        {
            // A game is created when the scene starts without one, so the Configuracion reads
            // below find an object.
            Configuracion.actualGame = new game();
        }
        musica    = GameObject.FindGameObjectWithTag("musica").GetComponent<AudioSource>();

        timetxt = timeText.GetComponent<Text>();
        scroretxt = scoreText.GetComponent<Text>();
        Configuracion.actualGame.nivelActual = this.nivel;
        // With maxenergy 3, each hit takes one third off the bar.
        disamount = 1f / maxenergy;

        niveltext.GetComponent<Text>().text = this.nivel.ToString();
       
    }

    public void gamestart()
    {
        // startTime adds a second after 1 s and then every second; Invoke timing follows
        // Time.timeScale, so the clock stops while the game is paused.
        InvokeRepeating("startTime", 1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        timetxt.text = Calcular(int.Parse(time.ToString()));
        scroretxt.text = score.ToString();
        energyPanel.GetComponent<Image>().fillAmount = actualamount;
    }

    public void startTime()
    {
        time++;
    }

    public void abrirmenu()
    {

        // Looks up the music source again by its tag before muting it.
        musica = GameObject.FindGameObjectWithTag("musica").GetComponent<AudioSource>();
        musica.mute = true;
        Time.timeScale = 0;
        menuIngame.SetActive(true);
    }


    public void cerrarmenu()
    {
        musica.mute = false;
        Time.timeScale = 1;
        menuIngame.SetActive(false);

    }
    public void iramenu()
    {
        // Time.timeScale is global and survives scene loads, so it is reset before leaving a
        // paused or failed level.
        Time.timeScale = 1;
        SceneManager.LoadScene("menu");
    }

    public void restarenergia(GameObject player)
    {

        energy--;
        hurtsound();

        // Only the hit that lands exactly on zero triggers death; faillevel follows after 3 s of
        // game time.
        if (energy == 0)
        {
            Animator anim =player.GetComponent<Playerstatus>().anim;

            anim.SetBool("death", true);
            player.GetComponent<mMovement>().enabled=false;
            player.GetComponent<Playerstatus>().isdeath = true;
            Invoke("faillevel", 3f);

        }
       

    }

    public void faillevel()
    {
        Time.timeScale = 0;
        panelFail.SetActive(true);


    }


    public void sendScoretoMain()
    {
        // nivel counts from 1, while the saved level list counts from 0.
        int levelnumber = this.nivel-1;

        // Saves only when the stars are not worse than the stored ones, so equal stars still
        // overwrite score and time. It also unlocks niveles[nivel], the next level, when there
        // is one: the last level has none.
        if (Configuracion.actualGame.niveles[levelnumber].estrellas <= this.estrellas) {

            Configuracion.actualGame.addDatatolevel(this.score, this.time, levelnumber, this.estrellas);
            Configuracion.actualGame.niveles[levelnumber].clearlevel();
            if (levelnumber + 1 < Configuracion.actualGame.niveles.Count)
                Configuracion.actualGame.niveles[levelnumber + 1].unlock();
            Configuracion.save();

            Debug.Log("desbloqueado nivel: " + this.nivel);

            Debug.Log("datos guardados");

        }
       
    }

    public void irAsiguienteNivel()
    {
        
        Time.timeScale = 1;
        int scenenamber= scenenumber(escenaSiguiente);

        // 50 is what scenenumber returns for any name not in its table. Such a name advances the
        // world counter and returns to the menu instead of loading a level.
        if (scenenamber == 50)
        {
            Configuracion.actualGame.mundoActual++;
            SceneManager.LoadSceneAsync("menu");
        }
        else {
            // IntroLevels loads the level scene for this index, so these numbers must match the
            // table in cargarsignivel.
            Configuracion.actualGame.nivelActual = scenenamber;
            SceneManager.LoadSceneAsync("IntroLevels");
        }
    }



    public int scenenumber(string nombreescena)
    {
        // The scene names have gaps (there is no level6, level12, level18 or level24), yet the
        // indices stay consecutive from 0 to 24.
        switch (nombreescena) {
            case "level1":
                return 0;
            case "level2":
                return 1;
            case "level3":
                return 2;
            case "level4":
                return 3;
            case "level5":
                return 4;
            case "level7":
                return 5;
            case "level8":
                return 6;
            case "level9":
                return 7;
            case "level10":
                return 8;
            case "level11":
                return 9;
            case "level13":
                return 10;
            case "level14":
                return 11;
            case "level15":
                return 12;
            case "level16":
                return 13;
            case "level17":
                return 14;
            case "level19":
                return 15;
            case "level20":
                return 16;
            case "level21":
                return 17;
            case "level22":
                return 18;
            case "level23":
                return 19;
            case "level25":
                return 20;
            case "level26":
                return 21;
            case "level27":
                return 22;
            case "level28":
                return 23;
            case "level29":
                return 24;

            default:
                return 50;
        
        }
    }

    public void reiniciarNivel()
    {
        Time.timeScale = 1;
        // Reloading the active scene starts the level over with fresh state.
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);


    }

    public void hurtsound() {
        GetComponent<AudioSource>().Play();

        

    }
    /// <summary>
    /// Revives the player where they fell. Energy returns to 3 and the bar to 1 minus one step,
    /// then restarenergia takes one hit, so with maxenergy 3 play resumes at 2 energy with the bar
    /// at 2/3; that call also plays the hurt sound.
    /// </summary>
    public void restartinplace()
    {
        GameObject jugador = GameObject.FindGameObjectWithTag("Player");
        Playerstatus playerstats = jugador.GetComponent<Playerstatus>();
        Animator anim = playerstats.anim;
        jugador.GetComponent<mMovement>().enabled = true;
        playerstats.isdeath = false;



        energy = 3;
        actualamount = 1f;
        actualamount -= disamount;
        restarenergia(jugador);
        panelFail.SetActive(false);
        Time.timeScale = 1;
        anim.SetBool("death", false);
        

    }


    string CalcularTiempo(float tsegundos)
    {
        float horas = tsegundos / 3600;
        float minutos = (tsegundos - horas * 3600) / 60;
        float segundos = tsegundos - ((horas * 3600) + (minutos * 60));

        return horas.ToString() + ":" + minutos.ToString() + ":" + segundos.ToString();
    }

    string Calcular(int segundos)
    {
        int minutos = segundos / 60;
        int calculosegundos = segundos % 60;
        int horas = minutos / 60;
        int calculominutos = minutos % 60;

        return horas.ToString() + ":" + calculominutos.ToString() + ":" + calculosegundos.ToString();
    }

    public void showfinalteleport()
    {
        toworldteleport.SetActive(true);

    }


    /// <summary>
    /// Points the following camera at transport for 1 s, after which returntoplayer points it back;
    /// nothing happens unless all three references are set.
    /// </summary>
    public void showtransport()
    {
        if (Camera != null && player != null && transport != null)
        {
      
            followscript = Camera.GetComponent<camera_follow>();
            followscript.target = transport.transform;

            Invoke("returntoplayer", 1f);



        }

    }


    public void returntoplayer()
    {
       
        followscript = Camera.GetComponent<camera_follow>();
        followscript.target = player.transform;

    }


}
