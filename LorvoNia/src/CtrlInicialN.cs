using UnityEngine;

public class CtrlInicialN : MonoBehaviour
{
    public int NivelActual;
    public GameObject[] plataformaslevels; //coleccion de plataformas.
    // Start is called before the first frame update
    void Start()
    {
        NivelActual = Configuracion.actualGame.nivelActual;
        cargarplataforma();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void cargarplataforma()
    {
        // Activates only the chosen platform. NivelActual must be within plataformaslevels.
        plataformaslevels[NivelActual].SetActive(true); //activando plataforma.
    }
}
