/*
 * Lifts an entering rigidbody through the turbine. Gravity is turned off, the velocity is zeroed,
 * and (0, 40, 40) is applied on entry and on every physics step inside.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerTurbina : MonoBehaviour
{
	public GameObject pelota;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody)
		{
			audio.volume = GUISettingss.volumeFX;
			// Unlike the tunnel triggers, the sound plays only when selectionTable is 0 and sound
			// is not muted.
			if (!GUISettingss.muteSound && GUISettingss.selectionTable == 0)
			{
				audio.Play();
			}
			other.attachedRigidbody.useGravity = false;
			// Zeroing x, y and z one by one through the copied velocity leaves the body at rest
			// before the force.
			Vector3 velocity = other.attachedRigidbody.velocity;
			velocity.x = 0f;
			other.attachedRigidbody.velocity = velocity;
			velocity = other.attachedRigidbody.velocity;
			velocity.y = 0f;
			other.attachedRigidbody.velocity = velocity;
			velocity = other.attachedRigidbody.velocity;
			velocity.z = 0f;
			other.attachedRigidbody.velocity = velocity;
			other.attachedRigidbody.AddForce(0f, 40f, 40f);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.attachedRigidbody)
		{
			other.attachedRigidbody.AddForce(0f, 40f, 40f);
		}
	}

	public virtual void Main()
	{
	}
}
