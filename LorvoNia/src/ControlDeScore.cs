/*
 * Builds the level-end score screen from a GameplayControl. calcularestrellas is the entry point:
 * it sets the star count on the control, shows the earned stars one after another with a sound,
 * writes the elapsed time, and starts a timed chain in which mostrarpuntaje and sumandoscore
 * schedule each other to count the score text up to the final value.
 */
using UnityEngine;
using UnityEngine.UI;



public class ControlDeScore : MonoBehaviour
{
    public GameObject scoretext;
    public GameObject timetext;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameplayControl control;
    int scoretemporal;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void calcularestrellas()
    {
        float basenumber = control.maxscore / 3f;

        float porcentpunt = basenumber / 3f;

        float puntos = control.score / 3f;

        Debug.Log("numero base " + basenumber.ToString());
        Debug.Log("porcentaje score " + porcentpunt.ToString());
        Debug.Log("score actual " + puntos.ToString());

        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);

        // With maxscore 9, basenumber is 3 and porcentpunt is 1. A score of 6 gives puntos 2,
        // which passes this test and the next, so estrellas ends at 2. A score of 9 gives puntos
        // 3, and only the last test passes.
        if (puntos <= porcentpunt * 2)
        {
            Invoke("ActivStar1", .3f);
                
            control.estrellas = 1;
           
        }


        if (puntos>=porcentpunt && puntos< porcentpunt*3)
        {
            Invoke("ActivStar1", .3f);
            Invoke("ActivStar2", .6f);
            control.estrellas = 2;


        }

        

        // This needs score to equal maxscore exactly, since both sides are divided the same way.
        if (puntos == basenumber)
        {
            Invoke("ActivStar1", .3f);
            Invoke("ActivStar2", .6f);
            Invoke("ActivStar3", .9f);
            control.estrellas = 3;

        }

        // time only ever grows by whole seconds, so its text parses as an int.
        timetext.GetComponent<Text>().text = Calcular(int.Parse(control.time.ToString()));
        scoretemporal = 0;
        mostrarpuntaje();


    }

    public void mostrarpuntaje()
    {
        Invoke("sumandoscore", .06f);
    }
    void sumandoscore()
    {
       
        // Each step adds one and comes back 0.06 s later, so a score of 50 takes about 3 s to show
        // in full; the chain stops once the counter equals the score.
        if (scoretemporal != control.score)
        {
            scoretemporal++;
            scoretext.GetComponent<Text>().text = scoretemporal.ToString();
            Invoke("mostrarpuntaje", .06f);
        }
        

    }



    public void ActivStar1()
    {
        star1.SetActive(true);
        AudioSource _audio = GetComponent<AudioSource>();
        _audio.clip = Resources.Load<AudioClip>("staraudio");
        _audio.Play();
    }

    public void ActivStar2()
    {
        AudioSource _audio = GetComponent<AudioSource>();
        _audio.clip = Resources.Load<AudioClip>("staraudio");
        _audio.Play();
        star2.SetActive(true);
    }

    public void ActivStar3()
    {
        AudioSource _audio = GetComponent<AudioSource>();
        _audio.clip = Resources.Load<AudioClip>("staraudio");
        _audio.Play();
        star3.SetActive(true);
    }



    /// <summary>
    /// Splits seconds into h:m:s with no zero padding; for example, 3725 gives 1:2:5.
    /// </summary>
    string Calcular(int segundos)
    {
        int minutos = segundos / 60;
        int calculosegundos = segundos % 60;
        int horas = minutos / 60;

        int calculominutos = minutos % 60;

        return horas.ToString() + ":" + calculominutos.ToString() + ":" + calculosegundos.ToString();
    }
}
