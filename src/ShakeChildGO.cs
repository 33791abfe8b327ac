using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShakeChildGO : MonoBehaviour
{
    [SerializeField] private List<Transform> shakeChild;
    [SerializeField] private float shakeInterval;
    [SerializeField] private bool doXShake;
    [SerializeField] private bool doYShake;
    [SerializeField] private bool doZShake;
    [SerializeField] private float xShake;
    [SerializeField] private float yShake;
    [SerializeField] private float zShake;

    private Coroutine shakeCoroutine;
    private float intervalTimer;

    public void Start()
    {
        // Stops any running loop before starting, so calling Start again never runs two loops.
        this.Stop();
        this.shakeCoroutine = StartCoroutine(StartShake());
    }

    public void Stop()
    {
        if (this.shakeCoroutine != null)
        {
            StopCoroutine(this.shakeCoroutine);
        }
        this.shakeCoroutine = null;
    }

    IEnumerator StartShake()
    {
        // Starting the timer at the interval makes the first shake happen on the first frame.
        this.intervalTimer = this.shakeInterval;

        while (true)
        {
            this.intervalTimer += Time.deltaTime;
            if (this.intervalTimer >= this.shakeInterval)
            {
                this.intervalTimer = 0f;
                Vector3 newRotation = Vector3.zero;

                // Each enabled axis overwrites the previous result and sets all three angles to
                // the same value, so the last enabled axis decides the rotation.
                if (doXShake)
                {
                    newRotation = UnityEngine.Random.Range(0f, 1f) * xShake * Vector3.one;
                }

                if (doYShake)
                {
                    newRotation = UnityEngine.Random.Range(0f, 1f) * yShake * Vector3.one;
                }

                if (doZShake)
                {
                    newRotation = UnityEngine.Random.Range(0f, 1f) * zShake * Vector3.one;
                }

                foreach(Transform shakedChild in this.shakeChild)
                {
                    // Sets world rotation, so parent rotation is ignored.
                    shakedChild.eulerAngles = newRotation;
                }
            }

            // Yields once per frame until Stop is called or the object is disabled.
            yield return 0;
        }
    }

}
