/*
 * On contact, sets the ball's y and z velocity to 10, fires the CannonFire emitter for 0.1 s, and
 * then adds 5000 points.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CannonBall : MonoBehaviour
{
    public ScoreScript score;

    public IEnumerator OnTriggerEnter( Collider other )
    {
        audio.volume = GUISettingss.volumeFX;
        if (!GUISettingss.muteSound) audio.Play();
        Vector3 velocity = other.rigidbody.velocity;
        velocity.z = 10;
        other.rigidbody.velocity = velocity;
        velocity = other.rigidbody.velocity;
        velocity.y = 10;
        other.rigidbody.velocity = velocity;
        GameObject cannonFire = GameObject.Find( "CannonFire" );
        cannonFire.particleEmitter.emit = true;
        // The score is added only after this wait ends.
        yield return new WaitForSeconds( 0.1f );
        cannonFire.particleEmitter.emit = false;
        score.AddToScore( 5000 );
    }
}
