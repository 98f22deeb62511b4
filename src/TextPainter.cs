/*
 * Every frame, copies the contrast material's color to the Text and the wall material's color to
 * its Outline, so the label follows Themer's animated material colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextPainter : MonoBehaviour
{
    Text txt;
    public Material contrast, wall;

    Outline outline;

    // Use this for initialization
    void Start()
    {
        txt = GetComponent<Text>();
        outline = GetComponent<Outline>();

        txt.color = contrast.color;
        outline.effectColor = wall.color;

    }

    void Update()
    {
        outline.effectColor = wall.color;
        txt.color = contrast.color;
    }
}
