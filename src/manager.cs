using UnityEngine;

public class manager : MonoBehaviour
{
	void Start()
	{
		// This runs only once. Assets that become unused later are not unloaded here.
		Invoke("cleanUp", 10.0f); //for using this manager, please delay at least 10 seconds
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void cleanUp()
	{
		Resources.UnloadUnusedAssets();
	}
}
