/*
 * Each physics step, zeroes angular velocity whenever it turns the blocked way, so the body spins
 * only one direction.
 */
using UnityEngine;

public class RotationBlocker : MonoBehaviour
{
    public bool blockPositive;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // Set means positive spins stop; clear means negative spins stop.
        if(blockPositive)
        {
            if(rb.angularVelocity > 0)
            {
                rb.angularVelocity = 0;
            }
        }
        else
        {
            if (rb.angularVelocity < 0)
            {
                rb.angularVelocity = 0;
            }
        }
    }
}
