/*
 * Boosts a Player-tagged object that enters the trigger along this object's up direction, then
 * ignores further hits for half a second.
 */
using UnityEngine;

public class Speeder : MonoBehaviour
{
    Rigidbody2D rb;
    public float force;

    bool activat = true;

    void OnTriggerEnter2D(Collider2D col)
    {
        //Si es el player, le aplica fuerza"
        if(col.gameObject.tag=="Player")
        {
            // The first player's Rigidbody2D is cached, so every later boost goes to that same
            // body.
            if(!rb)
                rb = col.gameObject.GetComponent<Rigidbody2D>();

            if(activat)
            {
                // Zeroing the velocity first makes the boost independent of incoming speed.
                rb.velocity = Vector2.zero;
                rb.AddForce(((Vector2)transform.up).normalized * force);     
                activat = false;
                Invoke("Activa",0.5f);     
            }           
        }
    }

    void Activa()
    {
        activat = true;
    }
}
