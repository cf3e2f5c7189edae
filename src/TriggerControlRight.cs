/*
 * Records in the static ballinright and nameofball when a rigidbody enters the right trigger, and
 * clears them when one leaves. Leaving also sets FastControl.allowthru to false.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerControlRight : MonoBehaviour
{
	public static object ballinright;
	public static object nameofball;

	public void Start()
	{
		ballinright = false;
		nameofball = string.Empty;
	}
	
	public void Update()
	{
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if ((other.attachedRigidbody))
		{
			ballinright = true;
			nameofball = other.name;
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if ((other.attachedRigidbody))
		{
			ballinright = false;
			FastControl.allowthru = false;
			nameofball = string.Empty;
		}
	}
	
	public void Main()
	{
	}
}
