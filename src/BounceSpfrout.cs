using System;
using UnityEngine;

[Serializable]
public class BounceSpfrout : MonoBehaviour
{
    public int theaangle;
    public int anglereg;

    public BounceSpfrout()
    {
        ResetSpin();
    }

    public void Update()
    {
        theaangle = checked(theaangle + 2);
        transform.Rotate( 0, (3.1415927f / 4) * Time.deltaTime * 30 * Mathf.Sin( theaangle * (3.1415927f / 180) ) - anglereg, 0 );
        anglereg = (int)((3.1415927f / 4) * Time.deltaTime * 30 * Mathf.Sin( theaangle * (3.1415927f / 180) ));
    }

    internal void ResetSpin()
    {
        theaangle = 0;
        anglereg = 0;
    }
}
