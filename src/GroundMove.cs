/*
 * Scrolls the object along x at a speed that grows every second, then destroys the object 40
 * seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GroundMove : MonoBehaviour
{
    public float speed;
    public float speedUp;
    void Start()
    {
        StartCoroutine(WaitDead());
    }
    void Update()
    {
        transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y);
        // Speed rises linearly: starting at 2 with speedUp 0.5, it reaches 4 after 4 seconds.
        speed += Time.deltaTime * speedUp;
    }

    IEnumerator WaitDead()
    {
        yield return new WaitForSeconds(40f);
        Destroy(gameObject);
    }
}
