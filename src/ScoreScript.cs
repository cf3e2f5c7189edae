/*
 * Keeps a static running point total that Start resets and Update redraws each frame as 'Score:
 * N'. AddToScore adds its argument through runtime operator dispatch on the boxed values.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreScript : MonoBehaviour
{
	public static object points;
	public static object posted;

	public void Start()
	{
		points = 0;
		posted = false;
	}
	
	public void Update()
	{
		GetComponent<GUIText>().text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score: ", points.ToString());
	}
	
	public void AddToScore(object addition)
	{
		points = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", points, addition);
	}
	
	public void Main()
	{
	}
}
