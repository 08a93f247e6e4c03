/*
 * Drives a world's level-select screen: Start saves progress, picks the world from the saved game,
 * builds that world's view and places the selector on the saved level. A slot number, position,
 * from 0 to 5 is the shared state. avanzar and retroceder move it. Every frame CtrlAnim turns it
 * into animator flags and star visibility, and activarTextlevels turns it, together with
 * Planetactual, into the label, the scene name, the zero-based save index nivel_actual and the
 * star sprites. CargarNiveles then starts the chosen level if the save marks it unlocked, and
 * iratras returns to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ctrlplanet : MonoBehaviour
{

    /// <summary>
    /// Planet models, one per world; Datosinicio indexes 0 to 4, so at least five entries are
    /// needed.
    /// </summary>
    public GameObject[] Planetas;
    /// <summary>
    /// Level markers in the world view; loadlevels walks all of them and reads niveles at the same
    /// index, so the save must hold at least this many levels.
    /// </summary>
    public GameObject[] Pointlevels;
    /// <summary>
    /// Three star images; CtrlAnim, auxnbstarts and calcularEstrellas all use indexes 0 to 2.
    /// </summary>
    public GameObject[]  Stars;
    public GameObject Btnadelante;
    public GameObject Btnatras;
    public Sprite spriteStar1;
    public Sprite spriteStar2;
    /// <summary>
    /// Selected slot within the world: 0 shows no level and 1 to 5 pick one; the inspector default
    /// is replaced in Start.
    /// </summary>
    public int position=2;
    public Animator myanim;
    public TextMesh texto;
    int[] datstar;
    int[] pointslevels;
    /// <summary>
    /// Star counts per slot, read by auxnbstarts as Numestrellas[position - 1]; Start fills it with
    /// the datstar array.
    /// </summary>
    int[] Numestrellas;
    /// <summary>
    /// Per-slot on/off flags given to Datosinicio; desbloqueoniveles tints the marker wherever an
    /// entry is 1.
    /// </summary>
    int[] identLevels;
    /// <summary>
    /// One-based world number (1 to 5) stored by Datosinicio; activarTextlevels uses it to pick the
    /// level range.
    /// </summary>
    int Planetactual;
    public float speed=0.4f;
    public Color color1;
    public Color color2;
    public int theplanet;
    public string levelsceneName;
    /// <summary>
    /// Starts as the saved nivelActual; from the first frame on, activarTextlevels overwrites it
    /// with the zero-based niveles index of the slot shown, which CargarNiveles and
    /// calcularEstrellas then use.
    /// </summary>
    public int nivel_actual;
    /// <summary>
    /// One skybox per world, indexed by world number minus one.
    /// </summary>
    public Material[] skybox;
    public Material levelunlock;
    public Material levelClear;

    private void Start()
    {

        Configuracion.save();
        nivel_actual = Configuracion.actualGame.nivelActual;
        Debug.Log("el nivel actual es "+nivel_actual);
        // mundoActual is zero-based; the +1 matches the 1 to 5 world numbers used by
        // getindexplanetfromlevel and Datosinicio.
        theplanet = Configuracion.actualGame.mundoActual + 1;


        // Twenty-five on/off flags, five per row, handed to Datosinicio as identLevels.
        pointslevels = new int[] { 1,1,1,1,0,
                                    1,0,0,0,1,
                                    1,1,1,0,0,
                                    0,1,0,1,0,
                                    1,1,0,0,0 };



        // Star counts for slots 1 to 5, stored as Numestrellas for auxnbstarts.
        datstar = new int[] { 3, 2, 1, 3, 1};
        
        Debug.Log("indice de nivel en el mundo "+getlevelindextoworld(nivel_actual));

        // Opens the selector on the saved level when it lies in this world, else on slot 1; for
        // example, saved level 8 in world 2 gives slot 3.
        position= getlevelindextoworld(nivel_actual);
        // Runs after position is set; it shows the planet and skybox and sets the marker
        // materials.
        Datosinicio(theplanet, datstar,pointslevels);


    }


    /// <summary>
    /// Starts the selected level. nivel_actual here is the zero-based index that activarTextlevels
    /// last wrote. A locked level only logs; an unlocked one is stored as the saved current level
    /// and the IntroLevels scene is loaded asynchronously.
    /// </summary>
    public void CargarNiveles()
    {
       bool islevel =  Configuracion.actualGame.niveles[nivel_actual].islocked;

        if (!islevel) {

            Configuracion.actualGame.nivelActual = nivel_actual;
            SceneManager.LoadSceneAsync("IntroLevels");
        }
        else {
            Debug.Log("nivel bloqueado");
        }

    }


    /// <summary>
    /// Converts a one-based level number (1 to 25) into its slot 1 to 5 inside its world, as (level
    /// - 1) % 5 + 1, so level 13 gives 3. The world check reads the field nivel_actual; only the
    /// switch reads the argument. A world mismatch or an unknown number yields slot 1.
    /// </summary>
    int getlevelindextoworld(int level) {
        Debug.Log("planeta : "+theplanet);
        Debug.Log("planeta calculado " + getindexplanetfromlevel(nivel_actual));

        if (theplanet != getindexplanetfromlevel(nivel_actual)) {
            Debug.Log("los planetas no son iguales");
            return  1;
        }

        // Example: level 7 with theplanet 2 passes the check above and returns 2.
        switch (level)
        {
            case 1:



                return 1;

            case 2:

                return 2;

            case 3:

                return 3;

            case 4:

                return 4;

            case 5:

                return 5;

            case 6:

                return 1;

            case 7:

                return 2;

            case 8:

                return 3;

            case 9:

                return 4;

            case 10:

                return 5;

            case 11:
                return 1;

            case 12:

                return 2;

            case 13:

                return 3;

            case 14:

                return 4;

            case 15:

                return 5;

            case 16:
                return 1;

            case 17:

                return 2;

            case 18:

                return 3;

            case 19:

                return 4;

            case 20:

                return 5;

            case 21:

                return 1;


            case 22:

                return 2;

            case 23:

                return 3;

            case 24:

                return 4;

            case 25:

                return 5;

             default:

                return 1;



        }
    }


    // Update is called once per frame
    void Update()
    {

        // CtrlAnim clears the label at slot 0, and activarTextlevels then leaves it empty because
        // none of its cases match 0. Both run every frame, so the view follows position without
        // any events.
        CtrlAnim();
        activarTextlevels();



    }

    /// <summary>
    /// Moves the selector one slot forward, up to 5. At slot 4 the forward button is hidden before
    /// the step, because the step lands on the last slot. Any forward move re-shows the back
    /// button. At slot 5 nothing changes, but the sound still plays.
    /// </summary>
    public void avanzar()
    {

        if (position == 4)
        {
            Btnadelante.SetActive(false);
        }

        if ((position >= 0 && position < 5))
        {

            position = position + 1;
            Btnatras.SetActive(true);

        }

        //Audio
        GetComponent<AudioSource>().Play();


    }

    /// <summary>
    /// Mirror of avanzar: steps back down to 0, hiding the back button when leaving slot 1 and
    /// re-showing the forward button. At slot 0 only the sound plays.
    /// </summary>
    public void retroceder()
    {

        if (position == 1)
        {
            Btnatras.SetActive(false);
        }

        if (position >= 1 && position <= 5)
        {
            Btnadelante.SetActive(true);
            position = position - 1;
        }

        //Audio
        GetComponent<AudioSource>().Play();
    }


    /// <summary>
    /// Turns position into visuals. Slot 0 hides the three stars, clears the label and sets all
    /// five level flags false. Slots 1 to 5 show the stars and set only the matching levelN flag
    /// true. Any other value shows the stars and leaves the flags unchanged.
    /// </summary>
    public void CtrlAnim()
    {
        if (position == 0)
        {
            texto.text = "";
            Stars[0].SetActive(false);
            Stars[1].SetActive(false);
            Stars[2].SetActive(false);
        }
        else if (position != 0)
        {
            Stars[0].SetActive(true);
            Stars[1].SetActive(true);
            Stars[2].SetActive(true);
        }

        switch (position)
        {

            case (0):

                myanim.SetBool("level1", false);
                myanim.SetBool("level2", false);
                myanim.SetBool("level3", false);
                myanim.SetBool("level4", false);
                myanim.SetBool("level5", false);


                break;

            case (1):
                myanim.SetBool("level1", true);
                myanim.SetBool("level2", false);
                myanim.SetBool("level3", false);
                myanim.SetBool("level4", false);
                myanim.SetBool("level5", false);

                break;
            case (2):
                myanim.SetBool("level1", false);
                myanim.SetBool("level2", true);
                myanim.SetBool("level3", false);
                myanim.SetBool("level4", false);
                myanim.SetBool("level5", false);
                break;

            case (3):
                myanim.SetBool("level1", false);
                myanim.SetBool("level2", false);
                myanim.SetBool("level3", true);
                myanim.SetBool("level4", false);
                myanim.SetBool("level5", false);
                break;

            case (4):
                myanim.SetBool("level1", false);
                myanim.SetBool("level2", false);
                myanim.SetBool("level3", false);
                myanim.SetBool("level4", true);
                myanim.SetBool("level5", false);

                break;

            case (5):
                myanim.SetBool("level1", false);
                myanim.SetBool("level2", false);
                myanim.SetBool("level3", false);
                myanim.SetBool("level4", false);
                myanim.SetBool("level5", true);
                break;




        }
    }

    /// <summary>
    /// Maps a one-based level number to its one-based world, five levels per world: 1 to 5 give 1,
    /// 6 to 10 give 2, and so on up to 25, which gives 5. Anything else, including 0, returns 0,
    /// which matches no world.
    /// </summary>
    public int getindexplanetfromlevel(int  level)
    {




        switch (level)
        {
            case 1:
                return 1;

            case 2:

                return 1;

            case 3:

                return 1;

            case 4:

                return 1;

            case 5:

                return 1;

            case 6:

                return 2;

            case 7:

                return 2;

            case 8:

                return 2;

            case 9:

                return 2;

            case 10:

                return 2;

            case 11:
                return 3;

            case 12:

                return 3;

            case 13:

                return 3;

            case 14:

                return 3;

            case 15:

                return 3;

            case 16:
                return 4;

            case 17:

                return 4;

            case 18:

                return 4;

            case 19:

                return 4;

            case 20:

                return 4;

            case 21:

                return 5;


            case 22:

                return 5;

            case 23:

                return 5;

            case 24:

                return 5;

            case 25:

                return 5;

            default:

                return 0;



        }





    }

    /// <summary>
    /// Records the world and its data and lets loadlevels set the marker materials. It then shows
    /// only this world's planet and sets its skybox; for world 3, all five planets are hidden and
    /// Planetas[2] and skybox[2] are used. A number outside 1 to 5 leaves planets and skybox as
    /// they were.
    /// </summary>
    public void Datosinicio(int Planetanum, int[] starlevelsp1, int[] Levelsonoff)
    {

        Numestrellas = starlevelsp1;
        Planetactual = Planetanum;
        identLevels = Levelsonoff;
        // loadlevels runs before the switch, so markers are set even when the world number matches
        // no case.
        loadlevels();

        switch (Planetanum)
        {


            case (1):

                // Hiding all five first leaves exactly one planet active, whatever was enabled in
                // the scene.
                for (int i = 0; i < 5; i++)
                {
                    Planetas[i].SetActive(false);
                }

                RenderSettings.skybox= skybox[0];
                Planetas[0].SetActive(true);
                break;

            case (2):


                for (int i = 0; i < 5; i++)
                {
                    Planetas[i].SetActive(false);
                }
                Planetas[1].SetActive(true);
                RenderSettings.skybox = skybox[1];
                break;
            case (3):

                for (int i = 0; i < 5; i++)
                {
                    Planetas[i].SetActive(false);
                }
                Planetas[2].SetActive(true);
                RenderSettings.skybox = skybox[2];
                break;

            case (4):

                for (int i = 0; i < 5; i++)
                {
                    Planetas[i].SetActive(false);
                }
                Planetas[3].SetActive(true);
                RenderSettings.skybox = skybox[3];
                break;



            case (5):
                for (int i = 0; i < 5; i++)
                {
                    Planetas[i].SetActive(false);
                }
                Planetas[4].SetActive(true);
                RenderSettings.skybox = skybox[4];
                break;



        }

    }




    /// <summary>
    /// For the current world and slot, sets the label, the scene name and nivel_actual = (world -
    /// 1) * 5 + position - 1, then refreshes the stars from the save. Example: world 2, slot 3
    /// gives "Level 8", scene "level9" and index 7. Scene numbers run ahead of the label by world -
    /// 1; world 3, slot 1 is "Level 11" with "level13".
    /// </summary>
    public void activarTextlevels()
    {

        switch (Planetactual)
        {
            case (1):
                //111111111111111111111111111111111111111111111111111111111
                switch (position)
                {
                    case (1):
                        texto.text = "Level 1";
                        levelsceneName = "level1";
                        nivel_actual = 0;
                        break;
                    case (2):
                        texto.text = "Level 2";
                        levelsceneName = "level2";
                        nivel_actual = 1;
                        break;
                    case (3):
                        texto.text = "Level 3";
                        levelsceneName = "level3";
                        nivel_actual = 2;
                        break;
                    case (4):
                        texto.text = "Level 4";
                        levelsceneName = "level4";
                        nivel_actual = 3;
                        break;
                    case (5):
                        texto.text = "Level 5";
                        levelsceneName = "level5";
                        nivel_actual = 4;
                        break;
                }

                break;

            case (2):
                //22222222222222222222222222222222222222222222222222222222222222
                switch (position)
                {
                    case (1):
                        texto.text = "Level 6";
                        levelsceneName = "level7";
                        nivel_actual = 5;
                        break;
                    case (2):
                        texto.text = "Level 7";
                        levelsceneName = "level8";
                        nivel_actual = 6;
                        break;
                    case (3):
                        texto.text = "Level 8";
                        levelsceneName = "level9";
                        nivel_actual = 7;
                        break;
                    case (4):
                        texto.text = "Level 9";
                        levelsceneName = "level10";
                        nivel_actual = 8;
                        break;
                    case (5):
                        texto.text = "Level 10";
                        levelsceneName = "level11";
                        nivel_actual = 9;
                        break;
                }

                break;




            case (3):
                ///3333333333333333333333333333333333333333333333333
                switch (position)
                {
                    case (1):
                        texto.text = "Level 11";
                        levelsceneName = "level13";
                        nivel_actual = 10;
                        break;
                    case (2):
                        texto.text = "Level 12";
                        levelsceneName = "level14";
                        nivel_actual = 11;
                        break;
                    case (3):
                        texto.text = "Level 13";
                        levelsceneName = "level15";
                        nivel_actual = 12;
                        break;
                    case (4):
                        texto.text = "Level 14";
                        levelsceneName = "level16";
                        nivel_actual = 13;
                        break;
                    case (5):
                        texto.text = "Level 15";
                        levelsceneName = "level17";
                        nivel_actual = 14;
                        break;
                }
                break;

            case (4):
                //44444444444444444444444444444444444444444444444
                switch (position)
                {
                    case (1):
                        texto.text = "Level 16";
                        levelsceneName = "level19";
                        nivel_actual = 15;
                        break;
                    case (2):
                        texto.text = "Level 17";
                        levelsceneName = "level20";
                        nivel_actual = 16;
                        break;
                    case (3):
                        texto.text = "Level 18";
                        levelsceneName = "level21";
                        nivel_actual = 17;
                        break;
                    case (4):
                        texto.text = "Level 19";
                        levelsceneName = "level22";
                        nivel_actual = 18;
                        break;
                    case (5):
                        texto.text = "Level 20";
                        levelsceneName = "level23";
                        nivel_actual = 19;
                        break;
                }
                break;

            case (5):
                //55555555555555555555555555555555555555555555555555555555555
                switch (position)
                {
                    case (1):
                        texto.text = "Level 21";
                        levelsceneName = "level25";
                        nivel_actual = 20;
                        break;
                    case (2):
                        texto.text = "Level 22";
                        levelsceneName = "level26";
                        nivel_actual = 21;
                        break;
                    case (3):
                        texto.text = "Level 23";
                        levelsceneName = "level27";
                        nivel_actual = 22;
                        break;
                    case (4):
                        texto.text = "Level 24";
                        levelsceneName = "level28";
                        nivel_actual = 23;
                        break;
                    case (5):
                        texto.text = "Level 25";
                        levelsceneName = "level29";
                        nivel_actual = 24;
                        break;
                }
                break;

        }

       

        // Runs even at slot 0, using the previous nivel_actual; CtrlAnim has already hidden the
        // stars in that case.
        calcularEstrellas(nivel_actual);
    }

    /// <summary>
    /// Fills the stars from the Numestrellas table rather than the save, and only for slots 1 to 5,
    /// which keeps position - 1 inside the five entries.
    /// </summary>
    void numberstarts()
    {
        switch (position)
        {
            case (1):

                auxnbstarts();

                break;
            case (2):
                auxnbstarts();

                break;
            case (3):
                auxnbstarts();

                break;
            case (4):

                auxnbstarts();
                break;
            case (5):

                auxnbstarts();
                break;

        }
    }

    /// <summary>
    /// Resets all three stars to spriteStar2, then switches the first 1, 2 or 3 of them to
    /// spriteStar1 according to the slot's entry; a count of 0 or above 3 leaves all three empty.
    /// Needs position 1 to 5.
    /// </summary>
    void auxnbstarts()
    {
        Stars[0].GetComponent<Image>().sprite = spriteStar2;
        Stars[1].GetComponent<Image>().sprite = spriteStar2;
        Stars[2].GetComponent<Image>().sprite = spriteStar2;

        if (Numestrellas[position - 1] == 1)
        {
            Stars[0].GetComponent<Image>().sprite = spriteStar1;
        }
        if (Numestrellas[position - 1] == 2)
        {

            Stars[0].GetComponent<Image>().sprite = spriteStar1;
            Stars[1].GetComponent<Image>().sprite = spriteStar1;
        }

        if (Numestrellas[position - 1] == 3)
        {

            Stars[0].GetComponent<Image>().sprite = spriteStar1;
            Stars[1].GetComponent<Image>().sprite = spriteStar1;
            Stars[2].GetComponent<Image>().sprite = spriteStar1;
        }
    }

    /// <summary>
    /// Tints each marker whose identLevels entry is 1 with color2; entries of 0 leave the marker as
    /// it is. Pointlevels needs at least as many entries as identLevels, which has 25 from Start.
    /// </summary>
    void desbloqueoniveles()
    {
        for (int i = 0; i < identLevels.Length; i++)
        {
            if (identLevels[i] == 1)
            {
                // Reading Renderer.material gives this renderer its own material instance, so the
                // tint changes one marker only.
                Pointlevels[i].GetComponent<Renderer>().material.color = color2;
            }
            else if (identLevels[i] == 0)
            {

            }
        }
    }


    /// <summary>
    /// Sets each marker from the save entry at the same index: unlocked markers get levelunlock and
    /// cleared ones get levelClear. Markers that are locked and not cleared keep their scene
    /// material.
    /// </summary>
    void loadlevels() {


        for (int i = 0; i < Pointlevels.Length;i++) {

            bool islocked =  Configuracion.actualGame.niveles[i].islocked;
            bool isclear = Configuracion.actualGame.niveles[i].clear;

            Debug.Log("nivel "+i +" esta en" +isclear);

            

            if (!islocked)
            {
                
                Pointlevels[i].GetComponent<Renderer>().material = levelunlock;

            }

            // Checked after the unlock test, so a level that is both unlocked and cleared ends up
            // with levelClear.
            if (isclear) {
                Pointlevels[i].GetComponent<Renderer>().material = levelClear;
            }

        }



    }

    /// <summary>
    /// Plays the click sound, then loads the menu 0.3 s later through Invoke, giving the sound a
    /// moment before the scene changes. Invoke finds LoadScene by its string name, so renaming that
    /// method requires changing this string too.
    /// </summary>
    public void iratras() {


        GetComponent<AudioSource>().Play();
        Invoke("LoadScene", 0.3f);
        



    }


    void LoadScene() {

        SceneManager.LoadSceneAsync("menu");

    }

    /// <summary>
    /// Shows the saved star count of niveles[esceneindex], a zero-based index: N filled stars
    /// followed by empty ones, for N from 0 to 3. Any other count leaves the sprites unchanged.
    /// </summary>
    public void calcularEstrellas(int esceneindex) {

        int estrellalvl = Configuracion.actualGame.niveles[esceneindex].estrellas;


        if (estrellalvl == 0) {

            Stars[0].GetComponent<Image>().sprite = spriteStar2;
            Stars[1].GetComponent<Image>().sprite = spriteStar2;
            Stars[2].GetComponent<Image>().sprite = spriteStar2;

        }
        if (estrellalvl == 1)
        {
            Stars[0].GetComponent<Image>().sprite = spriteStar1;
            Stars[1].GetComponent<Image>().sprite = spriteStar2;
            Stars[2].GetComponent<Image>().sprite = spriteStar2;

        }
        if (estrellalvl == 2)
        {
            Stars[0].GetComponent<Image>().sprite = spriteStar1;
            Stars[1].GetComponent<Image>().sprite = spriteStar1;
            Stars[2].GetComponent<Image>().sprite = spriteStar2;

        }
        if (estrellalvl == 3)
        {
            Stars[0].GetComponent<Image>().sprite = spriteStar1;
            Stars[1].GetComponent<Image>().sprite = spriteStar1;
            Stars[2].GetComponent<Image>().sprite = spriteStar1;

        }

    }
}
