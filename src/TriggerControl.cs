/*
 * Records in static fields whether a body with a rigidbody is inside this trigger, and its name.
 * ShooterScript reads both to find and launch the ball.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerControl : MonoBehaviour
{
	public static object ballin;
	public static object nameofball;

	public void Start()
	{
		ballin = false;
		nameofball = string.Empty;
	}
	
	public void Update()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		if ((other.attachedRigidbody))
		{
			ballin = true;
			nameofball = other.name;
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if ((other.attachedRigidbody))
		{
			ballin = false;
			nameofball = string.Empty;
		}
	}
	
	public void Main()
	{
	}
}
