/*
 * Drives a plunger. Holding the down key pulls this object back in small steps and counts them in
 * fuerza. Releasing the key springs it forward and, if TriggerControl reports a ball in its
 * trigger, launches that ball with a speed that grows with the count. hideinstructions is static
 * and shared by every instance, and each frame Update sets the Instructions object's active state
 * from it.
 */
using System;
using UnityEngine;

[Serializable]
public class ShooterScript : MonoBehaviour
{
	public object actuated;
	public GameObject pelota;
	public object fuerza;
	public AudioClip Click;
	public AudioClip Shoot;
	public object instructions;
	public object timereference;
	public static bool hideinstructions = false;

	public void Start()
	{
		actuated = false;
		fuerza = 0;
		instructions = GameObject.Find("Instructions");
		timereference = Time.time;
	}
	
	public void Update()
	{
		if (((ShooterScript.hideinstructions)))
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(instructions, "active", false);
		}
		else
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(instructions, "active", true);
		}
		// A step happens at most once every 0.05 seconds while the key is held, and fuerza stops
		// at 15, so the plunger moves at most 15 × 0.015 = 0.225 units down and forward.
		if (((UnityEngine.Input.GetKey("down") && Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", fuerza, 15)))) && Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timereference, 0.05f))))))
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(instructions, "active", false);
			ShooterScript.hideinstructions = true;
			Vector3 position = transform.position;
			position.y = position.y - 0.015f;
			transform.position = position;
			position = transform.position;
			position.z = position.z + 0.015f;
			transform.position = position;
			actuated = true;
			fuerza = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", fuerza, 1);
			timereference = Time.time;
		}
		if (((UnityEngine.Input.GetKeyUp("down"))))
		{
			if (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(actuated, true))))
			{
				audio.clip = Click;
				audio.volume = GUISettingss.volumeFX;
				if (((!(GUISettingss.muteSound))))
				{
					audio.Play();
				}
				Vector3 position = transform.position;
				// Moves back by 0.015 × fuerza on each axis, undoing exactly the steps taken:
				// after 10 steps, y rises by 0.15 and z drops by 0.15.
				position.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", position.y, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", 0.015f, fuerza)));
				transform.position = position;
				position = transform.position;
				position.z = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", position.z, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", 0.015f, fuerza)));
				transform.position = position;
				if (((Boo.Lang.Runtime.RuntimeServices.ToBool(TriggerControl.ballin))))
				{
					audio.clip = Shoot;
					audio.volume = GUISettingss.volumeFX;
					if (((!(GUISettingss.muteSound))))
					{
						audio.Play();
					}
					// The ball is looked up by the name TriggerControl stored when it entered the
					// trigger.
					pelota = GameObject.Find((string)Boo.Lang.Runtime.RuntimeServices.Coerce(TriggerControl.nameofball, typeof(string)));
					Vector3 velocity = pelota.rigidbody.velocity;
					// Launch speed is 0.4 × fuerza on both axes: a full pull of 15 gives z = -6
					// and y = 6, while x keeps its value.
					velocity.z = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", -0.4f, fuerza));
					pelota.rigidbody.velocity = velocity;
					velocity = pelota.rigidbody.velocity;
					velocity.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", 0.4f, fuerza));
					pelota.rigidbody.velocity = velocity;
				}
			}
			// The reset runs on every release of the key, even if no step was taken, so the next
			// press starts from zero force.
			fuerza = 0;
			actuated = false;
		}
	}
	
	public void Main()
	{
	}
}
