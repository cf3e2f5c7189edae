/*
 * Places the camera for the top or low view and reads keys every frame. The keys pause the game,
 * play the table animation, and toggle mute, camera bounce, faster ball, window size, camera view
 * and ball trails, all stored in the static GUISettingss. When bounce is on, the camera also sways
 * slightly each frame. On quit these settings and a window size that matches the one used for
 * toggling are written through PlayerPrefsx.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BounceCamera : MonoBehaviour
{
    public Transform target;
    public int thetransx;
    public int transregx;
    public int thetransy;
    public int transregy;
    public bool AreWePaused;
    /// <summary>
    /// Held as object, so its active flag is set through RuntimeServices.SetProperty.
    /// </summary>
    public object paused;
    public GameObject Trail1;
    public GameObject Trail2;
    public GameObject Trail3;
    public GameObject Trail4;
    public GameObject Trail5;
    public GameObject Trail6;

    public BounceCamera()
    {
        ResetOffsets();
    }

    public IEnumerator Start()
    {
        AreWePaused = false;
        paused = GameObject.Find( "Paused" );
        RuntimeServices.SetProperty( paused, "active", false );
        if (GUISettingss.topCamera)
        {
            transform.position = new Vector3(-0.1515f, 3.7162f, 3.3386f);
            transform.LookAt( target );
        }
        else
        {
            transform.position = new Vector3(-0.1515f, 1.2609f, 3.4921f);
            transform.LookAt( target );
        }
        // The coroutine only waits, one frame per pass, until PlayerPrefsx.loaded is true; nothing
        // runs after it.
        while (!PlayerPrefsx.loaded)
        {
            yield return null;
        }
    }

    public void Update()
    {
        if (GUISettingss.bounceCamera)
        {
            // The angle grows 2 each frame and is halved, so the sideways sway repeats every 360
            // frames and the vertical one every 180. Each move subtracts the stored offset, which
            // is cast to int; with amplitude 0.005 the stored offset truncates to 0.
            thetransx = checked(thetransx + 2);
            transform.Translate( 0.005f * Mathf.Cos( 0.5f * thetransx * Mathf.Deg2Rad ) - transregx, 0, 0 );
            transregx = (int)(0.005f * Mathf.Cos( 0.5f * thetransx * Mathf.Deg2Rad ));
            transform.LookAt( target );
            thetransy = checked(thetransy + 2);
            transform.Translate( 0, -0.005f * Mathf.Sin( thetransy * Mathf.Deg2Rad ) - transregy, 0 );
            transregy = (int)(-0.005f * Mathf.Sin( thetransy * Mathf.Deg2Rad ));
        }
        // While unpaused the time scale is set again each frame, 1.25 with fasterBall on and 1
        // otherwise, so the pause's 0 holds only while AreWePaused is true.
        if (!AreWePaused) if (GUISettingss.fasterBall) Time.timeScale = 1.25f; else Time.timeScale = 1f;
        if (Input.GetKeyDown( "p" ) || Input.GetKeyDown( "space" )) TogglePause();
        // Down can only unpause, while p and space toggle.
        if (Input.GetKeyDown( "down" ) && AreWePaused)
        {
            Time.timeScale = 1f;
            AreWePaused = false;
            RuntimeServices.SetProperty( paused, "active", false );
        }
        if (Input.GetKeyDown( "up" ))
        {
            GameObject.Find( "ParentTable" ).animation.Play();
            audio.volume = GUISettingss.volumeFX;
            if (!GUISettingss.muteSound) audio.Play();
        }
        if (Input.GetKeyDown( "m" )) if (GUISettingss.muteSound) GUISettingss.muteSound = false; else GUISettingss.muteSound = true;
        if (Input.GetKeyDown( "b" )) if (GUISettingss.bounceCamera) GUISettingss.bounceCamera = false; else GUISettingss.bounceCamera = true;
        if (Input.GetKeyDown( "f" )) if (GUISettingss.fasterBall) GUISettingss.fasterBall = false; else GUISettingss.fasterBall = true;
        if (Input.GetKeyDown( "w" )) if (GUISettingss.bigWindow)
        {
            GUISettingss.bigWindow = false;
            Screen.SetResolution( 400, 600, false );
        }
        else
        {
            GUISettingss.bigWindow = true;
            // The big window uses the screen height minus 40, capped at 600×900 with a 6:9 ratio;
            // e.g. a height of 768 gives 728 and a width of 728*6/9 = 485 after integer division.
            if (checked(Screen.currentResolution.height - 40) > 900) Screen.SetResolution( 600, 900, false ); else Screen.SetResolution( checked((Screen.currentResolution.height - 40) * 6) / 9, checked(Screen.currentResolution.height - 40), false );
        }
        if (Input.GetKeyDown( "u" )) if (GUISettingss.topCamera)
        {
            GUISettingss.topCamera = false;
            transform.position = new Vector3(-0.1515f, 1.2609f, 3.4921f);
            transform.LookAt( target );
        }
        else
        {
            GUISettingss.topCamera = true;
            transform.position = new Vector3(-0.1515f, 3.7162f, 3.3386f);
            transform.LookAt( target );
        }
        if (Input.GetKeyDown( "t" )) if (GUISettingss.ballTrail)
        {
            GUISettingss.ballTrail = false;
            Trail1.active = false;
            Trail2.active = false;
            Trail3.active = false;
            Trail4.active = false;
            Trail5.active = false;
            Trail6.active = false;
        }
        else
        {
            GUISettingss.ballTrail = true;
            Trail1.active = true;
            Trail2.active = true;
            Trail3.active = true;
            Trail4.active = true;
            Trail5.active = true;
            Trail6.active = true;
        }
    }

    /// <summary>
    /// Time scale 0 freezes physics and timed waits, and the Paused object is shown while it lasts.
    /// </summary>
    public void TogglePause()
    {
        if (!AreWePaused)
        {
            Time.timeScale = 0f;
            AreWePaused = true;
            RuntimeServices.SetProperty( paused, "active", true );
        }
        else
        {
            Time.timeScale = 1f;
            AreWePaused = false;
            RuntimeServices.SetProperty( paused, "active", false );
        }
    }

    public void OnApplicationQuit()
    {
        PlayerPrefsx.SetBool( "MuteSound", GUISettingss.muteSound );
        PlayerPrefsx.SetFloat( "VolumeFX", GUISettingss.volumeFX );
        PlayerPrefsx.SetFloat( "VolumeBG", GUISettingss.volumeBG );
        PlayerPrefsx.SetBool( "BounceCamera", GUISettingss.bounceCamera );
        PlayerPrefsx.SetBool( "BigWindow", GUISettingss.bigWindow );
        PlayerPrefsx.SetBool( "TopCamera", GUISettingss.topCamera );
        PlayerPrefsx.SetBool( "BallTrail", GUISettingss.ballTrail );
        PlayerPrefsx.SetInt( "Table", GUISettingss.selectionTable );
        // These resolution values follow the same rule as the w key, so the next launch keeps the
        // chosen window size.
        if (!GUISettingss.bigWindow)
        {
            PlayerPrefsx.SetInt( "Screenmanager Resolution Height", 600 );
            PlayerPrefsx.SetInt( "Screenmanager Resolution Width", 400 );
        }
        else if (checked(Screen.currentResolution.height - 40) > 900)
        {
            PlayerPrefsx.SetInt( "Screenmanager Resolution Height", 900 );
            PlayerPrefsx.SetInt( "Screenmanager Resolution Width", 600 );
        }
        else
        {
            PlayerPrefsx.SetInt( "Screenmanager Resolution Height", checked(Screen.currentResolution.height - 40) );
            PlayerPrefsx.SetInt( "Screenmanager Resolution Width", checked((Screen.currentResolution.height - 40) * 6) / 9 );
        }
    }

    internal void ResetOffsets()
    {
        thetransx = 0;
        transregx = 0;
        thetransy = 0;
        transregy = 0;
    }
}
