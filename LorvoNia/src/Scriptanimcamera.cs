using UnityEngine;

public class Scriptanimcamera : MonoBehaviour
{
    public GameObject Cameraprincipal;
    public GameObject path;
    public GameObject Intefaz;
    public GameplayControl control;
    /// <summary>
    /// Inside this class, this field hides UnityEngine.Time.
    /// </summary>
    public float Time=7;
    // Start is called before the first frame update
    void Start()
    {
        Intefaz.SetActive(false);
        // After Time seconds the intro ends, the HUD comes back and the run timer starts.
        Invoke("finalizartoma", Time);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void finalizartoma()
    {
        Intefaz.SetActive(true);
        Cameraprincipal.SetActive(true);
        control.gamestart();
        Destroy(path.gameObject);
        // This object is removed last, after gamestart has already begun counting.
        Destroy(gameObject);

    }
}
