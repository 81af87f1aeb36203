using UnityEngine;

public class CamSmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance=10f;
	public float height=5f;
	public float damping=2f;

	// Moves a part of the way each frame towards the point behind the target and above it.
	void LateUpdate () {
		Vector3 wanted=target.position-target.forward*distance+Vector3.up*height;
		transform.position=Vector3.Lerp(transform.position,wanted,damping*Time.deltaTime);
	}
}
