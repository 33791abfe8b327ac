/*
 * Sets a list of transforms to a shared random rotation at a fixed interval, using a coroutine
 * that runs until Stop. Start stops any running coroutine before it starts a new one, so calling
 * it again never leaves two loops writing the same transforms.
 */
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

                // Each enabled axis shakes its own angle by up to its amount; the others stay at zero.
                if (doXShake)
                {
                    // Example: an xShake of 10 gives an x angle anywhere from 0 to 10 degrees,
                    // never negative.
                    newRotation.x = UnityEngine.Random.Range(0f, 1f) * xShake;
                }

                if (doYShake)
                {
                    newRotation.y = UnityEngine.Random.Range(0f, 1f) * yShake;
                }

                if (doZShake)
                {
                    newRotation.z = UnityEngine.Random.Range(0f, 1f) * zShake;
                }

                foreach(Transform shakedChild in this.shakeChild)
                {
                    // eulerAngles is in world space, and every child gets the same rotation, which
                    // replaces its previous angles rather than adding to them.
                    shakedChild.eulerAngles = newRotation;
                }
            }

            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }
    }

}
