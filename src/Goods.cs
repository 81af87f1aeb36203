/*
 * When this object is on layer 14 and hits one on layer 13, it reports a level loss to the Level
 * object one second later.
 */
using UnityEngine;

public class Goods : MonoBehaviour {

    Transform level;
	
	// Use this for initialization
	void Start () {
        level = GameObject.Find("Level").transform;
    }

    void OnCollisionEnter(Collision coll)
    {
        if (gameObject.layer == 14 && coll.gameObject.layer == 13)
        {
            Invoke("GotoLevelLose", 1.0f);
        }
    }

    void GotoLevelLose()
    {
        level.SendMessage("OnLevelLoseMessage");
    }
}
