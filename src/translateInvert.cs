/*
 * Moves the object back and forth. It travels at speed along the normalized direction and reverses
 * whenever currentTime reaches moveTime.
 */
using UnityEngine;

    public class translateInvert : MonoBehaviour
    {
        public float speed;
        public float moveTime;
        public float currentTime;
        public Vector3 direction;

    void Start()
    {
        direction = direction.normalized * speed;
    }
    
       void Update()
    {
        currentTime += Time.deltaTime;

        if(currentTime >= moveTime)
        {
            direction = -direction;
            // Resetting to 0 discards the overshoot, so each leg lasts at least moveTime.
            currentTime = 0;
        }

       transform.position += Time.deltaTime * direction;


        }
    }
