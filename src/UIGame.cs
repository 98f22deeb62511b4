/*
 * Runs the in-level HUD. In a normal level, tScore counts down the touches left, and each
 * successful Player.Move spends one. In a timed level it shows an m:ss clock and touches spend
 * nothing. When either limit runs out, Player.Kill is called. The static player must be set before
 * Play or MouseClick is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame : MonoBehaviour
{
    public Text tScore;
    private int clicksLeft;
    public int timeLeft;
    
    public static GameObject player = null;

    public void Play(int maxTouches)
    {       
        clicksLeft = maxTouches;
        tScore.text = clicksLeft.ToString();
        timeLevel = player.GetComponent<Player>().timeLevel ; 

        if( timeLevel )
        {   
            // Cancelling first prevents a second self-rescheduling Timer chain when Play runs
            // while a clock is already going.
            CancelInvoke("Timer");
            timeLeft = player.GetComponent<Player>().timeLeft;          
            Timer();
        }
    }

    bool timeLevel = false;

    void OnDisable()
    {
        CancelInvoke("Timer");
    }

    void OnEnable()
    {
        CancelInvoke("Timer");
    }

    void Timer()
    {
        // The countdown decrements before displaying, so a timeLeft of 90 first shows 1:29.
        timeLeft--;

        if(timeLeft<=0)
        {            
            tScore.text = string.Empty;
            CancelInvoke("Timer");
            player.GetComponent<Player>().Kill();
        }
        else
        {
            int secs = timeLeft % 60;
            // Pads single-digit seconds, so 65 shows as 1:05.
            if(secs<10)
                tScore.text = (timeLeft / 60).ToString() + ":0" + (secs).ToString();  
            else
                tScore.text = (timeLeft / 60).ToString() + ":" + (secs).ToString();  

            Invoke("Timer", 1);     
        }
    }

    public static int diedTimes;

    public void MouseClick()
    {
        if(!player)
            return;

        // The kill happens on the touch after the counter reaches zero, not on the touch that
        // spends the last move.
        if(clicksLeft<=0)
        {
            tScore.text = string.Empty;
            player.GetComponent<Player>().Kill();
        }
        else
        {
            if(player.GetComponent<Player>().Move())
            {
                if (!timeLevel)
                {
                    clicksLeft--;
                    tScore.text = clicksLeft.ToString();
                }
            }
        }


       
    }

}
