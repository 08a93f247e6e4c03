using UnityEngine;

/// <summary>
/// Player state read by the hazards: dead, or in the damage state in which no hit counts.
/// </summary>
public class Playerstatus : MonoBehaviour
{
    public bool isdeath;
    public bool isDamaged;
    public GameplayControl control;
    public Animator anim;

    public void damage()
    {
        // The damage state lasts about one second.
        isDamaged = true;
        Invoke("recuperar", 1f);
    }

    void recuperar()
    {
        isDamaged = false;
    }
}
