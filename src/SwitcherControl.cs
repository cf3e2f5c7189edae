/*
 * Swings the object between two positions. Each time more than 1 second has passed since the last
 * swing, it turns +50 degrees about Y going from 'R' to 'L' and -50 degrees going back.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitcherControl : MonoBehaviour
{
	public object timereference;
	public object switcherposition;

	public void Start()
	{
		timereference = Time.time;
		switcherposition = "R";
	}
	
	public void Update()
	{
		if ((Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timereference, 1))))))
		{
			if (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(switcherposition, "R"))))
			{
				transform.Rotate(0, 50, 0);
				switcherposition = "L";
			}
			else
			{
				transform.Rotate(0, -50, 0);
				switcherposition = "R";
			}
			// Resetting the timer here makes each swing wait a full second after the previous one.
			timereference = Time.time;
		}
	}
	
	public void Main()
	{
	}
}
