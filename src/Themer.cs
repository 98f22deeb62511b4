/*
 * Drives each chapter's color theme by writing colors into shared Material assets and the main
 * camera. ChangeTheme loads the chapter palette into static target colors, records the materials'
 * current colors, and starts a countdown of duration seconds. Update then blends each material
 * from its recorded color to its target, snaps the colors at the end and disables itself. SetTheme
 * applies the targets at once and disables the component, so no blend runs. The static ThemerGO
 * lets other scripts reach this instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Themer : MonoBehaviour
{
    /// <summary>
    /// Changing the color of these Material assets affects every renderer that uses them.
    /// </summary>
    public Material wall;
    public Material contrast;
    public Material wallDark;
    public Material wallDark2;
    public Material contrastInverted;
    public Material background;
    public Material UIDark;

    /// <summary>
    /// Target colors for the active chapter, filled by ChangeTheme. contrastInvertedColor and
    /// contrast2Color both receive the chapter's contrast2 value.
    /// </summary>
    public static Color wallColor, contrast1Color,
    wallDarkColor, wallDark2Color, backgroundColor, contrastInvertedColor, contrast2Color, UIDarkColor;

    //Colores del chapter 1
    public static Color wallCh1 = new Color32(79, 28, 11, 255);
    public static Color wallDarkCh1 = new Color32(64, 20, 5, 255);
    public static Color wallDark2Ch1 = new Color32(58, 18, 5, 255);
    public static Color contrast1Ch1 = new Color32(255, 142, 0, 255);
    public static Color contrast2Ch1 = new Color32(255, 77, 0, 255);
    public static Color backgroundCh1 =  new Color32(19, 7, 1, 255);
    public static Color UIDarkColorCh1 = new Color32(30, 15, 3, 255);


    //Colores del chapter 2
    public static Color wallCh2 = new Color32(14, 53, 7, 255);
    public static Color wallDarkCh2 = new Color32(11, 43, 5, 255);
    public static Color wallDark2Ch2 = new Color32(9, 30, 5, 255);
    public static Color contrast1Ch2 = new Color32(0, 203, 43, 255);
    public static Color contrast2Ch2 = new Color32(63, 159, 84, 255);
    public static Color backgroundCh2 = new Color32(2, 11, 1, 255);
    public static Color UIDarkColorCh2 = new Color32(9, 30, 5, 255);

    //Colores del chapter 3
    public static Color wallCh3 = new Color32(9, 77, 86, 255);
    public static Color wallDarkCh3 = new Color32(8, 60, 70, 255);
    public static Color wallDark2Ch3 = new Color32(0, 86, 103, 255);
    public static Color contrast1Ch3 = new Color32(0, 234, 234, 255);
    public static Color contrast2Ch3 = new Color32(168, 208, 208, 255); 
    public static Color backgroundCh3 = new Color32(4, 18, 26, 255);
     public static Color UIDarkColorCh3 = new Color32(4, 18, 26, 255); 

    //Colores del chapter 4
    public static Color wallCh4 = new Color32(69, 38, 63, 255);
    public static Color wallDarkCh4 = new Color32(51, 28, 46, 255);
    public static Color wallDark2Ch4 = new Color32(26, 14, 24, 255);
    public static Color contrast1Ch4 = new Color32(148, 106, 143, 255);
    public static Color contrast2Ch4 = new Color32(255, 189, 246, 255);
    public static Color backgroundCh4 = new Color32(21, 11, 21, 255);
    public static Color UIDarkColorCh4 = new Color32(23, 9, 22, 255); 

    //Colores del chapter 5
    public static Color wallCh5 = new Color32(139, 12, 0, 255);
    public static Color wallDarkCh5 = new Color32(114, 15, 0, 255); 
    public static Color wallDark2Ch5 = new Color32(93, 13, 0, 255);
    public static Color contrast1Ch5 = new Color32(255, 217, 0, 255);
    public static Color contrast2Ch5 = new Color32(255, 121, 0, 255); 
    public static Color backgroundCh5 = new Color32(30, 4, 0, 255); //1e0400
    public static Color UIDarkColorCh5 = new Color32(84, 11, 0, 255); 

    /// <summary>
    /// The colors the materials had when ChangeTheme last ran; Update blends away from these.
    /// </summary>
    Color wallColorCur, contrastColorCur,
    wallDarkColorCur, wallDark2ColorCur, backgroundColorCur, contrastInvertedColorCur, contrast2ColorCur;

    public float duration;
    /// <summary>
    /// Static, so every Themer instance shares one countdown.
    /// </summary>
    public static float timeLeft;

    public static GameObject ThemerGO;

    void Start()
    {
        ThemerGO = gameObject;
     
        SetTheme();
    }
    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            // deltaRatio falls from 1 to 0, and Color.Lerp returns its second argument at 1, so
            // each material starts at its recorded color and ends at its target. For example,
            // duration 2 with 0.5 s left gives a ratio of 0.25, which is three quarters of the way
            // to the target.
            var deltaRatio = timeLeft / duration;

            wall.color = Color.Lerp(wallColor, wallColorCur, deltaRatio);
            contrast.color = Color.Lerp(contrast1Color, contrastColorCur, deltaRatio);
            contrastInverted.color = Color.Lerp(contrast2Color, contrastInvertedColorCur, deltaRatio);
            wallDark.color = Color.Lerp(wallDarkColor, wallDarkColorCur, deltaRatio);
            wallDark2.color = Color.Lerp(wallDark2Color, wallDark2ColorCur, deltaRatio);
            background.color = Color.Lerp(backgroundColor, backgroundColorCur, deltaRatio);

            // When the countdown ends, the listed materials and the camera background are set
            // exactly to their targets.
            if (timeLeft <= 0)
            {
                wall.color = wallColor;
                wallDark.color = wallDarkColor;
                wallDark2.color = wallDark2Color;
                contrast.color = contrast1Color;
                contrastInverted.color = contrastInvertedColor;
                Camera.main.backgroundColor = backgroundColor;

                // Disabling stops Update until ChangeTheme enables the component again.
                enabled = false;
            }

        }
    }

    public void SetTheme()
    {
        // ChangeTheme enables the component to start a blend. The direct assignments and the
        // disable below replace that blend, so the new theme appears at once.
        ChangeTheme();

        wall.color = wallColor;
        wallDark.color = wallDarkColor;
        wallDark2.color = wallDark2Color;
        contrast.color = contrast1Color;
        contrastInverted.color = contrastInvertedColor;
        background.color = backgroundColor;

        Camera.main.backgroundColor = backgroundColor;


        enabled = false;
    }

    public void ChangeTheme()
    {
        // A Master.currentChapter outside 1–5 matches no case, so the static targets keep their
        // previous values.
        switch (Master.currentChapter)
        {
            case 1:
                wallColor = wallCh1;
                wallDarkColor = wallDarkCh1;
                wallDark2Color = wallDark2Ch1;
                contrast1Color = contrast1Ch1;
                contrast2Color = contrast2Ch1;
                contrastInvertedColor = contrast2Ch1;
                backgroundColor = backgroundCh1;
                UIDarkColor = UIDarkColorCh1;

                break;
            case 2:
                wallColor = wallCh2;
                wallDarkColor = wallDarkCh2;
                wallDark2Color = wallDark2Ch2;
                contrast1Color = contrast1Ch2;
                contrast2Color = contrast2Ch2;   
                contrastInvertedColor = contrast2Ch2;          
                backgroundColor = backgroundCh2;
                UIDarkColor = UIDarkColorCh2;
                break;
            case 3:
                wallColor = wallCh3;
                wallDarkColor = wallDarkCh3;
                wallDark2Color = wallDark2Ch3;
                contrast1Color = contrast1Ch3;
                contrast2Color = contrast2Ch3;
                contrastInvertedColor = contrast2Ch3;
                backgroundColor = backgroundCh3;
                UIDarkColor = UIDarkColorCh3;
                break;
            case 4:
                wallColor = wallCh4;
                wallDarkColor = wallDarkCh4;
                wallDark2Color = wallDark2Ch4;
                contrast1Color = contrast1Ch4;
                contrast2Color = contrast2Ch4;
                contrastInvertedColor = contrast2Ch4;
                backgroundColor = backgroundCh4;
                UIDarkColor = UIDarkColorCh4;
                break;
            case 5:
                wallColor = wallCh5;
                wallDarkColor = wallDarkCh5;
                wallDark2Color = wallDark2Ch5;
                contrast1Color = contrast1Ch5;
                contrast2Color = contrast2Ch5;
                contrastInvertedColor = contrast2Ch5;
                backgroundColor = backgroundCh5;
                UIDarkColor = UIDarkColorCh5;
                break;
               
        }

       // UIDark is set straight to its target and is never blended.
       UIDark.color = UIDarkColor;
       // This snapshot must be taken before the countdown starts, because it is the blend's
       // starting point.
       wallColorCur = wall.color;
       wallDarkColorCur = wallDark.color;
       wallDark2ColorCur = wallDark2.color;
       contrastColorCur = contrast.color;
       contrastInvertedColorCur = contrastInverted.color;
       backgroundColorCur = background.color;
       timeLeft = duration;
       // Needs a MaterialPainter on the same GameObject, which is given the same blend time.
       GetComponent<MaterialPainter>().Prepara(timeLeft);
       // Enabling the component lets Update run the blend.
       enabled = true ;
    }
}
