/*
 * Swings a gate open and shut. Every 10 seconds, starting after 2, it flips the target state, then
 * rotates the object 2 degrees per 0.1 s about z until it passes 90 degrees open or drops below 1
 * degree closed. Hitting an object tagged Player slows time to 0.001.
 */
using UnityEngine;

public class Gate : MonoBehaviour {

    bool GateShouldClose = true;

	// Use this for initialization
	void Start () {
        InvokeRepeating("ChangeGatePosition", 2.0f, 10.0f);
	}

    void ChangeGatePosition()
    {
        GateShouldClose = !GateShouldClose;
        InvokeRepeating("OpenCloseGate",0,0.1f);
    }

    void OpenCloseGate()
    {
        if (!GateShouldClose)
        {
            if (Mathf.DeltaAngle(0, transform.eulerAngles.z) <= 90)
                transform.Rotate(0, 0, 2.0f);
            else
                CancelInvoke("OpenCloseGate");
        }


        if (GateShouldClose)
        {
            if (Mathf.DeltaAngle(0, transform.eulerAngles.z) >= 1)
                transform.Rotate(0, 0, -2.0f);
            else
                CancelInvoke("OpenCloseGate");
        }
    }

    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag=="Player")
        {
            Time.timeScale = 0.001f;
        }
    }
}
