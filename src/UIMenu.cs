/*
 * Drives the level-select menu. OpenLevel hides the menu, shows the game UI and loads the scene
 * "lv" plus the level string. UpdateButtons labels the 15 level buttons of Master.currentChapter,
 * locks those beyond saved progress, totals their stars and toggles the chapter arrows.
 * ChapterButton steps the chapter within 1–5, refreshes the buttons and starts Themer's color
 * blend. From chapter 3 up, the buy panel is shown while PlayerPrefsElite "ptll" is 0.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.SimpleLocalization;

public class UIMenu : MonoBehaviour
{   
    public GameObject UIGAME;
    public GameObject UIEND;
    public GameObject nexChButton, preChButton;

    void Start()
    {
        Camera.main.backgroundColor = Themer.backgroundCh1;
    }

    public Text[] textArray;
    public float alphaLocked;
    public float alphaUnlocked;

    public void OpenLevel(string level)
    {
        gameObject.SetActive(false);
        UIGAME.SetActive(true);

        //se carga el nivel del capitulo correspondiente
        level = "lv" + level;
        UnityEngine.SceneManagement.SceneManager.LoadScene(level);
    }

    /// <summary>
    /// OnEnable refreshes the buttons only while this is true, and UpdateButtons sets it to false.
    /// </summary>
    public static bool reloadMenu = true;

    void OnEnable()
    {

        if(reloadMenu)      
            UpdateButtons();


        if(PlayerPrefsElite.GetInt("ptll") == 0)
        {
            if(Master.currentChapter >2)
            {
                if(!Master.UIBUY.activeInHierarchy)
                    Master.UIBUY.SetActive(true);
            }
        }
    }

    bool changing;
    float timeLeft;
    const int duration = 5;
    public Text chapterText;

    public Text txtStars;

    public void ChapterButton(int direction)
    {

        if(direction>0)
        {
            // The click animation plays even when the step is refused at chapter 5, and likewise
            // at chapter 1 below.
            nexChButton.GetComponent<Animation>().Play("buttonClick");
            if (Master.currentChapter == 5)
                return;
        }
        else
        {
            preChButton.GetComponent<Animation>().Play("buttonClick");
            if (Master.currentChapter == 1)
                return;
        }

        Master.currentChapter += direction;

        //Actualiza los botones
        UpdateButtons();
       
        //cambio de colores
        Themer.ThemerGO.GetComponent<Themer>().ChangeTheme();

        //Si algun capitulo es el 3er o superior, muestra publi

        if(Master.currentChapter >2)
            if(Master.UIBUY)
                if(PlayerPrefsElite.GetInt("ptll") == 0 &&!Master.UIBUY.activeInHierarchy)
                    Master.UIBUY.SetActive(true);
      
    }

    public void UpdateButtons()
    {
        reloadMenu = false;

        int starsInCh = 0;
        int j;

        //si el score del ultimo nivel de cada capitulo es mayor que 0
        //se Desbloquea automaticamente el capitulo siguiente
        int bonus = 1;
        // Once "lv" reaches 5, one extra level unlocks. With lv 7, topLevel is 8, so levels 1–8
        // are open; with lv 3, topLevel is 3, so levels 1–3 are open.
        if(PlayerPrefsElite.GetInt("lv")<5)
            bonus = 0;

       
        int topLevel = PlayerPrefsElite.GetInt("lv")+bonus;

        // Chapter c covers global indices (c−1)*15 to c*15−1. For chapter 2 these are 15–29, shown
        // as levels 16–30. j maps them back to 0–14, so textArray needs 15 entries.
        for (int i = (Master.currentChapter - 1)*15; i < Master.currentChapter * 15; i++)
        {
            j = i-15 * (Master.currentChapter - 1);
            Text levelText = textArray[j];
            levelText.text = (i + 1).ToString();

            // MenuButton.UpdateState receives the level number, a locked flag and an alpha, and
            // returns a star count that is added to starsInCh.
            if (i >= topLevel)            
                starsInCh += levelText.transform.parent.gameObject.GetComponent<MenuButton>().
                                UpdateState(i+1, true, alphaLocked);                
            else            
                starsInCh += levelText.transform.parent.gameObject.GetComponent<MenuButton>().
                                UpdateState(i+1, false, alphaUnlocked);    
        }

        // The denominator is fixed at 45 for every chapter.
        txtStars.text = starsInCh.ToString() + "/45";

            //si es el primer capi, desactiva la opcion de retroceder
            if(Master.currentChapter == 1)
            {
                // Chapter 1 hides only the back arrow, and chapter 5 hides only the next arrow.
                // Chapters in between show both, which brings back whichever arrow was hidden
                // before.
                preChButton.SetActive(false);            
                          
            }                
            else
                 //sino, la activa
            {
                if(Master.currentChapter == 5)
                    nexChButton.SetActive(false);
                else
                {
                    nexChButton.SetActive(true);
                    preChButton.SetActive(true);
                }
            }

            // AutoTranslate inserts the chapter number into the "Menu.Chapter" string.
            chapterText.text = AutoTranslate.GetString("Menu.Chapter",Master.currentChapter.ToString());
    }
    
}
