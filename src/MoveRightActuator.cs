/// <summary>
/// When the "right" or "/" key goes down, sets this object's audio volume from
/// GUISettingss.volumeFX and plays it unless GUISettingss.muteSound is set. If
/// TriggerControlRight.ballinright is true, it then finds the object named by
/// TriggerControlRight.nameofball and sets its rigidbody's velocity from the body's offset to the
/// object "ReferenceRight". The transform turns 60 degrees about Y on press and back on release,
/// whether or not a body is flagged. The fields are typed object, so every arithmetic use casts
/// them to float.
/// </summary>
[System.Serializable]
public class MoveRightActuator : UnityEngine.MonoBehaviour
{
    public object rightactuated;
    public object pelota;
    public UnityEngine.GameObject reference;
    public object newx;
    public object newy;
    public object newangle;
    public object fuerza;
    public MoveRightActuator()
    {
    }
    public void Start()
    {
        // Never read in this class.
        rightactuated = false;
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
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(TriggerControlRight.ballinright))
            {
                pelota = UnityEngine.GameObject.Find(((string)TriggerControlRight.nameofball));
                UnityEngine.Rigidbody body = ((UnityEngine.GameObject)pelota).rigidbody;
                reference = UnityEngine.GameObject.Find("ReferenceRight");
                newx = (body.position.x - reference.transform.position.x);
                // Positive when the reference is above the body; the 1.4142 factor stretches only
                // the vertical part.
                newy = ((reference.transform.position.y - body.position.y) * 1.4142f);
                newangle = UnityEngine.Mathf.Atan2((float)newy, (float)newx);
                // fuerza times cos(newangle) equals newx and fuerza times sin(newangle) equals
                // newy, so z becomes -15·newx, y becomes 15·newx and x gains 20·newy; e.g. newx 3,
                // newy 4 gives z -45, y 45, x +80.
                fuerza = UnityEngine.Mathf.Sqrt((UnityEngine.Mathf.Pow((float)newx, 2f) + UnityEngine.Mathf.Pow((float)newy, 2f)));
                UnityEngine.Vector3 velocity = body.velocity;
                velocity.z = ((-15 * (float)fuerza) * UnityEngine.Mathf.Cos((float)newangle));
                velocity.y = ((15 * (float)fuerza) * UnityEngine.Mathf.Cos((float)newangle));
                velocity.x = (velocity.x + ((20 * (float)fuerza) * UnityEngine.Mathf.Sin((float)newangle)));
                body.velocity = velocity;
                FastControl.allowthru = true;
                // Steps the body forward by a twentieth of its new velocity at once, e.g. y
                // velocity 45 moves it up 2.25.
                UnityEngine.Vector3 position = body.position;
                position.x = (position.x + (body.velocity.x / 20));
                position.y = (position.y + (body.velocity.y / 20));
                position.z = (position.z + (body.velocity.z / 20));
                body.position = position;
            }
            transform.Rotate(0, 60, 0);
        }
        // On release a still-flagged body is shifted 0.5 down and 0.5 along +z, and its z velocity
        // is set to 5.
        if ((UnityEngine.Input.GetKeyUp("right") || UnityEngine.Input.GetKeyUp("/")))
        {
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(TriggerControlRight.ballinright))
            {
                pelota = UnityEngine.GameObject.Find(((string)TriggerControlRight.nameofball));
                UnityEngine.Rigidbody body = ((UnityEngine.GameObject)pelota).rigidbody;
                UnityEngine.Vector3 position = body.position;
                position.y = (position.y - 0.5f);
                position.z = (position.z + 0.5f);
                body.position = position;
                UnityEngine.Vector3 velocity = body.velocity;
                velocity.z = 5;
                body.velocity = velocity;
            }
            transform.Rotate(0, (-60), 0);
        }
    }
    public void Main()
    {
    }
}
