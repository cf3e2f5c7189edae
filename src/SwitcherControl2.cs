/*
 * Steps the object through four positions, one step each time more than a second has passed. The
 * cycle is MR, L, ML, R and back to MR, with turns of +50, -50, -50 and +50 degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitcherControl2 : MonoBehaviour
{
	public object timereference;
	public object switcherposition;

	public void Start()
	{
		timereference = Time.time;
		switcherposition = "MR";
	}
	
	public void Update()
	{
		if ((Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Time.time, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", timereference, 1))))))
		{
			// Starting from the MR angle, taken as 0, the steps reach 50, 0, -50 and back to 0.
			// The object sweeps a 100-degree range, and a full cycle takes about four seconds.
			if (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(switcherposition, "ML"))))
			{
				transform.Rotate(0, -50, 0);
				switcherposition = "R";
			}
			else if (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(switcherposition, "L"))))
			{
				transform.Rotate(0, -50, 0);
				switcherposition = "ML";
			}
			else if (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(switcherposition, "MR"))))
			{
				transform.Rotate(0, 50, 0);
				switcherposition = "L";
			}
			else if (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(switcherposition, "R"))))
			{
				transform.Rotate(0, 50, 0);
				switcherposition = "MR";
			}
			timereference = Time.time;
		}
	}
	
	public void Main()
	{
	}
}
