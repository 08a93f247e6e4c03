using UnityEngine;

/// <summary>
/// World select: the world shown, and one lock object per world.
/// </summary>
public class movimientomenu : MonoBehaviour
{
    public int mundoactual;
    public GameObject[] block;

    void Start()
    {
        // Opens on the saved world, kept within the worlds there are.
        mundoactual = System.Math.Min(Configuracion.actualGame.mundoActual, block.Length - 1);

        // A world stays locked while its first level is locked.
        for (int x = 0; x < block.Length; x++)
        {
            block[x].SetActive(Configuracion.actualGame.niveles[x * 5].islocked);
        }
    }

    public void avanzar()
    {
        if (mundoactual < block.Length - 1)
        {
            mundoactual++;
        }
    }

    public void retroceder()
    {
        if (mundoactual > 0)
        {
            mundoactual--;
        }
    }
}
