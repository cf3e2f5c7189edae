/*
 * Takes over an entering rigidbody the same way as TriggerTunelMarmol. It disables gravity, stops
 * the body and applies (0, 40, -40) on entry and on each stay step.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerTunelPared : MonoBehaviour
{
	public GameObject pelota;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody)
		{
			audio.volume = GUISettingss.volumeFX;
			// The sound is skipped when selectionTable is 1, as well as when muted.
			if (!GUISettingss.muteSound && GUISettingss.selectionTable != 1)
			{
				audio.Play();
			}
			other.attachedRigidbody.useGravity = false;
			// Each axis is written back separately because velocity is read as a copy, so the body
			// starts the push from rest.
			Vector3 velocity = other.attachedRigidbody.velocity;
			velocity.x = 0f;
			other.attachedRigidbody.velocity = velocity;
			velocity = other.attachedRigidbody.velocity;
			velocity.y = 0f;
			other.attachedRigidbody.velocity = velocity;
			velocity = other.attachedRigidbody.velocity;
			velocity.z = 0f;
			other.attachedRigidbody.velocity = velocity;
			other.attachedRigidbody.AddForce(0f, 40f, -40f);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.attachedRigidbody)
		{
			other.attachedRigidbody.AddForce(0f, 40f, -40f);
		}
	}

	public virtual void Main()
	{
	}
}
