using System;
using UnityEngine;

[Serializable]
public class INITTriggerControl : MonoBehaviour
{
	/// <summary>
	/// The ball reserve: set while a ball waits in it, with that ball's name, which BallOutScript
	/// reads to bring the next ball into play.
	/// </summary>
	public static object ballin;
	public static object nameofball;

	public void Start()
	{
		ballin = false;
		nameofball = string.Empty;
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
}
