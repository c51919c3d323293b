using UnityEngine;

public class InsertButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Button at 15,15, 200 by 200 pixels, labelled Map.
    /// </summary>
    void OnGUI()
    {
        GUI.Button(new Rect(15, 15, 200, 200),"Map");
    }
}
