/*
 * When any collider enters, plays the effect sound unless muted, adds puntaje to the score and
 * lights lightObject for one second.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TriggerLight : MonoBehaviour
{
	public Light lightObject;

	public int puntaje;

	public ScoreScript score;

	/// <summary>
	/// Unity runs this IEnumerator as a coroutine, so the wait does not block the frame.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		audio.volume = GUISettingss.volumeFX;
		if (!GUISettingss.muteSound)
		{
			audio.Play();
		}
		score.AddToScore(puntaje);
		lightObject.enabled = true;
		yield return new WaitForSeconds(1f);
		lightObject.enabled = false;
	}

	public virtual void Main()
	{
	}
}
