/*
 * Shows one world object from the set and hides the world menu, starting with the world stored in
 * the current game; it also loads scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CargarMundo : MonoBehaviour
{
    public GameObject[] mundos;
    public GameObject menuMundos;
    // Start is called before the first frame update
    void Start()
    {
        // Configuracion.actualGame must already exist when this runs.
        loadworld(Configuracion.actualGame.mundoActual);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void loadworld(int indiceMundo)
    {
        // Every world is hidden first so that only the chosen index stays active; an index outside
        // the array throws.
        for(int x=0; x< mundos.Length; x++)
        {
            mundos[x].SetActive(false);
        }

        mundos[indiceMundo].SetActive(true);

        menuMundos.SetActive( false);
    }

    public void back()
    {
        SceneManager.LoadSceneAsync("menu");
    }

    public void loadLevel(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
