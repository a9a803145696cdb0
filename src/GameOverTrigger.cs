/*
 * Kills the ball on contact: when an object tagged "ball" enters this trigger, it calls
 * fallReached(false) on the ballControl found by tag in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverTrigger : MonoBehaviour
{
	public ballControl bcInternalScript;
	public GameObject bcObj;
	public virtual void Start()
	{
		bcObj = GameObject.FindWithTag("ball");
		bcInternalScript = (ballControl) bcObj.GetComponent("ballControl");
	}
	public virtual void OnTriggerEnter(Collider ball)
	{
		if (ball.gameObject.tag == "ball")
		{
			bcInternalScript.fallReached(false);
		}
	}
}
