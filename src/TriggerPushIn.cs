/*
 * Pushes each rigidbody in the trigger along +x with a force of 10, on entry and on every physics
 * step while it stays inside.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerPushIn : MonoBehaviour
{
	public GameObject pelota;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody)
		{
			other.attachedRigidbody.AddForce(10f, 0f, 0f);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.attachedRigidbody)
		{
			other.attachedRigidbody.AddForce(10f, 0f, 0f);
		}
	}

	public virtual void Main()
	{
	}
}
