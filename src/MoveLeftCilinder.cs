/*
 * Drives a left top flipper from the "left" or "z" key, playing a sound on each press and tipping
 * the object 90 degrees around X while the key is held. On press, if TriggerControlLeftTop reports
 * a ball, it finds that ball by name, pushes it against this object's forward direction, and sets
 * FastControl.allowthru. It then moves the ball ahead by one twentieth of its new velocity. On
 * release it snaps a ball still in that trigger to Y and Z 0 and stops its Z motion. Rigidbody
 * fields are late-bound through RuntimeServices, with struct copies written back after each
 * change.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class MoveLeftCilinder : MonoBehaviour
{
	/// <summary>
	/// Looked up again by name on each press and release, from TriggerControlLeftTop.nameofball.
	/// </summary>
	public object pelota;

	public void Update()
	{
		// True only in the frame the key goes down. The sound respects GUISettingss volume and
		// mute, and plays even without a ball.
		if (Input.GetKeyDown("left") || Input.GetKeyDown("z"))
		{
			audio.volume = GUISettingss.volumeFX;
			if (!GUISettingss.muteSound) { audio.Play(); }
			// Uses TriggerControlLeftTop, not TriggerControlLeft, so this flipper reacts only to
			// balls in its own trigger.
			if (RuntimeServices.ToBool(TriggerControlLeftTop.ballinleft))
			{
				pelota = GameObject.Find((string)RuntimeServices.Coerce(TriggerControlLeftTop.nameofball, typeof(string)));
				// Subtracts 20 times this object's forward vector from the whole velocity, taken
				// before the rotation below. Example: a velocity of (1, 2, 3) with forward (0, 0,
				// 1) becomes (1, 2, -17).
				object newVelocity = RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "velocity"), transform.forward * 20);
				object velocityBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				RuntimeServices.SetProperty(velocityBody, "velocity", newVelocity);
				// velocity is a struct property, so the new value is set on the rigidbody, and
				// this call stores that rigidbody back through the ball.
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", velocityBody) });
				FastControl.allowthru = true;
				// Must come after the velocity change. Each axis advances by velocity / 20, so in
				// the example Z moves by -17 / 20 = -0.85.
				object posX = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "position"), "x"), RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "velocity"), "x"), 20));
				object posXBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object posXVector = RuntimeServices.GetProperty(posXBody, "position");
				RuntimeServices.SetProperty(posXVector, "x", posX);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(posXBody, "position", posXVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", posXBody) });
				object posY = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "position"), "y"), RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "velocity"), "y"), 20));
				object posYBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object posYVector = RuntimeServices.GetProperty(posYBody, "position");
				RuntimeServices.SetProperty(posYVector, "y", posY);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(posYBody, "position", posYVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", posYBody) });
				object posZ = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "position"), "z"), RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "velocity"), "z"), 20));
				object posZBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object posZVector = RuntimeServices.GetProperty(posZBody, "position");
				RuntimeServices.SetProperty(posZVector, "z", posZ);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(posZBody, "position", posZVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", posZBody) });
			}
			// Tips the object -90 on X every press; the +90 on release must stay paired with it.
			transform.Rotate(-90, 0, 0);
		}
		if (Input.GetKeyUp("left") || Input.GetKeyUp("z"))
		{
			// On release with a ball still in this trigger, the ball's position Y and Z are set to
			// 0, X is kept, and its Z velocity is zeroed; the X and Y velocity are not changed.
			if (RuntimeServices.ToBool(TriggerControlLeftTop.ballinleft))
			{
				pelota = GameObject.Find((string)RuntimeServices.Coerce(TriggerControlLeftTop.nameofball, typeof(string)));
				object resetYBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object resetYVector = RuntimeServices.GetProperty(resetYBody, "position");
				RuntimeServices.SetProperty(resetYVector, "y", 0f);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(resetYBody, "position", resetYVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", resetYBody) });
				object resetZBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object resetZVector = RuntimeServices.GetProperty(resetZBody, "position");
				RuntimeServices.SetProperty(resetZVector, "z", 0f);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(resetZBody, "position", resetZVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", resetZBody) });
				object stopZBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object stopZVector = RuntimeServices.GetProperty(stopZBody, "velocity");
				RuntimeServices.SetProperty(stopZVector, "z", 0f);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(stopZBody, "velocity", stopZVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", stopZBody) });
			}
			// Undoes the press rotation so the flipper returns to rest.
			transform.Rotate(90, 0, 0);
		}
	}

	public void Main()
	{
	}
}
