/*
 * Makes the Renderer flicker by flipping its enabled flag on every physics step.
 */
using UnityEngine;

public class LaserEffect : MonoBehaviour
{

    Renderer ren;


    void Start()
    {
        ren = GetComponent<Renderer>();
    }

    void FixedUpdate()
    {
        ren.enabled = !ren.enabled;
    }

}
