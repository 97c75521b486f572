/*
 * Starts a five-second wait coroutine on a climbing-wall message, and stops every coroutine on
 * this component when the exit message arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.ootii.Messages;

public class JumpOutTutorial : MonoBehaviour
{
    private Animator animator;
    private IEnumerator waitForShowTutorial;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    private void Start ()
    {
    }

    private void OnClimbingWall(IMessage msg)
    {
        // Each run needs a fresh enumerator, because a finished one cannot restart.
        waitForShowTutorial = WaitForShowTutorial();
        StartCoroutine(waitForShowTutorial);
    }

    private void OnExitClimbingWall(IMessage msg)
    {
        StopAllCoroutines();
    }

    private IEnumerator WaitForShowTutorial()
    {
        yield return new WaitForSeconds(5);
    }

   
}
