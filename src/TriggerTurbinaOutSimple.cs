/*
 * Turns gravity back on for any rigidbody entering, after the tunnel and turbine triggers disabled
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerTurbinaOutSimple : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody)
		{
			other.attachedRigidbody.useGravity = true;
		}
	}

	public virtual void Main()
	{
	}
}
