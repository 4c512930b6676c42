/*
 * Recycles three terrain blocks so that one always sits two steps ahead of the projectile. The
 * projectile's x is turned into a step index n, and when no block holds index n+2, the block
 * farthest from n+2 is moved there.
 */
using UnityEngine;

public class TerrainManager : MonoBehaviour {
	[Header ("Game Manager Script référence")]
	public GameManagerScript GMS;
	[Header ("Parameters")]
	public float xPositionOffset = -10;
	public float plateauXStep = 5;
	[Header("Liste des blocks")]
	public Block block1;
	public Block block2;
	public Block block3;

	[System.Serializable]
	public class Block {
		public BlockPlateauTerrainBehavior block;
		public int index;
		public int indexMin;
	}

	// Update is called once per frame
	void Update () {
		float pos = GMS.projectile.transform.position.x - xPositionOffset;
		// With offset -10 and step 5, an x of 3 gives pos 13 and n = 2, so a block is wanted at
		// index 4 and MoveTo receives 20.
		int n = Mathf.FloorToInt (pos / plateauXStep);

		if (n == -1 && !ABlockIsOnTheRightIndex(n+2))
			EndOfShoot ();

		if (!ABlockIsOnTheRightIndex (n + 2)) {
			ActualizeBlock (GetTheFarestBlock(n+2),n+2);
		}
	}

	bool ABlockIsOnTheRightIndex (int n)
	{
		if (block1.index == n || block2.index == n || block3.index == n)
			return true;
		
		return false;
	}

	Block GetTheFarestBlock(int n)
	{
		int d1 = Mathf.Abs (block1.index - n);
		int d2 = Mathf.Abs (block2.index - n);
		int d3 = Mathf.Abs (block3.index - n);

		// With indices 1, 2 and 3 and target 4, the distances are 3, 2 and 1, so block1 leapfrogs
		// ahead. When no branch matches, block1 is returned.
		if (d1 > d2 && d1 > d3)
			return block1;
		else if (d2 > d1 && d2 > d3) {
			return block2;
		}
		  else if (d3 > d1 && d3 > d1) {
			return block3;
		}

		return block1;
	}

	void ActualizeBlock (Block b, int n)
	{
		b.index = n;
		b.block.MoveTo(n * plateauXStep);
	}

	public void EndOfShoot()
	{
		ActualizeBlock (block1, block1.indexMin);
		ActualizeBlock (block2, block2.indexMin);
		ActualizeBlock (block3, block3.indexMin);
	}
}
