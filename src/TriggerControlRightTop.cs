/*
 * Keeps two static fields that the rest of the program can read: whether a rigidbody is inside
 * this trigger, and that body's name. Start resets them, entry sets them, and exit clears them
 * along with FastControl.allowthru.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerControlRightTop : MonoBehaviour
{
	/// <summary>
	/// Holds a boxed bool, so readers get an object rather than a typed flag.
	/// </summary>
	public static object ballinright;

	public static object nameofball;

	public virtual void Start()
	{
		TriggerControlRightTop.ballinright = false;
		TriggerControlRightTop.nameofball = string.Empty;
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody)
		{
			TriggerControlRightTop.ballinright = true;
			TriggerControlRightTop.nameofball = other.name;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.attachedRigidbody)
		{
			TriggerControlRightTop.ballinright = false;
			FastControl.allowthru = false;
			TriggerControlRightTop.nameofball = string.Empty;
		}
	}

	public virtual void Main()
	{
	}
}
