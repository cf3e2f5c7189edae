using System;
using UnityEngine;

[Serializable]
public class RotateBall : MonoBehaviour
{
	public void Update()
	{
		transform.Rotate(0, 0.0001f, 0);
	}

	public void FixedUpdate()
	{
		// Above a speed of 12, each component is scaled by 12/num. This keeps the direction and
		// caps the speed: (16,12,0) at speed 20 becomes (9.6,7.2,0).
		float num = Mathf.Sqrt(((Mathf.Pow(rigidbody.velocity.x, 2) + Mathf.Pow(rigidbody.velocity.y, 2)) + Mathf.Pow(rigidbody.velocity.z, 2)));
		if (((num > 12)))
		{
			float x = (((rigidbody.velocity.x * 12) / num));
			Vector3 vel = rigidbody.velocity;
			vel.x = x;
			rigidbody.velocity = vel;
			float y = (((rigidbody.velocity.y * 12) / num));
			Vector3 vel2 = rigidbody.velocity;
			vel2.y = y;
			rigidbody.velocity = vel2;
			float z = (((rigidbody.velocity.z * 12) / num));
			Vector3 vel3 = rigidbody.velocity;
			vel3.z = z;
			rigidbody.velocity = vel3;
		}
	}

	public void Main()
	{
	}
}
