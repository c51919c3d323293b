using UnityEngine;

/// <summary>
/// Shared attacker cap. Monsters take a slot only while currentMonstersAttacking is below
/// maxMonstersAttacking.
/// </summary>
public class playerStatus : MonoBehaviour 
{
	public int currentMonstersAttacking;
	public int maxMonstersAttacking;
	
	// Use this for initialization
	//**START**
	void Start () 
	{
	}
	//**END**
	
	// Update is called once per frame
	//**START**
	void Update ()
	{
	}
	//**END**
}
