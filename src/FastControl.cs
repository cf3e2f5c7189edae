using System;
using UnityEngine;

[Serializable]
public class FastControl : MonoBehaviour
{
	/// <summary>
	/// Set while a script moves a ball by hand, and cleared when the ball leaves a flipper.
	/// </summary>
	public static bool allowthru;
}
