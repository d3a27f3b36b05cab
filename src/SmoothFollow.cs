using UnityEngine;

/// <summary>
/// Camera follow: stays distance behind and height above its target, looking at it.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 9f;
	public float height = 4f;

	public void SetTarget(Transform t)
	{
		target = t;
	}

	void LateUpdate()
	{
		if (!target)
			return;
		// Behind means against the target's heading, on the ground plane.
		Vector3 back = -target.forward;
		back.y = 0;
		transform.position = target.position + back.normalized * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
