/*
 * Moves any rigidbody that enters this trigger to a fixed point after one second, opening
 * FastControl.allowthru around the move.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ENDTriggerControl : MonoBehaviour
{
    public IEnumerator OnTriggerEnter( Collider other )
    {
        if (other.attachedRigidbody)
        {
            yield return new WaitForSeconds( 1 );
            // allowthru stays true for 0.2 s after the move, as in the drain handler, and then it
            // is cleared again.
            FastControl.allowthru = true;
            Vector3 position = other.rigidbody.position;
            position.x = 1.2293f;
            other.rigidbody.position = position;
            position = other.rigidbody.position;
            position.y = -0.9616f;
            other.rigidbody.position = position;
            position = other.rigidbody.position;
            position.z = 0.4781f;
            other.rigidbody.position = position;
            yield return new WaitForSeconds( 0.2f );
            FastControl.allowthru = false;
        }
    }
}
