using UnityEngine;

public class elevadorMundo3 : MonoBehaviour
{
    public GameplayControl control;
    public ControlDeScore score;
    public GameObject player;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("entro personaje en elevador");
            // Here the score panel opens at once, with no lift ride and no movement lock.
            showScore();
            
        }
    }

    public void showScore()
    {

        control.ScorePanel.SetActive(true);
        score.calcularestrellas();
        
        control.sendScoretoMain();

    }
}
