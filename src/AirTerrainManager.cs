/*
 * Keeps a 3x3 set of reusable terrain tiles around the projectile by moving whole columns and rows
 * ahead of it. Each frame it turns the projectile's position into grid cell indices. If no column
 * covers the cell two steps ahead in X, the column farthest from that cell is moved there. Rows
 * are handled the same way, one cell above or below depending on the vertical direction. The
 * stored indexX and indexY values are the only record of where tiles sit, so every lookup and move
 * reads and writes them. EndOfShoot sends each tile back to its own minimum cell.
 */
using UnityEngine;

public class AirTerrainManager : MonoBehaviour
{
    [System.Serializable]
    public class Block{
        public BlockPlateauTerrainBehavior block;
        public int indexX;
        public int indexMinX;

        public int indexY;
        public int indexMinY;
    }
    
    [Header("Game Manager Script référence")]
    public GameManagerScript GMS;

    [Header("Parameters")]
    public float xPositionOffset;
    public float plateauXStep;
    public float yPositionOffset;
    public float plateauYStep;
    [Header("Liste des blocks")]
    public Block block1;
    public Block block2;
    public Block block3;
    public Block block4;
    public Block block5;
    public Block block6;
    public Block block7;
    public Block block8;
    public Block block9;

    void Update()
    {
        // Example: x 23 with offset 3 and step 10 gives 20 / 10, so newX is 2 and column 4 must be
        // covered. y -1 with offset 0 and step 10 floors -0.1 to newY -1.
        float x =  GMS.projectile.transform.position.x - xPositionOffset;
        float y =  GMS.projectile.transform.position.y - yPositionOffset;
        int newX = Mathf.FloorToInt(x / plateauXStep);
        int newY = Mathf.FloorToInt(y / plateauYStep);

        // When the projectile is back in cell -1 and column 1 is uncovered, every tile resets
        // first. The check below then runs against the reset indices.
        if(newX == -1 && !ABlockIsOnTheRightIndexX(newX + 2)){
            EndOfShoot();
        }

        // At most one column moves per frame, so the columns leapfrog ahead as the projectile
        // advances.
        if(!ABlockIsOnTheRightIndexX(newX + 2)){
            ActualizeBlockX(GetTheFarestBlockX(newX + 2), newX + 2);
        }

        // Rows look one cell ahead in the direction of travel. A vertical direction of zero or
        // less counts as downward.
        if(GMS.projectile.Direction.y > 0){
            if(!ABlockIsOnTheRightIndexY(newY + 1)){
                ActualizeBlockY(GetTheFarestBlockY(newY + 1), newY + 1);
            }
        }else if(!ABlockIsOnTheRightIndexY(newY - 1)){
            ActualizeBlockY(GetTheFarestBlockY(newY - 1), newY - 1);
        }
        
    }

    private bool ABlockIsOnTheRightIndexX(int n){

        // Tiles in a column share indexX, so a match on any one tile is enough.
        if(block1.indexX == n || block2.indexX == n || block3.indexX == n || block4.indexX == n || block5.indexX == n ||block6.indexX == n ||block7.indexX == n ||block8.indexX == n ||block9.indexX == n){
            return true;
        }

        return false;

    }

    private bool ABlockIsOnTheRightIndexY(int n){

        if(block1.indexY == n || block2.indexY == n || block3.indexY == n || block4.indexY == n || block5.indexY == n ||block6.indexY == n ||block7.indexY == n ||block8.indexY == n ||block9.indexY == n){
            return true;
        }

        return false;

    }

    /// <summary>
    /// Blocks 1, 4 and 7 stand for the columns 1-3, 4-6 and 7-9. Example: target 5 with indices 2,
    /// 3, 4 gives distances 3, 2, 1, so column 1 is returned. Cases with no strict winner in the
    /// first two tests fall through to the later tests and end at 1.
    /// </summary>
    private int GetTheFarestBlockX(int nX){
        int a = Mathf.Abs(block1.indexX - nX);
        int b = Mathf.Abs(block4.indexX - nX);
        int c = Mathf.Abs(block7.indexX - nX);

        if(a > b && a > c){
            return 1;
        }
        
        if(b > a && b > c){
            return 2;
        }

        if(c > a && c > a){
            return 3;
        }

        return 1;
        
    }

    /// <summary>
    /// Blocks 1, 2 and 3 stand for the rows (1,4,7), (2,5,8) and (3,6,9), the same groups that
    /// ActualizeBlockY moves.
    /// </summary>
    private int GetTheFarestBlockY(int nY){
        int a = Mathf.Abs(block1.indexY - nY);
        int b = Mathf.Abs(block2.indexY - nY);
        int c = Mathf.Abs(block3.indexY - nY);

        if(a > b && a > c){
            return 1;
        }
        
        if(b > a && b > c){
            return 2;
        }

        if(c > a && c > a){
            return 3;
        }

        return 1;
        
    }

    /// <summary>
    /// Stores the new index and moves the chosen column's three tiles to world X nX * plateauXStep,
    /// without adding xPositionOffset. An index outside 1-3 changes nothing.
    /// </summary>
    private void ActualizeBlockX(int index, int nX){
        if(index == 1){
            block1.indexX = nX;
            block2.indexX = nX;
            block3.indexX = nX;
            block1.block.MoveTo(nX * plateauXStep);
            block2.block.MoveTo(nX * plateauXStep);
            block3.block.MoveTo(nX * plateauXStep);
        }
        if(index == 2){
            block4.indexX = nX;
            block5.indexX = nX;
            block6.indexX = nX;
            block4.block.MoveTo(nX * plateauXStep);
            block5.block.MoveTo(nX * plateauXStep);
            block6.block.MoveTo(nX * plateauXStep);
        }
        if(index == 3){
            block7.indexX = nX;
            block8.indexX = nX;
            block9.indexX = nX;
            block7.block.MoveTo(nX * plateauXStep);
            block8.block.MoveTo(nX * plateauXStep);
            block9.block.MoveTo(nX * plateauXStep);
        }

    }

    /// <summary>
    /// Same as ActualizeBlockX, on the Y axis with row groups. Each MoveToY also rerolls the tile's
    /// contents.
    /// </summary>
    private void ActualizeBlockY(int index, int nY){
        if(index == 1){
            block1.indexY = nY;
            block4.indexY = nY;
            block7.indexY = nY;
            block1.block.MoveToY(nY * plateauYStep);
            block4.block.MoveToY(nY * plateauYStep);
            block7.block.MoveToY(nY * plateauYStep);
        }
        if(index == 2){
            block2.indexY = nY;
            block5.indexY = nY;
            block8.indexY = nY;
            block2.block.MoveToY(nY * plateauYStep);
            block5.block.MoveToY(nY * plateauYStep);
            block8.block.MoveToY(nY * plateauYStep);
        }
        if(index == 3){
            block3.indexY = nY;
            block6.indexY = nY;
            block9.indexY = nY;
            block3.block.MoveToY(nY * plateauYStep);
            block6.block.MoveToY(nY * plateauYStep);
            block9.block.MoveToY(nY * plateauYStep);
        }

    }

    private void ActualizeBlock(Block b , int nX, int nY){
        b.indexX = nX;
        b.indexY = nY;
        b.block.MoveTo(nX * plateauXStep, nY * plateauYStep);
    }

    /// <summary>
    /// Puts every tile back at its minimum cell. Each move also rerolls that tile's ground variant
    /// and spawn.
    /// </summary>
    public void EndOfShoot(){
        ActualizeBlock(block1, block1.indexMinX, block1.indexMinY);
        ActualizeBlock(block2, block2.indexMinX, block2.indexMinY);
        ActualizeBlock(block3, block3.indexMinX, block3.indexMinY);
        ActualizeBlock(block4, block4.indexMinX, block4.indexMinY);
        ActualizeBlock(block5, block5.indexMinX, block5.indexMinY);
        ActualizeBlock(block6, block6.indexMinX, block6.indexMinY);
        ActualizeBlock(block7, block7.indexMinX, block7.indexMinY);
        ActualizeBlock(block8, block8.indexMinX, block8.indexMinY);
        ActualizeBlock(block9, block9.indexMinX, block9.indexMinY);
    }
}
