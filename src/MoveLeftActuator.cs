/*
 * Drives a left flipper from the "left" or "z" key, playing a sound on each press and turning the
 * object 60 degrees around Y while the key is held. On press, if TriggerControlLeft reports a
 * ball, it finds that ball by name, derives a kick from the ball's offset to the "ReferenceLeft"
 * object, and sets new velocity components. It then moves the ball ahead by one twentieth of its
 * new velocity and sets FastControl.allowthru. On release it nudges a ball still in the trigger
 * down and forward and gives it a fixed Z speed. All rigidbody access is late-bound through
 * RuntimeServices.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class MoveLeftActuator : MonoBehaviour
{
	public object leftactuated;

	/// <summary>
	/// Ball found again by name on every press and release, so it is never stale across events;
	/// typed object, so its rigidbody is reached by name through RuntimeServices.
	/// </summary>
	public object pelota;

	public GameObject reference;

	/// <summary>
	/// Boxed X offset from the ball to ReferenceLeft; with newy, newangle and fuerza it is
	/// recomputed on each press and only read within that press.
	/// </summary>
	public object newx;

	public object newy;

	public object newangle;

	public object fuerza;

	public void Start()
	{
		leftactuated = false;
	}

	public void Update()
	{
		// GetKeyDown is true only in the frame the key goes down, so the sound and kick happen
		// once per press. The sound plays even when no ball is in the trigger.
		if (Input.GetKeyDown("left") || Input.GetKeyDown("z"))
		{
			audio.volume = GUISettingss.volumeFX;
			if (!GUISettingss.muteSound) { audio.Play(); }
			// The ball's name comes from TriggerControlLeft.nameofball, and GameObject.Find only
			// returns an active object, so the kick depends on that name matching exactly one live
			// ball.
			if (RuntimeServices.ToBool(TriggerControlLeft.ballinleft))
			{
				pelota = GameObject.Find((string)RuntimeServices.Coerce(TriggerControlLeft.nameofball, typeof(string)));
				reference = GameObject.Find("ReferenceLeft");
				// Positive newx means ReferenceLeft lies at greater X than the ball.
				newx = RuntimeServices.InvokeBinaryOperator("op_Subtraction", reference.transform.position.x, RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "position"), "x"));
				// The Y offset is scaled by 1.4142 before it is used, so vertical distance weighs
				// more than horizontal in the angle and the force.
				newy = RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Subtraction", reference.transform.position.y, RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "position"), "y")), 1.4142f);
				// Atan2 takes Y first. When both offsets are zero it returns 0, fuerza becomes 0,
				// and every velocity term below is 0.
				newangle = Mathf.Atan2(RuntimeServices.UnboxSingle(newy), RuntimeServices.UnboxSingle(newx));
				// Example: newx 0.3 and a Y gap of 0.2 give newy 0.28284 and fuerza sqrt(0.09 +
				// 0.08), about 0.4123.
				fuerza = Mathf.Sqrt(Mathf.Pow(RuntimeServices.UnboxSingle(newx), 2) + Mathf.Pow(RuntimeServices.UnboxSingle(newy), 2));
				// fuerza times cos(newangle) equals newx, so this is -15 * newx. With newx 0.3 the
				// Z velocity becomes about -4.5, replacing the old value.
				object velZ = RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", -15, fuerza), Mathf.Cos(RuntimeServices.UnboxSingle(newangle)));
				object velZBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object velZVector = RuntimeServices.GetProperty(velZBody, "velocity");
				RuntimeServices.SetProperty(velZVector, "z", velZ);
				// velocity and position are Vector3 structs, so the setter changed a copy. This
				// call writes the copy back into the rigidbody; without it the change is lost. The
				// same pattern follows every component write below.
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(velZBody, "velocity", velZVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", velZBody) });
				// This is +15 * newx, the opposite sign of the Z term; with newx 0.3 the Y
				// velocity becomes about 4.5.
				object velY = RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", 15, fuerza), Mathf.Cos(RuntimeServices.UnboxSingle(newangle)));
				object velYBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object velYVector = RuntimeServices.GetProperty(velYBody, "velocity");
				RuntimeServices.SetProperty(velYVector, "y", velY);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(velYBody, "velocity", velYVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", velYBody) });
				// Unlike Y and Z, X is adjusted rather than replaced. fuerza times sin(newangle)
				// equals newy, so X velocity drops by 20 * newy, about 5.66 in the example.
				object velX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "velocity"), "x"), RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", 20, fuerza), Mathf.Sin(RuntimeServices.UnboxSingle(newangle))));
				object velXBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object velXVector = RuntimeServices.GetProperty(velXBody, "velocity");
				RuntimeServices.SetProperty(velXVector, "x", velX);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(velXBody, "velocity", velXVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", velXBody) });
				// FastControl.allowthru is set to true before the ball is moved.
				FastControl.allowthru = true;
				// This reads the velocity just written, so the velocity writes must stay above it.
				// Each axis moves by velocity / 20, for example 5.66 / 20, about 0.28 units on X.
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
			// The flipper turns whether or not a ball is present. The +60 on release must stay
			// paired with this -60, or the flipper drifts.
			transform.Rotate(0, -60, 0);
		}
		// Runs only if a ball is still in the left trigger when the key comes up.
		if (Input.GetKeyUp("left") || Input.GetKeyUp("z"))
		{
			if (RuntimeServices.ToBool(TriggerControlLeft.ballinleft))
			{
				pelota = GameObject.Find((string)RuntimeServices.Coerce(TriggerControlLeft.nameofball, typeof(string)));
				// Moves the ball 0.5 down in Y and 0.5 up in Z, then sets its Z velocity to
				// exactly 5, whatever it was before.
				object lowerY = RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "position"), "y"), 0.5f);
				object lowerYBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object lowerYVector = RuntimeServices.GetProperty(lowerYBody, "position");
				RuntimeServices.SetProperty(lowerYVector, "y", lowerY);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(lowerYBody, "position", lowerYVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", lowerYBody) });
				object shiftZ = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(pelota, "rigidbody"), "position"), "z"), 0.5f);
				object shiftZBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object shiftZVector = RuntimeServices.GetProperty(shiftZBody, "position");
				RuntimeServices.SetProperty(shiftZVector, "z", shiftZ);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(shiftZBody, "position", shiftZVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", shiftZBody) });
				object pushZBody = RuntimeServices.GetProperty(pelota, "rigidbody");
				object pushZVector = RuntimeServices.GetProperty(pushZBody, "velocity");
				RuntimeServices.SetProperty(pushZVector, "z", 5);
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pushZBody, "velocity", pushZVector), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(pelota, "rigidbody", pushZBody) });
			}
			// Restores the rest angle set back by the press.
			transform.Rotate(0, 60, 0);
		}
	}

	public void Main()
	{
	}
}
