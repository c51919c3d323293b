using UnityEngine;

public class selectTower : MonoBehaviour {

	public  bool towerExists;
	public GameObject selectedTower;
	// Use this for initialization
	//**START**
	void Start () {
	
	}
	//**END**
	
	// Update is called once per frame
	//**START**
	void Update () {
	
	}
	//**END**
	
	void checkHit()
	{
	}
}
