/*
 * Enables this button only when the level after the current one is unlocked. It tints the button's
 * sprite and its first child's sprite white when enabled or gray when not.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dButton))]
public class EnableIfNextLevelIsUnlocked : MonoBehaviour {

    tk2dButton tkbtn;
    tk2dSprite spr1;
    tk2dSprite spr2;

	// Use this for initialization
	void Start () {
        tkbtn = GetComponent<tk2dButton>();
        tkbtn.enabled = ScoreManager.IsLevelUnlocked(Level.Number + 1);
        spr1 = GetComponent<tk2dSprite>();
        // Needs at least one child carrying a tk2dSprite.
        spr2 = transform.GetChild(0).GetComponent<tk2dSprite>();

        if (tkbtn.enabled)
        {
            spr1.color = Color.white;
            spr2.color = Color.white;
        }
        else
        {
            spr1.color = Color.gray;
            spr2.color = Color.gray;
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
