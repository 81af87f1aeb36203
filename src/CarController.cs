using UnityEngine;

/// <summary>
/// Drives the player's car from the HUD's input flags, and tells Vehicle when reversing or the
/// hand brake starts and stops, for its tail lights.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarController : MonoBehaviour {

	public float MaxSpeed=10f;
	public float TurnSpeed=90f;

	private Rigidbody body;
	private bool wasReversing;
	private bool wasBraking;

	void Start () {
		body=GetComponent<Rigidbody>();
	}

	void Update () {
		if (HUD.IsHandBrakePressed) {
			body.velocity=Vector3.zero;
		}
		else {
			// Speeds up towards the wanted speed, and rolls to a stop without input.
			float speed=HUD.IsAccelerating ? MaxSpeed : HUD.IsReversing ? -MaxSpeed : 0f;
			body.velocity=Vector3.Lerp(body.velocity,transform.forward*speed,2f*Time.deltaTime);
		}
		// Turns by the speed along the heading, as a share of MaxSpeed: not at all when stopped, and
		// the other way in reverse.
		float share=Vector3.Dot(body.velocity,transform.forward)/MaxSpeed;
		transform.Rotate(0,HUD.Horizontal*TurnSpeed*share*Time.deltaTime,0);

		if (HUD.IsReversing!=wasReversing) {
			wasReversing=HUD.IsReversing;
			SendMessage(wasReversing ? "Reversing" : "NotReversing");
		}
		if (HUD.IsHandBrakePressed!=wasBraking) {
			wasBraking=HUD.IsHandBrakePressed;
			SendMessage(wasBraking ? "HandBrake" : "NoHandBrake");
		}
	}
}
