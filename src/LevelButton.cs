using UnityEngine;

/// <summary>
/// One per button of the level select scenes; its tk2dButton sends OnClick.
/// </summary>
public class LevelButton : MonoBehaviour {

	public int Number;

	void Start () {
		// Re-arms the back button, which arrives latched from the win screen.
		BackbuttonManager.isBackPressed=false;
	}

	void OnClick () {
		if (ScoreManager.IsLevelUnlocked(Number)) {
			Level.Number=Number;
			if (ChapterSelection.isParkingLevel) {
				Loader.LoadLevel("Level_"+Number);
			}
			else {
				Loader.LoadLevel("Speed_"+Number);
			}
		}
	}
}
