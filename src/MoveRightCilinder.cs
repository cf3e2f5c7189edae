/// <summary>
/// Handles the same "right" and "/" keys as MoveRightActuator, but reads its flag and object name
/// from TriggerControlRightTop. On press with a flagged body, 20 units along this transform's
/// forward axis are subtracted from the body's velocity. FastControl.allowthru is then set, and the
/// body advances by a twentieth of its velocity. Press tilts the transform -90 degrees about X, and
/// release tilts it back. Release with a flagged body zeroes its y and z position and z velocity
/// but keeps x.
/// </summary>
[System.Serializable]
public class MoveRightCilinder : UnityEngine.MonoBehaviour
{
    public object pelota;
    public MoveRightCilinder()
    {
    }
    public void Update()
    {
        if ((UnityEngine.Input.GetKeyDown("right") || UnityEngine.Input.GetKeyDown("/")))
        {
            this.audio.volume = GUISettingss.volumeFX;
            if (!(GUISettingss.muteSound))
            {
                this.audio.Play();
            }
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(TriggerControlRightTop.ballinright))
            {
                pelota = UnityEngine.GameObject.Find(((string)TriggerControlRightTop.nameofball));
                UnityEngine.Rigidbody body = ((UnityEngine.GameObject)pelota).rigidbody;
                // Uses forward before the tilt below is applied; e.g. a resting body with forward
                // +z gets velocity (0,0,-20) and then moves -1 in z.
                body.velocity = (body.velocity - (transform.forward * 20));
                FastControl.allowthru = true;
                UnityEngine.Vector3 position = body.position;
                position.x = (position.x + (body.velocity.x / 20));
                position.y = (position.y + (body.velocity.y / 20));
                position.z = (position.z + (body.velocity.z / 20));
                body.position = position;
            }
            transform.Rotate((-90), 0, 0);
        }
        if ((UnityEngine.Input.GetKeyUp("right") || UnityEngine.Input.GetKeyUp("/")))
        {
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(TriggerControlRightTop.ballinright))
            {
                pelota = UnityEngine.GameObject.Find(((string)TriggerControlRightTop.nameofball));
                UnityEngine.Rigidbody body = ((UnityEngine.GameObject)pelota).rigidbody;
                UnityEngine.Vector3 position = body.position;
                position.y = 0f;
                position.z = 0f;
                body.position = position;
                UnityEngine.Vector3 velocity = body.velocity;
                velocity.z = 0f;
                body.velocity = velocity;
            }
            transform.Rotate(90, 0, 0);
        }
    }
    public void Main()
    {
    }
}
