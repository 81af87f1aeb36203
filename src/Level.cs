using UnityEngine;

/// <summary>
/// Sits on the object named "Level" of each level scene: hands the HUD the level's timer and laps,
/// holds a speed level's car until the countdown is over, and ends the level with its stars and
/// score.
/// </summary>
public class Level : MonoBehaviour {

	public static int Number;
	public static bool isLapRace;
	public static bool isLevelComplete;
	public static bool isLevelFailed;
	public static int Score;
	public static int Stars;

	public int LevelTime;
	public int TimeFor3Star;
	public int TimeFor2Star;
	public int Laps=1;
	public GameObject RearCamera;
	public GameObject Car;

	// Runs before HUD.Start, which shows the timer and laps set here.
	void Awake () {
		isLevelComplete=false;
		isLevelFailed=false;
		HUD.LevelTimer=LevelTime;
		HUD.TimerFor3Star=TimeFor3Star;
		HUD.TimerFor2Star=TimeFor2Star;
		HUD.TotalLaps=Laps;
		isLapRace=Laps>1;
	}

	void Start () {
		ToggleSound();
		if (!ChapterSelection.isParkingLevel) {
			Car.GetComponent<CarController>().enabled=false;
		}
	}

	void CountdownOver () {
		Car.GetComponent<CarController>().enabled=true;
	}

	void ToggleSound () {
		AudioListener.volume=Game.IsSoundEnabled ? 1f : 0f;
	}

	void DisableRearCamera (bool disable) {
		RearCamera.SetActive(!disable);
	}

	void OnVehHit (int hp) {
		Car.GetComponent<Vehicle>().HP=hp;
		GameObject.Find("HUD(Clone)").SendMessage("SetHP",hp);
	}

	/// <summary>
	/// Parking gives a star per HP left (at least one) and 1000 points per HP; speed gives stars
	/// by the seconds left and 100 points per second.
	/// </summary>
	void OnLevelWinMessage () {
		if (isLevelComplete || isLevelFailed) {
			return;
		}
		isLevelComplete=true;
		if (ChapterSelection.isParkingLevel) {
			int hp=Car.GetComponent<Vehicle>().HP;
			Stars=hp<1 ? 1 : hp;
			Score=hp*1000;
		}
		else {
			if (HUD.LevelTimer>=HUD.TimerFor3Star) {
				Stars=3;
			}
			else if (HUD.LevelTimer>=HUD.TimerFor2Star) {
				Stars=2;
			}
			else {
				Stars=1;
			}
			Score=HUD.LevelTimer*100;
		}
		ScoreManager.SaveStars(Number,Stars);
		GameObject.Find("HUD(Clone)").SendMessage("ShowWinCamRotate");
		Invoke("LoadWinScreen",3f);
	}

	void OnLevelLoseMessage () {
		if (isLevelComplete || isLevelFailed) {
			return;
		}
		isLevelFailed=true;
		Stars=0;
		Score=0;
		Invoke("LoadLoseScreen",3f);
	}

	void LoadWinScreen () {
		Loader.LoadLevel("04 WinScreen");
	}

	void LoadLoseScreen () {
		Loader.LoadLevel("05 LoseScreen");
	}
}
