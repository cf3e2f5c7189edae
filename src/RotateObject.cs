/*
 * Spins the object about Y at anglevel × 30 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateObject : MonoBehaviour
{
	public int anglevel;

	public void Update()
	{
		transform.Rotate(0, (anglevel * Time.deltaTime) * 30, 0);
	}
	
	public void Main()
	{
	}
}
