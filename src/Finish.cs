using UnityEngine;

/// <summary>
/// The finish line of a speed level, or the parking spot of a parking level.
/// </summary>
public class Finish : MonoBehaviour {

	private int lap=1;

	void OnTriggerEnter (Collider other) {
		if (ChapterSelection.isParkingLevel || other.tag!="Player") {
			return;
		}
		// Each crossing starts the next lap; the crossing of the last lap wins.
		if (lap<HUD.TotalLaps) {
			lap++;
			GameObject.Find("HUD(Clone)").SendMessage("NextLapStarted",lap);
		}
		else {
			GameObject.Find("Level").SendMessage("OnLevelWinMessage");
		}
	}

	void OnTriggerStay (Collider other) {
		// Parked: the car rests in the spot, below the speed that Vehicle counts as a hit.
		if (ChapterSelection.isParkingLevel && other.tag=="Player" && other.attachedRigidbody.velocity.sqrMagnitude<0.05f) {
			GameObject.Find("Level").SendMessage("OnLevelWinMessage");
		}
	}
}
