/*
 * Each frame casts an unlimited ray along this object's forward axis and, on a hit, draws a green
 * debug ray one unit long.
 */
using UnityEngine;

public class Raycast_Check : MonoBehaviour {

    Ray ray;
    RaycastHit hit;


    void Update()
    {
        if (Physics.Raycast(transform.position, transform.forward, out hit, float.PositiveInfinity))
        {
            SpriteRenderer sprite = hit.transform.gameObject.GetComponent<SpriteRenderer>();
            
            Debug.DrawRay(gameObject.transform.position, transform.forward, Color.green);

        }

       
    }
}
