/*
 * Makes a short-lived popup. On Start it schedules its own destruction after DestroyTime seconds
 * and shifts its local position by Offset plus a random jitter within plus or minus
 * randomizeIdentity on each axis.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class floatingText : MonoBehaviour
{
    public float DestroyTime = 0.2f;
    public Vector3 Offset = new Vector3(0, 0.5f, 0);
    public Vector3 randomizeIdentity = new Vector3(0.5f, 0, 0);

    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, DestroyTime);
        transform.localPosition += Offset;
        transform.localPosition += new Vector3(UnityEngine.Random.Range(-randomizeIdentity.x, randomizeIdentity.x), UnityEngine.Random.Range(-randomizeIdentity.y, randomizeIdentity.y), UnityEngine.Random.Range(-randomizeIdentity.z, randomizeIdentity.z));
        
    }
}
