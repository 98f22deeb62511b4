/*
 * Fades a CanvasGroup in. Two seconds after Start, Show sets state; Update then raises alpha by
 * the elapsed time until it passes 1, clamps it and disables itself.
 */
using UnityEngine;

public class showIN : MonoBehaviour
{
    int state;
    float alpha;
    CanvasGroup cg;

    void Start()
    {
        Invoke("Show", 2);
        cg = GetComponent<CanvasGroup>();
    }

    // Update is called once per frame
    void Update()
    {
        if (state > 0)
        {
            // CanvasGroup alpha is left untouched until Show runs.
            alpha += Time.deltaTime;
            if (alpha > 1)
            {
                cg.alpha = alpha;
                alpha = 1;
                enabled = false;
            }

            cg.alpha = alpha;
        }
    }

    void Show()
    {
        state = 1;
    }

}
