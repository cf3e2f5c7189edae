/*
 * Slows a rigidbody leaving the turbine path. On entry an upward-moving body is stopped; while
 * inside, gravity stays off and (0, -10, 0) pulls it down; on exit, gravity returns. ballin
 * records presence.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerTurbinaOut : MonoBehaviour
{
	public object ballin;

	public GameObject pelota;

	public virtual void Start()
	{
		ballin = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody)
		{
			ballin = true;
			// Only upward motion is cancelled; a falling body keeps its velocity.
			if (other.attachedRigidbody.velocity.y > 0f)
			{
				other.attachedRigidbody.velocity = new Vector3(0f, 0f, 0f);
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.attachedRigidbody)
		{
			ballin = false;
			other.attachedRigidbody.useGravity = true;
			other.attachedRigidbody.AddForce(0f, 0f, 0f);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.attachedRigidbody)
		{
			other.attachedRigidbody.useGravity = false;
			other.attachedRigidbody.AddForce(0f, -10f, 0f);
		}
	}

	public virtual void Main()
	{
	}
}
