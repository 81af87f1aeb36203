/*
 * Forces a win or a loss by sending the Level object its win or lose message when invoked.
 */
using UnityEngine;

public class DebugLevelFlow : MonoBehaviour {

    GameObject level;

	// Use this for initialization
	void Start () {
        level = GameObject.Find("Level");
	}
	
	void DebugWin()
    {
        level.SendMessage("OnLevelWinMessage");
    }

    void DebugLose()
    {
        level.SendMessage("OnLevelLoseMessage");
    }
}
