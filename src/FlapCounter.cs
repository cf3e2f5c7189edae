/*
 * Counts objects entering this trigger and, on the fourth, plays its sound unless muted and lifts
 * both closing flaps by 0.3 units; ResetBallCount restarts the count.
 */
using System;
using UnityEngine;

[Serializable]
public class FlapCounter : MonoBehaviour
{
    public int ballcount;

    public FlapCounter()
    {
        this.ResetBallCount();
    }

    public void OnTriggerEnter(Collider other)
    {
        this.ballcount++;
        // Equality means only the fourth entry acts; later entries just keep counting until a
        // reset.
        if (this.ballcount == 4)
        {
            base.audio.volume = GUISettingss.volumeFX;
            if (!GUISettingss.muteSound)
            {
                base.audio.Play();
            }
            GameObject.Find("ClosingFlapLeft").transform.Translate(0f, 0.3f, 0f);
            GameObject.Find("ClosingFlapRight").transform.Translate(0f, 0.3f, 0f);
        }
    }

    internal void ResetBallCount()
    {
        this.ballcount = 0;
    }
}
