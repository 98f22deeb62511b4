/*
 * Runs the splash sequence. It waits two seconds, then runs two one-second alpha countdowns. After
 * the second one it activates the menu, destroys UIGPG and itself, and sets Master.state to
 * "menu". Only the "hidding" phase writes the CanvasGroup alpha, so the screen stays fully visible
 * until then.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour
{
    string state;
    CanvasGroup cg;
    float alpha;
    public GameObject UIGPG;


    float TimeLeft = 2;

    void Start()
    {
        cg = GetComponent<CanvasGroup>();
        state = "showing";
    }
    void Update()
    {
        if (state == "showing")
        {
            TimeLeft -= Time.deltaTime;

            if (TimeLeft <= 0)
            {
                state = "shown";
                alpha = 1;
            }
        }
        else if (state == "shown")
        {
            alpha -= Time.deltaTime;

            if (alpha <= 0)
            {
                // Restarting alpha at 1 makes the visible fade begin from full opacity.
                alpha = 1;
                state = "hidding";

            }
        }
        else if (state == "hidding")
        {
            alpha -= Time.deltaTime;

            if (alpha <= 0)
            {
                alpha = 0;
                Master.UIMENU.SetActive(true);
                Destroy(UIGPG);
                Destroy( this.gameObject);
                Master.state = "menu";
                state = "None";
            }

            cg.alpha = alpha;
        }
    }
}
