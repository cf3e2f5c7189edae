using Boo.Lang;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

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
        if (this.ballcount == 4)
        {
            base.audio.volume = GUISettingss.volumeFX;
            if (!GUISettingss.muteSound)
            {
                base.audio.Play();
            }
            GameObject obj2 = GameObject.Find("ClosingFlapLeft");
            obj2.transform.Translate(0f, 0.3f, 0f);
            GameObject obj3 = GameObject.Find("ClosingFlapRight");
            obj3.transform.Translate(0f, 0.3f, 0f);
        }
    }

    internal void ResetBallCount()
    {
        this.ballcount = 0;
    }
}
