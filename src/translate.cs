/*
 * Moves the object in a straight line along direction at speed units per second; direction is
 * normalized and scaled once in Start.
 */
using UnityEngine;


    public class translate : MonoBehaviour
    {
        public float speed;
        public Vector3 direction;

    void Start()
    {
        direction = direction.normalized * speed;
    }
    
       void Update()
    {
       transform.position += Time.deltaTime * direction;
        }
    }
