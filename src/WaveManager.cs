/*
 * Spawns waves of Golem and Troll prefabs around six zone objects found by name. The first wave
 * starts through Invoke 15 seconds after Start. After that, Update waits for CurrentMonstersInWave
 * to reach 0 and then sets healthAndManaGui.clockTime to RestTime once. When clockTime drops below
 * 0, Update raises waveNumber and spawns the next wave, up to MaxWave. This class only sets
 * CurrentMonstersInWave when spawning and never lowers it, so Update moves on only after that
 * public counter is decreased elsewhere.
 */
using System;
using UnityEngine;

public class WaveManager : MonoBehaviour {
	
    private GameObject Zone1;
    private GameObject Zone2;
    private GameObject Zone3;
    private GameObject Zone4;
    private GameObject Zone5;
    private GameObject Zone6;
    public GameObject Troll;
    public GameObject Golem;
    private GameObject[] clone1;
    private GameObject[] clone2;
    private healthAndManaGui healthAndManaGuiScript;
    private Vector3 randPos;
    private float randX;
    private float randZ;
    private bool ClockWasSet;
    private bool waveCreated;
    /// <summary>
    /// Group counts per zone; they grow cumulatively from wave to wave and are never reset.
    /// </summary>
    private int GolemsToCreate = 1;
    private int TrollsToCreate = 3;
    public int CurrentMonstersInWave;
    public int waveNumber;
    public int MaxWave;
    /// <summary>
    /// Keeps Update from starting the rest clock before the first wave, which comes from Invoke,
    /// while CurrentMonstersInWave still holds its default of 0.
    /// </summary>
    private bool firstWave = true;
   
    // Use this for initialization
    void Start () {
        Zone1 = GameObject.Find("Zone1");
        Zone2 = GameObject.Find("Zone2");
        Zone3 = GameObject.Find("Zone3");
        Zone4 = GameObject.Find("Zone4");
        Zone5 = GameObject.Find("Zone5");
        Zone6 = GameObject.Find("Zone6");
        healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
        Invoke("spawnWave", 15);

        
    }
	
	// Update is called once per frame
	void Update () {
        
        if (CurrentMonstersInWave == 0)
        {
            if (!ClockWasSet && !firstWave)
            {
                healthAndManaGuiScript.clockTime = healthAndManaGuiScript.RestTime;
                // Set once per empty period, so the clock is not reset to RestTime on every frame.
                ClockWasSet = true;
            }
            if (waveNumber < MaxWave && healthAndManaGuiScript.clockTime < 0 && !firstWave)
            { waveNumber++;  
                spawnWave();
                ClockWasSet = false;}
        }
    }

    void spawnWave()//spawn all enemies
    {
        if (firstWave)
            firstWave = false;
      
        waveCreated = true;
        // Integer division makes the growth stepwise. Starting from waveNumber 0, the counts stay
        // at 1 golem group and 3 troll groups for waves 0 and 1. Trolls then go 4, 5 and 7 at
        // waves 2, 3 and 4, and wave 5 brings golems to 2 and trolls to 9.
        GolemsToCreate += waveNumber / 5;
        TrollsToCreate += waveNumber / 2;
        clone1 = new GameObject[GolemsToCreate * 6];
        clone2 = new GameObject[TrollsToCreate * 6];
        // Each group is spawned once per zone, so 1 golem group and 3 troll groups give 6 + 18 =
        // 24 monsters.
        CurrentMonstersInWave = (GolemsToCreate * 6) + (TrollsToCreate * 6);
        // Each pass fills six slots, one per zone, so i advances by 6 and the array of count * 6
        // entries is filled exactly.
        for (var i = 0; i < GolemsToCreate * 6; i += 6)
        {
            // One random offset within ±25 on x and z is drawn per group and reused for all six
            // zones. The group therefore sits at the same relative spot around each zone, and y
            // stays at the zone's height.
            randX = UnityEngine.Random.Range(-25.0f, 25.0f); 
            randZ = UnityEngine.Random.Range(-25.0f, 25.0f);
            randPos = Zone1.transform.position;
            randPos.x += randX;
            randPos.z += randZ;
            // Every spawned monster takes this manager's rotation.
            clone1[i] = Instantiate(Golem, randPos, transform.rotation) as GameObject;

            randPos = Zone2.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone1[i + 1] = Instantiate(Golem, randPos, transform.rotation) as GameObject;

            randPos = Zone3.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone1[i + 2] = Instantiate(Golem, randPos, transform.rotation) as GameObject;

            randPos = Zone4.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone1[i + 3] = Instantiate(Golem, randPos, transform.rotation) as GameObject;

            randPos = Zone5.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone1[i + 4] = Instantiate(Golem, randPos, transform.rotation) as GameObject;

            randPos = Zone6.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone1[i + 5] = Instantiate(Golem, randPos, transform.rotation) as GameObject;
        }

        for (var i = 0; i < TrollsToCreate * 6; i += 6)
        {
            randX = UnityEngine.Random.Range(-25.0f, 25.0f);
            randZ = UnityEngine.Random.Range(-25.0f, 25.0f);
            randPos = Zone1.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone2[i] = Instantiate(Troll, randPos, transform.rotation) as GameObject;

            randPos = Zone2.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone2[i + 1] = Instantiate(Troll, randPos, transform.rotation) as GameObject;

            randPos = Zone3.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone2[i + 2] = Instantiate(Troll, randPos, transform.rotation) as GameObject;

            randPos = Zone4.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone2[i + 3] = Instantiate(Troll, randPos, transform.rotation) as GameObject;

            randPos = Zone5.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone2[i + 4] = Instantiate(Troll, randPos, transform.rotation) as GameObject;

            randPos = Zone6.transform.position;
            
            randPos.x += randX;
            randPos.z += randZ;
            clone2[i + 5] = Instantiate(Troll, randPos, transform.rotation) as GameObject;
        }

    }

}
