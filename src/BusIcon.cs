using UnityEngine;

public class BusIcon : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("Big", 0.3f);   
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Big and Small schedule each other, so the icon pulses every 0.3 s for as long as the object
    /// lives.
    /// </summary>
    void Big()
    {
        gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
        Invoke("Small", 0.3f);
    }

    void Small()
    {
        gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        Invoke("Big", 0.3f);
    }
}
