/*
 * Kicks a ball with keyboard input. On key press it plays a sound and, if TriggerControlRightTop
 * reports a ball, launches that ball using its offset from the "ReferenceRightTop" object, then
 * turns this object 60 degrees about Y. On key release it nudges the ball again and turns back.
 * Audio settings and ball state come from static fields on other classes.
 */
using System;
using UnityEngine;

[Serializable]
public class BallKicker2 : MonoBehaviour
{
	public object rightactuated;

	public object pelota;

	public GameObject reference;

	/// <summary>
	/// When true, the left arrow and "z" drive the kicker; otherwise the right arrow and "/" do.
	/// </summary>
	public bool inverted;

	/// <summary>
	/// These fields hold boxed floats, so the (float) casts below unbox them.
	/// </summary>
	public object newx;

	public object newy;

	public object newangle;

	public object fuerza;

	public void Start()
	{
		rightactuated = false;
	}

	public void Update()
	{
		if (inverted)
		{
			if (Input.GetKeyDown("left") || Input.GetKeyDown("z"))
			{
				audio.volume = GUISettingss.volumeFX;
				if (!GUISettingss.muteSound)
				{
					audio.Play();
				}
				if (Convert.ToBoolean(TriggerControlRightTop.ballinright))
				{
					pelota = GameObject.Find((string)TriggerControlRightTop.nameofball);
					reference = GameObject.Find("ReferenceRightTop");
					Rigidbody body = ((GameObject)pelota).rigidbody;
					// newx is the horizontal offset from the reference, and newy is the scaled
					// vertical drop; fuerza is their length and newangle their direction.
					newx = body.position.x - reference.transform.position.x;
					newy = (reference.transform.position.y - body.position.y) * 1.4142f;
					newangle = Mathf.Atan2((float)newy, (float)newx);
					fuerza = Mathf.Sqrt(Mathf.Pow((float)newx, 2f) + Mathf.Pow((float)newy, 2f));
					Vector3 velocity = body.velocity;
					// z and y are replaced and x is added to. For example, newx=1 and newy=0 give
					// angle 0 and fuerza 1, so z=-15, y=15 and x is unchanged. newx=0 and newy=1
					// give cos≈0, so z and y are about 0 and x gains 20.
					velocity.z = -15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.y = 15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.x = velocity.x + 20 * (float)fuerza * Mathf.Sin((float)newangle);
					body.velocity = velocity;
					FastControl.allowthru = true;
					Vector3 position = body.position;
					// Moves the ball one twentieth of its new velocity at once; a z velocity of
					// -15 shifts it -0.75.
					position.x = position.x + (velocity.x / 20);
					position.y = position.y + (velocity.y / 20);
					position.z = position.z + (velocity.z / 20);
					body.position = position;
				}
				// The rotation happens whether or not a ball was kicked.
				transform.Rotate(0, 60, 0);
			}
			if (Input.GetKeyUp("left") || Input.GetKeyUp("z"))
			{
				if (Convert.ToBoolean(TriggerControlRightTop.ballinright))
				{
					pelota = GameObject.Find((string)TriggerControlRightTop.nameofball);
					Rigidbody body = ((GameObject)pelota).rigidbody;
					Vector3 position = body.position;
					// On release, the ball drops 0.5, moves +0.5 in z and gets z velocity 5.
					position.y = position.y - 0.5f;
					position.z = position.z + 0.5f;
					body.position = position;
					Vector3 velocity = body.velocity;
					velocity.z = 5;
					body.velocity = velocity;
				}
				// Undoes the press rotation so that press and release pairs cancel.
				transform.Rotate(0, -60, 0);
			}
		}
		else
		{
			// Same logic as the inverted branch, using the other key pair.
			if (Input.GetKeyDown("right") || Input.GetKeyDown("/"))
			{
				audio.volume = GUISettingss.volumeFX;
				if (!GUISettingss.muteSound)
				{
					audio.Play();
				}
				if (Convert.ToBoolean(TriggerControlRightTop.ballinright))
				{
					pelota = GameObject.Find((string)TriggerControlRightTop.nameofball);
					reference = GameObject.Find("ReferenceRightTop");
					Rigidbody body = ((GameObject)pelota).rigidbody;
					newx = body.position.x - reference.transform.position.x;
					newy = (reference.transform.position.y - body.position.y) * 1.4142f;
					newangle = Mathf.Atan2((float)newy, (float)newx);
					fuerza = Mathf.Sqrt(Mathf.Pow((float)newx, 2f) + Mathf.Pow((float)newy, 2f));
					Vector3 velocity = body.velocity;
					velocity.z = -15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.y = 15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.x = velocity.x + 20 * (float)fuerza * Mathf.Sin((float)newangle);
					body.velocity = velocity;
					FastControl.allowthru = true;
					Vector3 position = body.position;
					position.x = position.x + (velocity.x / 20);
					position.y = position.y + (velocity.y / 20);
					position.z = position.z + (velocity.z / 20);
					body.position = position;
				}
				transform.Rotate(0, 60, 0);
			}
			if (Input.GetKeyUp("right") || Input.GetKeyUp("/"))
			{
				if (Convert.ToBoolean(TriggerControlRightTop.ballinright))
				{
					pelota = GameObject.Find((string)TriggerControlRightTop.nameofball);
					Rigidbody body = ((GameObject)pelota).rigidbody;
					Vector3 position = body.position;
					position.y = position.y - 0.5f;
					position.z = position.z + 0.5f;
					body.position = position;
					Vector3 velocity = body.velocity;
					velocity.z = 5;
					body.velocity = velocity;
				}
				transform.Rotate(0, -60, 0);
			}
		}
	}
}
