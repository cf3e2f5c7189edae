/*
 * Each frame loads the "alpha 0" lightmap numbered by whole seconds modulo 7, so the texture
 * cycles through 0 to 6.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ChangeLights : MonoBehaviour
{
    public void Update()
    {
        int n = checked((int)(Time.time % 7L));
        renderer.material.SetTexture( "_LightMap", (Texture)Resources.Load( RuntimeServices.op_Addition( "alpha 0", n ) ) );
    }
}
