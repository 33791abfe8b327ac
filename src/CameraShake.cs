/*
 * Jitters a transform's local position around the spot it held when the shake began, for a
 * countdown, then puts it back. Either StartShake overload sets the state, and Update applies one
 * random offset per frame until the countdown runs out or time is paused.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Transform camTransform;

    public float shakeLevel = 0.3f;
    public float decreaseFactor = 1.0f;
    public float shakeTime = 5f;

    Vector3 originalPos;
    private float shake = 0f;
    private float shakeAmount;
    private bool isShaking;

    void Awake()
    {
        if (camTransform == null)
        {
            // When no transform is assigned, it falls back to the transform of this object's
            // Canvas.
            camTransform = GetComponent<Canvas>().transform;
        }
    }

    public void StartShake()
    {
        this.originalPos = this.camTransform.localPosition;
        this.shake = this.shakeTime;
        this.shakeAmount = this.shakeLevel;
        this.isShaking = true;
    }

    public void StartShake(float shakeTime, float shakeLevel)
    {
        this.originalPos = this.camTransform.localPosition;
        this.shake = shakeTime;
        this.shakeAmount = shakeLevel;
        this.isShaking = true;
    }

    void Update()
    {
        if (this.isShaking)
        {
            Shake();
        }
    }

    void Shake()
    {      
        // A timeScale of 0 ends the shake at once and restores the saved position.
        if (this.shake > 0 && Time.timeScale > 0)
        {
            this.camTransform.localPosition = this.originalPos + Random.insideUnitSphere * this.shakeAmount;
            // decreaseFactor scales the countdown: shakeTime 5 with a factor of 2 ends after about
            // 2.5 seconds.
            this.shake -= Time.deltaTime * this.decreaseFactor;
        }
        else
        {
            this.camTransform.localPosition = this.originalPos;
            this.isShaking = false;
        }
    }
}
