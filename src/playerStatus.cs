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
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
