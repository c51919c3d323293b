/*
 * Waits for castleGraph to raise readyToRock, copies its grid, target coordinates and sizes, and
 * then fills each tile's distToTarget with its step count to the target tile before raising
 * AlgoFinished. The fill is a Dijkstra-style search with a cost of 1 per step over each tile's
 * right, down, up and left links. It repeatedly settles the unchecked, unblocked tile with the
 * smallest distance and lowers its neighbours' distances. It needs checkedInAlgo cleared and
 * distToTarget large on every tile beforehand, because this class only lowers distances and sets
 * checked flags.
 */
using UnityEngine;

public class MegaEpicAlgo : MonoBehaviour {

    //castleGraph scripts
    private castleGraph castleGraphScript;

    //all datamembers copied from castleGraph
    private MyTile[,] grid;
    private int iFinale;
    private int jFinale;
    private int sizeOfGrid;
    private int numOfRealTiles;

    //helper flag, set when the algorithm has finished
    public bool AlgoFinished;

	// Use this for initialization
	void Start () {

        //First, geting references to castleGraph Script
        castleGraphScript = this.GetComponent<castleGraph>();
	
	}

    // Update is called once per frame
    void Update()
    {
        //if a castle was built
        if (castleGraphScript.readyToRock)
        {
            //turn of the flag to start algo
            castleGraphScript.readyToRock = false;

            //set castleGraphs grid into this grid
            grid = castleGraphScript.grid;
            iFinale = castleGraphScript.iFinale;
            jFinale = castleGraphScript.jFinale;
            sizeOfGrid = castleGraphScript.sizeOfGrid;
            numOfRealTiles = castleGraphScript.numOfRealTiles;

            // Runs to completion inside this frame's Update, so AlgoFinished turns true only after
            // every unblocked tile has been settled.
            epicAlgoDoNow();

            AlgoFinished = true;
            
        }
    }

    

    private void epicAlgoDoNow()
    {

        //Sets target to 0
        MyTile targetTile = grid[iFinale, jFinale];
        targetTile.distToTarget = 0;
        

        while (true)
        {
            // min starts at int.MaxValue, so any unchecked, unblocked tile qualifies. The loop
            // therefore runs once per unblocked tile, with a full size-by-size scan each time, and
            // stops when none is left.
            int min = int.MaxValue;
            MyTile closestTile = null;
            bool found = false;
            for (int i = 0; i < sizeOfGrid; i++)
            {
                for (int j = 0; j < sizeOfGrid; j++)
                {
                    // Using <= means ties go to the last matching tile in scan order, and any tile
                    // holding the minimum distance gives the same final result.
                    if (!grid[i, j].blocked && grid[i, j].distToTarget <= min && !grid[i, j].checkedInAlgo)
                    {
                        closestTile = grid[i, j];
                        found = true;
                        min = grid[i, j].distToTarget;
                        
                    }
                }
            }
            //Reached all tiles
            if (!found)
            {
                break;
            }


            // Marking the tile before updating its neighbours keeps it out of later scans. Its
            // distance is already final because every step costs 1.
            closestTile.checkedInAlgo = true;
            numOfRealTiles--;
            


            if (closestTile.right != null)
            {
                MyTile right = closestTile.right;
                // For example, a tile settled at 2 offers 3 to its right neighbour, which takes
                // the value only if its current distance is larger.
                int neighbourDist = closestTile.distToTarget + 1;
                if (neighbourDist < right.distToTarget)
                {
                    right.distToTarget = neighbourDist;
                }
            }
            if (closestTile.down != null)
            {
                MyTile down = closestTile.down;
                int neighbourDist = closestTile.distToTarget + 1;
                if (neighbourDist < down.distToTarget)
                {
                    down.distToTarget = neighbourDist;
                }
            }
            if (closestTile.up != null)
            {
                MyTile up = closestTile.up;
                int neighbourDist = closestTile.distToTarget + 1;
                if (neighbourDist < up.distToTarget)
                {
                    up.distToTarget = neighbourDist;
                }
            }
            if (closestTile.left != null)
            {
                MyTile left = closestTile.left;
                int neighbourDist = closestTile.distToTarget + 1;
                if (neighbourDist < left.distToTarget)
                {
                    left.distToTarget = neighbourDist;
                }
            }
        }

    }//end epicAlgo

}//end class
