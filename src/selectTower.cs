using UnityEngine;

public class selectTower : MonoBehaviour {

	public  bool towerExists;
	public GameObject selectedTower;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void checkHit()
	{
	}
}
