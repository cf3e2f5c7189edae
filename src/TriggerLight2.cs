/*
 * Works like TriggerLight, but flashes two lights together. Any entering collider plays the sound
 * unless muted and adds puntaje to the score.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TriggerLight2 : MonoBehaviour
{
	public Light lightObject;

	public Light lightObject2;

	public int puntaje;

	public ScoreScript score;

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		audio.volume = GUISettingss.volumeFX;
		if (!GUISettingss.muteSound)
		{
			audio.Play();
		}
		score.AddToScore(puntaje);
		lightObject.enabled = true;
		lightObject2.enabled = true;
		// Both lights stay on for one second before this coroutine switches them off.
		yield return new WaitForSeconds(1f);
		lightObject.enabled = false;
		lightObject2.enabled = false;
	}

	public virtual void Main()
	{
	}
}
