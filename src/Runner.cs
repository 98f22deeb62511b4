/*
 * Pushes its Rigidbody2D away from target every physics step, never exceeding maxSpeed.
 */
using UnityEngine;

public class Runner : MonoBehaviour
{
    public float speed;
    public float maxSpeed;
    public Transform target;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if(target) 
        {
            Vector3 direction = (transform.position - target.position).normalized;
            // Inside FixedUpdate, deltaTime is the fixed step, so speed acts as acceleration per
            // second.
            rb.velocity += (Vector2) (speed * Time.deltaTime * direction);
            if(rb.velocity.magnitude > maxSpeed)
            {
                // Keeps direction, shrinks magnitude: (6,8) with maxSpeed 5 becomes (3,4).
                rb.velocity = rb.velocity.normalized * maxSpeed;
            }
        }
        
    }
}
