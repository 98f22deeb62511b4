using UnityEngine;
using UnityEngine.UI;

public class PremiumText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // TextPainter and Outline must exist here; they are enabled only when the flag equals 1.
        if(PlayerPrefsElite.GetInt("ptll") == 1)
        {
            GetComponent<TextPainter>().enabled = true;
            GetComponent<Outline>().enabled = true;
        }
    }


}
