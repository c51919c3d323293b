/*
 * Switches occlusion culling off near the castle and back on away from it. Each frame Update
 * measures the distance to playerBody. iocFlag records the current state, so ToggleIOC, which
 * scans every GameObject, runs only on a change. Turning culling back on also waits until
 * SwitchToTactics reports that the tactics view is closed.
 */
using UnityEngine;

public class castleFix : MonoBehaviour {
	public GameObject playerBody;
	public GameObject mainCamera; 
	float distanceToPlayer;
	IOCcam ioc;
	SwitchToTactics SwitchToTacticsScript;
	public bool iocFlag = true; 
	
	private void ToggleIOC(bool iocActive)
	{
		ioc.enabled = iocActive;
	
	    //Activate/Deactive IOCs and fake lights on CASTLE
	    GameObject[] allGameObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];  
	    // With IOC off, each IOClod is disabled first and then refreshed. With IOC on, it is
	    // refreshed first and then enabled.
	    for (int i = 0; i < allGameObjects.Length; i++)
	    {
	        IOClod modelMe = allGameObjects[i].GetComponent<IOClod>();
	        IOClight lightMe = allGameObjects[i].GetComponent<IOClight>();
	        
	        if (modelMe != null)
	        {
	            switch (iocActive)
	            {
	                case false:
	                    {
	                        modelMe.enabled = false;
	                        modelMe.UpdateValues();
	                        modelMe.Initialize();
	                    }
	                    break;
	                case true:
	                    {
							if(iocActive){
								modelMe.UpdateValues();
		                		modelMe.Initialize();
								modelMe.enabled = true;
	                     		}
	                		}
	                    break;
	                default:
	                    break;
	            }
	        }


	        if (lightMe != null)
	        {
	            switch (iocActive)
	            {
	                case false:
		                {
	                        // With IOC off, the IOClight component is disabled and its Light is
	                        // forced on. With IOC on, the Light is switched off and the component
	                        // is enabled again.
	                        lightMe.enabled = false;
	                        lightMe.light.enabled = true;
		                }
	                    break;
	                case true:
		                {
							if(iocActive){
			                	lightMe.light.enabled = false;
			                	lightMe.enabled = true;
							}
		              	}
	                    break;
	                default:
	                    break;
	            }
	        }
	    }
	}
	
	
 	// Use this for initialization
	void Start () {
		ioc = Camera.main.transform.GetComponent<IOCcam>();
		SwitchToTacticsScript = GameObject.Find("tactic Button").GetComponent<SwitchToTactics>();
	}
	
	// Update is called once per frame
	void Update () {
 		distanceToPlayer = Vector3.Distance(transform.position, playerBody.transform.position);
  	
			// A distance of exactly 100 units still counts as near.
			if(distanceToPlayer <= 100){
				if(iocFlag){ 
				ToggleIOC(false);
				iocFlag = false;
				}
			}else{
				if(!iocFlag && !SwitchToTacticsScript.inTactics){ 
					ToggleIOC(true);
					iocFlag = true; 
				}
			}
  }
}
