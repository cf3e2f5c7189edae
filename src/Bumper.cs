/*
 * On contact, plays a sound and animation, sends the ball away from the bumper's centre at speed
 * 5, and adds 1000 points.
 */
using System;
using UnityEngine;

[Serializable]
public class Bumper : MonoBehaviour
{
    public ScoreScript score;

    public void OnTriggerEnter( Collider other )
    {
        audio.volume = GUISettingss.volumeFX;
        if (!GUISettingss.muteSound) audio.Play();
        animation.Play();
        float dx = ((other.rigidbody.position.x - transform.position.x));
        // The vertical gap is scaled by 1.4142 before atan2; that angle sets x by cosine and y and
        // z by opposite signs of its sine.
        float dy = ((other.rigidbody.position.y - transform.position.y) * 1.4142f);
        float angle = Mathf.Atan2( dy, dx );
        Vector3 velocity;
        velocity = other.rigidbody.velocity;
        velocity.z = ((-5 * Mathf.Sin( angle )));
        other.rigidbody.velocity = velocity;
        velocity = other.rigidbody.velocity;
        velocity.y = (( 5 * Mathf.Sin( angle ) ));
        other.rigidbody.velocity = velocity;
        velocity = other.rigidbody.velocity;
        velocity.x = ((5 * Mathf.Cos( angle )));
        other.rigidbody.velocity = velocity;
        score.AddToScore( 1000 );
    }
}
