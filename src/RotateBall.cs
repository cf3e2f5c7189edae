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
		// Above a speed of 12, each component is scaled by 12/speed. This keeps the direction and
		// caps the speed: (16,12,0) at speed 20 becomes (9.6,7.2,0).
		float speed = Mathf.Sqrt(((Mathf.Pow(rigidbody.velocity.x, 2) + Mathf.Pow(rigidbody.velocity.y, 2)) + Mathf.Pow(rigidbody.velocity.z, 2)));
		if (((speed > 12)))
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.x = velocity.x * 12 / speed;
			rigidbody.velocity = velocity;
			velocity = rigidbody.velocity;
			velocity.y = velocity.y * 12 / speed;
			rigidbody.velocity = velocity;
			velocity = rigidbody.velocity;
			velocity.z = velocity.z * 12 / speed;
			rigidbody.velocity = velocity;
		}
	}

	public void Main()
	{
	}
}
