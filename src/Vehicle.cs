/*
 * Follows a player vehicle. Once per second it adds the distance moved to
 * Game.TotalDistanceCovered while the level is still running. Hard collisions show a bang effect.
 * In parking levels a hard collision also costs HP and is reported to the Level object. Reverse
 * and hand-brake messages switch the two tail lights.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour {

	private float lastCollAt;
	public int HP=3;

	private Rigidbody myRigidBody;
	private GameObject level;

	public GameObject FX_Bang;

	private Vector3 prevPos;

	public Light[] tailLights;

	private bool isReversing;

	private bool isBraking;

	// Use this for initialization
	void Start () {
		myRigidBody=GetComponent<Rigidbody>();
		level=GameObject.Find("Level");

		//Special condition for Truck
		if (this.name == "Truck") {
			HP=3;
		}
		prevPos=this.transform.position;
		// The first sample comes after 0.5 s, then one every 1 s; prevPos starts at the spawn
		// point, so only real movement is counted.
		InvokeRepeating("AddTotalDistance",0.5f,1f);
	}

	void AddTotalDistance () {
		if (!Level.isLevelComplete && !Level.isLevelFailed) {
			Game.TotalDistanceCovered+=Vector3.Distance(prevPos,transform.position);
			prevPos=transform.position;
		}
	}

	void OnCollisionEnter(Collision coll) {
		
		if (ChapterSelection.isParkingLevel) {
			int collLayer=coll.gameObject.layer;
			// Hits with layers 13 or 14 return before the cooldown check, so they neither cost HP
			// nor reset lastCollAt.
			if (collLayer==13 || collLayer==14) {
				return; //Ignore regular cols
			}
			// Half-second cooldown: a hit at 2.0 s blocks other hits until 2.5 s, and a slow touch
			// that shows no effect still starts it.
			if (Time.time-lastCollAt >= 0.5f) {
				lastCollAt=Time.time;
				
				// A squared speed of 0.05 is a speed of about 0.22 units per second.
				if (myRigidBody.velocity.sqrMagnitude>=0.05f) {
					//Reduce HP
					HP--;	
					FX_Bang.SetActive(true);
					FX_Bang.transform.position=coll.contacts[0].point + Vector3.up;
					Invoke("StopFXBang",1f);
					// HP is sent after the decrement, so from 3, three hard hits send 2, 1 and 0.
					level.SendMessage("OnVehHit",HP);
				}
			}
		}


		else {
			int collLayer=coll.gameObject.layer;
			if (collLayer==13 || collLayer==14) {
				return; //Ignore regular cols
			}
			if (Time.time-lastCollAt >= 0.5f) {
				lastCollAt=Time.time;
				
				if (myRigidBody.velocity.sqrMagnitude>=0.05f) {
					FX_Bang.SetActive(true);
					FX_Bang.transform.position=coll.contacts[0].point + Vector3.up;
					Invoke("StopFXBang",1f);
				}
			}	
		}
	}

	void GotoLevelLose () {
		level.SendMessage("OnLevelLoseMessage");
	}

	void StopFXBang () {
		FX_Bang.SetActive(false);
	}

	/// <summary>
	/// Needs at least two entries in tailLights; clearing isBraking lets a later HandBrake turn the
	/// lights red again.
	/// </summary>
	void Reversing () {
		if (!isReversing) {
			isReversing=true;
			isBraking=false;
			tailLights[0].enabled=tailLights[1].enabled = true;
			tailLights[0].color=tailLights[1].color = Color.white;
		}
	}


	void NotReversing () {
		isReversing=false;
		tailLights[0].enabled=tailLights[1].enabled = false;
	}

	void HandBrake () {
		if (!isBraking) {
			isBraking=true;
			isReversing=false;
			tailLights[0].enabled=tailLights[1].enabled = true;
			tailLights[0].color=tailLights[1].color = Color.red;
		}
	}

	void NoHandBrake () {
		Debug.Log("NO BRAKE");
		isBraking=false;
		isReversing=false;
		tailLights[0].enabled=tailLights[1].enabled = false;
	}
}
