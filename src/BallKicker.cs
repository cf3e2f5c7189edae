/*
 * Drives a flipper-style kicker from the keyboard. When the key goes down, it plays its sound,
 * turns itself -60 degrees about Y and, if TriggerControlLeftTop.ballinleft is true, launches the
 * ball named by TriggerControlLeftTop.nameofball toward the "ReferenceLeftTop" object. When the
 * key comes up, it turns back and gives that ball a small push. When inverted is false the keys
 * are left or z; when it is true they are right or slash, but the ball and reference lookups stay
 * the same.
 */
using System;
using UnityEngine;

[Serializable]
public class BallKicker : MonoBehaviour
{
	public	object				leftactuated;
	public	object				pelota;
	public	GameObject			reference;

	public	bool				inverted		=	false;

	/// <summary>
	/// These object fields hold boxed floats, which each line unboxes with a (float) cast.
	/// </summary>
	public	object				newx;
	public	object				newy;
	public	object				newangle;
	public	object				fuerza;


	public	void	Start	()
	{
		leftactuated = false;
	}

	public	void	Update	()
	{
		if (inverted == false)
		{
			if (Input.GetKeyDown("left") || Input.GetKeyDown("z"))
			{
				audio.volume = GUISettingss.volumeFX;
				
				if (!GUISettingss.muteSound)
				audio.Play();
				
				if (Convert.ToBoolean(TriggerControlLeftTop.ballinleft))
				{
					pelota				=	GameObject.Find((string)TriggerControlLeftTop.nameofball);
					reference			=	GameObject.Find("ReferenceLeftTop");
					Rigidbody body		=	((GameObject)pelota).rigidbody;
					newx				=	reference.transform.position.x - body.position.x;
					// The vertical offset is scaled by 1.4142 before the angle and magnitude are
					// taken.
					newy				=	1.4142f * (reference.transform.position.y - body.position.y);
					newangle			=	Mathf.Atan2((float)newy, (float)newx);
					fuerza				=	Mathf.Sqrt(Mathf.Pow((float)newx,2f) + Mathf.Pow((float)newy,2f));
					Vector3 velocity	=	body.velocity;
					// fuerza times cos(newangle) equals newx, and fuerza times sin(newangle)
					// equals newy. For offsets x=1 and y=1, newy is 1.4142, so z becomes -15, y
					// becomes 15 and x drops by about 28.3. If both offsets are zero, z and y
					// become 0 and x is unchanged.
					velocity.z			=	-15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.y			=	15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.x			=	velocity.x - (20 * (float)fuerza * Mathf.Sin((float)newangle));
					body.velocity		=	velocity;
					FastControl.allowthru		 =	true;
					Vector3 position	=	body.position;
					// The position moves ahead by one-twentieth of the new velocity, so z=-15
					// shifts the ball -0.75.
					position.x			=	position.x + (velocity.x / 20);
					position.y			=	position.y + (velocity.y / 20);
					position.z			=	position.z + (velocity.z / 20);
					body.position		=	position;
				}
				// This turn runs even with no ball present, and the matching +60 on key release
				// restores it.
				transform.Rotate(0,-60,0);       
			}
			
			if (Input.GetKeyUp("left") || Input.GetKeyUp("z"))
			{
				if (Convert.ToBoolean(TriggerControlLeftTop.ballinleft))
				{
					pelota						=	GameObject.Find((string)TriggerControlLeftTop.nameofball);
					Rigidbody body				=	((GameObject)pelota).rigidbody;
					Vector3 position			=	body.position;
					// On release the ball shifts 0.5 down and 0.5 along +z, and only its z
					// velocity is set to 5.
					position.y = position.y - 0.5f;
					position.z = position.z + (0.5f);
					body.position				=	position;
					Vector3 velocity			=	body.velocity;
					velocity.z					=	5;
					body.velocity				=	velocity;
				}
				
				transform.Rotate(0,60,0);   
			}
		}
		else
		{
			// This branch mirrors the one above, using the right or slash keys.
			if (Input.GetKeyDown("right") || Input.GetKeyDown("/"))
			{
				audio.volume = GUISettingss.volumeFX;
				
				if (!GUISettingss.muteSound)
				audio.Play();
				
				if (Convert.ToBoolean(TriggerControlLeftTop.ballinleft))
				{
					pelota = GameObject.Find((string)TriggerControlLeftTop.nameofball);
					reference			=	GameObject.Find("ReferenceLeftTop");
					Rigidbody body		=	((GameObject)pelota).rigidbody;
					newx				=	reference.transform.position.x - body.position.x;
					newy				=	1.4142f * (reference.transform.position.y - body.position.y);
					newangle			=	Mathf.Atan2((float)newy, (float)newx);
					fuerza				=	Mathf.Sqrt(Mathf.Pow((float)newx,2f) + Mathf.Pow((float)newy,2f));
					Vector3 velocity	=	body.velocity;
					velocity.z			=	-15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.y			=	15 * (float)fuerza * Mathf.Cos((float)newangle);
					velocity.x			=	velocity.x - (20 * (float)fuerza * Mathf.Sin((float)newangle));
					body.velocity		=	velocity;
					FastControl.allowthru		 =	true;
					Vector3 position	=	body.position;
					position.x			=	position.x + (velocity.x / 20);
					position.y			=	position.y + (velocity.y / 20);
					position.z			=	position.z + (velocity.z / 20);
					body.position		=	position;
				}
				transform.Rotate(0,-60,0);       
			}
			
			if (Input.GetKeyUp("right") || Input.GetKeyUp("/"))
			{
				if (Convert.ToBoolean(TriggerControlLeftTop.ballinleft))
				{
					pelota = GameObject.Find((string)TriggerControlLeftTop.nameofball);
					Rigidbody body				=	((GameObject)pelota).rigidbody;
					Vector3 position			=	body.position;
					position.y = position.y - 0.5f;
					position.z = position.z + (0.5f);
					body.position				=	position;
					Vector3 velocity			=	body.velocity;
					velocity.z					=	5;
					body.velocity				=	velocity;
				}
				
				transform.Rotate(0,60,0);   
			}
		}
	}

}
