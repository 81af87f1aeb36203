using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader {

	/// <summary>
	/// Pause and the gate leave the time scale at 0.001, so it goes back to 1 before the scene
	/// loads.
	/// </summary>
	public static void LoadLevel (string scene) {
		Time.timeScale=1f;
		SceneManager.LoadScene(scene);
	}
}
