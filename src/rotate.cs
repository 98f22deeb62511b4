/*
 * Spins the object by adding omega, in degrees per second on each axis, to its Euler angles every
 * frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
    public Vector3 omega;
    
    void Update()
    {
        //omega = (2 * pi * rotations)/ time
        transform.eulerAngles += omega * Time.deltaTime;
    }
}
