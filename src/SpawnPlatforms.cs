/*
 * Repeatedly spawns a random platform prefab at the spawn point, waiting time seconds between
 * spawns while time itself keeps growing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnPlatforms : MonoBehaviour
{
    public Transform transformSpawn;
    public GameObject[] platform;
    public float time;
    public float speed;
    public Transform par;
    void Start()
    {
        StartCoroutine(Spawn());
    }

    void Update()
    {
        time = time +  Time.deltaTime * speed;
    }
    IEnumerator Spawn()
    {
        Instantiate(platform[Random.Range(0, platform.Length)], transformSpawn.position, Quaternion.identity, par.parent);
        // The wait uses the current value of time: starting at 2 with speed 0.1, the waits reach 3
        // seconds after 10 seconds.
        yield return new WaitForSeconds(time);
        SpawnTo();
    }
    void SpawnTo()
    {
        StartCoroutine(Spawn());
    }

}
