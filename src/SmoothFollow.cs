using UnityEngine;

/// <summary>
/// Keeps the camera distance behind and height above its target, facing it; it runs after the
/// Updates, so the target has already moved.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	Transform target;
	public float distance=10.0f;
	public float height=5.0f;

	public void SetTarget(Transform newTarget)
	{
		target=newTarget;
	}

	void LateUpdate () {
		if(!target)
			return;
		transform.position=target.position-target.forward*distance+Vector3.up*height;
		transform.LookAt(target);
	}
}
