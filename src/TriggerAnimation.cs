/*
 * Restarts the Animator's Landing state every frame using the Animator fetched in Start.
 */
using UnityEngine;

public class TriggerAnimation : MonoBehaviour {

    public Animator animator;

    void Start ()
    {
        animator = GetComponent<Animator>();
    }
	
	void Update ()
    {
        animator.Play("Landing");
    }
}
