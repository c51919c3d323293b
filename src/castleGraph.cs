/*
 * Builds a square grid of tiles over the ground between two pivot objects. It marks blocked tiles
 * by raycasting down from above each tile centre, then links every free tile to its free
 * orthogonal neighbours. Start creates the tiles and runs findBlockedTiles before connectTiles,
 * because the links depend on the blocked flags. It then sets numOfRealTiles and readyToRock.
 * MyTile holds one cell's data and links.
 */
using UnityEngine;

public class MyTile
{
    public bool blocked = false;
    public Vector3 topLeft = new Vector3(0, 0, 0);
	/// <summary>
	/// Starts at int.MaxValue so that any real distance compares smaller.
	/// </summary>
	public int distToTarget = int.MaxValue; 
	public MyTile left;
	public MyTile right;
	public MyTile up; 
	public MyTile down;
	public bool checkedInAlgo;
	public tileType eTileType;
	public bool isFinal; 
}

public class castleGraph : MonoBehaviour
{
	public int sizeOfGrid = 50; 
    public MyTile[,] grid;
    GameObject pivotTopLeft, pivotButtomRight;
	Ray ray;
	RaycastHit hit;
	public Camera my_camera; 
	int counter;
	float tileX, tileZ, tileWidth, tileHeight;
	public int iFinale, jFinale;
	public int numOfRealTiles; 
	public bool readyToRock; 
	public GameObject boom;
	GameObject clone; 
    
	public bool alreadyDone; 
    // Use this for initialization
    void Start()
    {
        pivotTopLeft = GameObject.Find("PivotTopLeft").gameObject;
        pivotButtomRight = GameObject.Find("PivotButtomRight").gameObject;


        grid = new MyTile[sizeOfGrid, sizeOfGrid];
		
        // Tile size is the pivot span divided by the tile count. A span of 500 with sizeOfGrid 50
        // gives 10, so tile i = 3 starts 30 units past the top-left pivot. A negative span gives a
        // negative size.
        tileWidth = (pivotButtomRight.transform.position.x - pivotTopLeft.transform.position.x) / sizeOfGrid;
        tileHeight = (pivotButtomRight.transform.position.z - pivotTopLeft.transform.position.z) / sizeOfGrid;


        for (int i = 0; i < sizeOfGrid; i++)
        {
            for (int j = 0; j < sizeOfGrid; j++)
            {
                grid[i, j] = new MyTile();

                tileX = pivotTopLeft.transform.position.x + i * tileWidth;
                tileZ = pivotTopLeft.transform.position.z + j * tileHeight;

                grid[i, j].topLeft.x = tileX;
				grid[i, j].topLeft.y = 0;
                grid[i, j].topLeft.z = tileZ;
            }
        }
    	findBlockedTiles();
		connectTiles();
		numOfRealTiles = (sizeOfGrid * sizeOfGrid) - counter;
		readyToRock = true;
    }
	void Update(){
		if(Input.GetKeyDown("z")){
			pressHandle();
		}
	}
    void findBlockedTiles()
    {
		for (int i = 0; i < sizeOfGrid; i++)
         {
           for (int j = 0; j < sizeOfGrid; j++)
            {
                // Rays start at height 300 through the tile centre and point along this object's
                // local down axis.
                Vector3 fwd = transform.TransformDirection(Vector3.down);
				Vector3 mid = new Vector3();
				mid.x = grid[i, j].topLeft.x+(tileWidth/2);
				mid.z = grid[i, j].topLeft.z+(tileHeight/2); 
				mid.y = 300; 
            	if (Physics.Raycast(mid, fwd, out hit))
            	{
					// Each blocked tile adds one to counter, which Start subtracts from the tile
					// total.
					if(hit.collider.tag == "ioc" || hit.collider.tag == "towerGrid" || hit.collider.tag == "obst"){
						grid[i,j].blocked = true;	
						counter++; 
					}
					if(hit.collider.name == "Terrain"){
						grid[i, j].eTileType = tileType.FLOOR_0;
					}
					else if(hit.collider.name == "floor1"){
						grid[i,j].eTileType = tileType.FLOOR_1;	
					}
					else if(hit.collider.name == "floor2"){
						grid[i,j].eTileType = tileType.FLOOR_2;
					}
					// If several tiles hit the Nexus, each one is flagged isFinal, but the last
					// one scanned sets iFinale and jFinale.
					if(hit.collider.tag == "Nexus"){
						iFinale = i;
						jFinale = j;
						grid[i, j].isFinal = true; 
				
					}
            	}
            }	
        }
		// The obst and pathFix objects matter only for this scan and are destroyed after it.
		GameObject[] allGameObjects = GameObject.FindGameObjectsWithTag("obst");
		for(int i = 0; i < allGameObjects.Length; i++)
		{
			Destroy(allGameObjects[i]);
		}
        allGameObjects = GameObject.FindGameObjectsWithTag("pathFix");
        for(int i = 0; i < allGameObjects.Length; i++)
        {
            Destroy(allGameObjects[i]);
        }
    }
	void connectTiles(){
		for (int i = 0; i < sizeOfGrid; i++)
        {
            for (int j = 0; j < sizeOfGrid; j++)
            {
	            // A link is set only when both tiles are free, so a null link means a grid edge or
	            // a wall, and every link has a matching link back. The separate i == 0 and i ==
	            // sizeOfGrid-1 branches keep i±1 within range.
	            if( i == 0 && !grid[i, j].blocked && !grid[i+1, j].blocked){
					grid[i,j].right = grid[i+1,j];
				}
		        if(i == sizeOfGrid-1 && !grid[i, j].blocked && !grid[i-1, j].blocked){
			      	grid[i,j].left = grid[i-1,j]; 
		    	}
	            if(i>0 && i<sizeOfGrid-1 && !grid[i, j].blocked && !grid[i-1, j].blocked){
					grid[i,j].left = grid[i-1,j];
				}
	            if(i>0 && i<sizeOfGrid-1 && !grid[i, j].blocked && !grid[i+1, j].blocked){
	          	 	grid[i,j].right = grid[i+1,j]; 
				}
				// Up is j-1 and down is j+1, and the edges are handled the same way as for left
				// and right.
				if(j == 0 && !grid[i, j].blocked && !grid[i, j+1].blocked){
					grid[i, j].down = grid[i, j+1];
				}
				if(j == sizeOfGrid-1 && !grid[i, j].blocked && !grid[i, j-1].blocked){
					grid[i, j].up = grid[i, j-1];
				}
				if(j>0 && j<sizeOfGrid-1 && !grid[i, j].blocked && !grid[i, j-1].blocked){
				   grid[i, j].up = grid[i, j-1];
			        }
				   if(j>0 && j<sizeOfGrid-1  && !grid[i, j].blocked && !grid[i, j+1].blocked){
					grid[i, j].down = grid[i, j+1];
				   }
			}
		}
	}
	
	
	void pressHandle(){
		Debug.Log(counter.ToString());
		for(int i = 0; i < sizeOfGrid; i++){
			for(int j = 0; j < sizeOfGrid; j++){
				// Markers sit 40 units above each free tile's top-left corner, not its centre.
				Vector3 tilePos = new Vector3(grid[i,j].topLeft.x, grid[i,j].topLeft.y+40, grid[i,j].topLeft.z);
				if(grid[i, j].blocked == false){
					clone = Instantiate(boom, tilePos, transform.rotation) as GameObject;
				}
			}
		}
	}
	
}
