/*
 * Loads the gameplay scene for the current level index as soon as this object starts. The index
 * comes from a CtrlInicialN component, which takes it from Configuracion.actualGame.nivelActual.
 * The table below is the inverse of GameplayControl.scenenumber, so the two must change together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cargarsignivel : MonoBehaviour
{
    public CtrlInicialN ScriptCtrlInicialN;
    int nivelactual;
    // Start is called before the first frame update
    void Start()
    {
        Unaanim.varstatica = true;
        nivelactual = ScriptCtrlInicialN.NivelActual;

        Cargaelsiguientenivel();
        
    }

    void Cargaelsiguientenivel()
    {
        // Valid indices run from 0 to 24; any other value matches no case, so no scene is loaded
        // and the current one stays.
        switch(nivelactual)
        {
            
            case 0:

                Application.LoadLevel("level1");

                break;

            case 1:
                Application.LoadLevel("level2");



                break;

            case 2:

                Application.LoadLevel("level3");



                break;

            case 3:

                Application.LoadLevel("level4");



                break;

            case 4:

                Application.LoadLevel("level5");



                break;

            // The scene names skip level6, so index 5 loads level7; the same shift follows the
            // gaps at level12, level18 and level24.
            case 5:

                Application.LoadLevel("level7");



                break;


            case 6:

                Application.LoadLevel("level8");



                break;

            case 7:

                Application.LoadLevel("level9");



                break;


            case 8:

                Application.LoadLevel("level10");



                break;


            case 9:

                Application.LoadLevel("level11");



                break;


            // After the gap at level12, index 10 loads level13.
            case 10:

                Application.LoadLevel("level13");



                break;


            case 11:

                Application.LoadLevel("level14");



                break;


            case 12:

                Application.LoadLevel("level15");



                break;


            case 13:

                Application.LoadLevel("level16");



                break;


            case 14:

                Application.LoadLevel("level17");



                break;



            case 15:

                Application.LoadLevel("level19");



                break;


            case 16:

                Application.LoadLevel("level20");



                break;


            case 17:

                Application.LoadLevel("level21");



                break;

            case 18:

                Application.LoadLevel("level22");



                break;

            case 19:

                Application.LoadLevel("level23");



                break;

            case 20:

                Application.LoadLevel("level25");



                break;

            case 21:

                Application.LoadLevel("level26");



                break;

            case 22:

                Application.LoadLevel("level27");



                break;

            case 23:

                Application.LoadLevel("level28");



                break;

            // Index 24, level29, is the last entry, and scenenumber maps that name back to 24.
            case 24:

                Application.LoadLevel("level29");



                break;

        }

    }

   
}
