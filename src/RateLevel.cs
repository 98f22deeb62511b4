/*
 * Buttons for a rate prompt: each answer replays the current level through Master, and yes also
 * stores 1000 under "rtd" and opens rating.
 */
using UnityEngine;

public class RateLevel : MonoBehaviour
{
    public void YesRate() {
        PlayerPrefsElite.SetInt("rtd", 1000);
        Master.MasterGO.GetComponent<Master>().PlayLevel(Master.currentLevel);
        Master.MasterGO.GetComponent<Master>().RateGame();
    }

    public void NoRate() {
        Master.MasterGO.GetComponent<Master>().PlayLevel(Master.currentLevel);
    }

    public void Menu() {
        Master.MasterGO.GetComponent<Master>().MenuButton();
    }
}
