/*
 * Shakes the camera it sits on. Each shot queues shake time through shakeEffect, and Update starts
 * the doShake coroutine, which moves the transform to random points around its starting
 * localPosition until the queued time has passed, then puts it back.
 */
using System.Collections;
using UnityEngine;

public class shake : MonoBehaviour
{
    [Range(0f, 2f)]
    public float intensity;
    private Vector3 initialPos;

    private float pendingShakeDuration = 0f;

    private bool isShaking = false;

    // Start is called before the first frame update
    void Start()
    {
        initialPos = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if(pendingShakeDuration > 0 && !isShaking) {
            StartCoroutine(doShake());
        }
    }

    public void shakeEffect(float duration){
        if(duration > 0){
            // Durations add up, so two quick shots of 0.1 s queue 0.2 s of shaking.
            pendingShakeDuration += duration;
        }
    }

    IEnumerator doShake(){
        isShaking = true;

        // Uses real time, so the shake length is not affected by Time.timeScale.
        // pendingShakeDuration is read again on each loop, so shots during a shake extend it.
        float startTime = Time.realtimeSinceStartup;

        while(Time.realtimeSinceStartup < startTime + pendingShakeDuration){
            Vector3 randomPoint = new Vector3(initialPos.x + Random.Range(-0.2f, 0.2f) * intensity,
                                                initialPos.y + Random.Range(-0.2f, 0.2f) * intensity,
                                                initialPos.z
                                                );
            transform.localPosition = randomPoint;
            yield return null;
        }
        transform.localPosition = initialPos;
        pendingShakeDuration = 0f;
        isShaking = false;
    }
}
