/*
 * Sends a Player-tagged collider to the destiny portal, or back through this one if none is set,
 * placing it offset units behind along -right, clearing its velocity and pushing it out with
 * exitForce.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
    public GameObject destiny;
    public float offset, exitForce;

    private bool activat = true;

    private void Transport(GameObject player)
    {
        // The receiving portal ignores triggers for 0.3 seconds, so the player appearing inside it
        // does not bounce straight back.
        activat = false;
        Invoke("Activa", 0.3f);
        player.transform.position = transform.position - transform.right.normalized * offset;
        Rigidbody2D j = player.GetComponent<Rigidbody2D>();
        j.velocity = Vector2.zero;
        j.AddForce(-transform.right.normalized * exitForce);
    }

    void Activa()
    {
        activat = true;
    }

    void  OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && activat) {
            if (destiny)
            {
                destiny.GetComponent<Portal>().Transport(col.gameObject);
            }
            else
            {
                Transport(col.gameObject);
            }
           
        }
      
    }
}
