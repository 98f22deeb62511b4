/*
 * Any object tagged Player that enters this trigger is killed through Player.Kill.
 */
using UnityEngine;

public class killer : MonoBehaviour 
{

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			col.gameObject.GetComponent<Player>().Kill();
		}
	}
}
