/*
 * Swings a transform back and forth between two rotations with a DOTween sequence, loops a set
 * number of times, then rests before it resumes. Init builds the sequence once. Its completion
 * callback restarts it, counts the loop and, after animationAmountBeforePause loops, pauses it and
 * schedules Activate after pauseTime. Activate and Desactivate resume and halt that same sequence,
 * so Init must run before either is called.
 */
using UnityEngine;
using DG.Tweening;
using RagnaCycle;

public class BoomerangEffect : MonoBehaviour
{
    [SerializeField] private int animationAmountBeforePause = 2;    
    [SerializeField] private float pauseTime = 2f;
    [SerializeField] private float timeAnimation = 1f;
    [SerializeField] private bool activateOnStart;
    [SerializeField] private Transform goToAnimate;
    [SerializeField] private Vector3 startRotation;
    [SerializeField] private Vector3 endRotation;
    [SerializeField] private Vector3 initialRotation;
    private Sequence sequence;
    private int currentAnimationSequence;
    private bool isInit;

    public void Start()
    {
        if (this.activateOnStart)
        {
            this.Init();
        }
    }

    public void Init()
    {
        if(!isInit)
        {
            this.currentAnimationSequence = 0;
            sequence = DOTween.Sequence();
            if (goToAnimate != null)
            {
                sequence.Append(goToAnimate.DORotate(startRotation, timeAnimation, RotateMode.Fast));
                sequence.Append(goToAnimate.DORotate(endRotation, timeAnimation, RotateMode.Fast));
                // Example: with timeAnimation 1, animationAmountBeforePause 2 and pauseTime 2, the
                // object swings through two 2-second passes, rests 2 seconds, then starts again.
                sequence.OnComplete(() =>
                {
                    sequence.Restart(false);
                    this.currentAnimationSequence++;

                    if(this.currentAnimationSequence >= this.animationAmountBeforePause)
                    {
                        this.currentAnimationSequence = 0;
                        sequence.Pause();
                        Invoke("Activate", pauseTime);
                    }
                    
                });
            }
            isInit = true;
            // When Init is called from outside Start, the sequence is built paused and only moves
            // after Activate.
            if(!activateOnStart)
            {
                sequence.Pause();
            }
        }
    }

    public void Activate()
    {
        sequence.Play();
    }

    public void Desactivate()
    {
        goToAnimate.eulerAngles = initialRotation;
        sequence.Pause();
        // Cancelling the scheduled Activate stops a rest that is still pending from restarting the
        // swing after it was halted.
        CancelInvoke("Activate");
    }

}
