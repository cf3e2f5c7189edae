/*
 * Each frame swings the object back and forth around its Y axis, with the angle advancing 2
 * degrees per frame.
 */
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
        // The step scales with deltaTime, and the previous step is taken off after being truncated
        // to int.
        transform.Rotate( 0, Mathf.PI / 4 * Time.deltaTime * 30 * Mathf.Sin( theaangle * Mathf.Deg2Rad ) - anglereg, 0 );
        anglereg = (int)(Mathf.PI / 4 * Time.deltaTime * 30 * Mathf.Sin( theaangle * Mathf.Deg2Rad ));
    }

    internal void ResetSpin()
    {
        theaangle = 0;
        anglereg = 0;
    }
}
