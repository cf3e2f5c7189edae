/*
 * Takes over a rigidbody entering the tunnel. It plays the sound unless muted, turns off gravity
 * and stops the body, then pushes it by (0, 40, -40) each physics step while inside.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerTunelMarmol : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody)
		{
			audio.volume = GUISettingss.volumeFX;
			if (!GUISettingss.muteSound)
			{
				audio.Play();
			}
			other.attachedRigidbody.useGravity = false;
			// Rigidbody.velocity returns a copy, so each axis is zeroed and written back, which
			// gives a velocity of (0,0,0).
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
