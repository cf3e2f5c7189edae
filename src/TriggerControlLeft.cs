/*
 * Records in the static ballinleft and nameofball when a rigidbody enters the left trigger, and
 * clears them when one leaves. Leaving also sets FastControl.allowthru to false.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerControlLeft : MonoBehaviour
{
	public static object ballinleft;
	public static object nameofball;

	public void Start()
	{
		ballinleft = false;
		nameofball = string.Empty;
	}
	
	public void Update()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		if ((other.attachedRigidbody))
		{
			ballinleft = true;
			nameofball = other.name;
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if ((other.attachedRigidbody))
		{
			ballinleft = false;
			FastControl.allowthru = false;
			nameofball = string.Empty;
		}
	}
	
	public void Main()
	{
	}
}
