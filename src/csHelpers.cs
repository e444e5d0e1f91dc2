/*
 * Provides static helpers for a square board that wraps at its edges, with
 * csBlockManager.levelSize as the side length and csBlockManager.slots as the grid. Row and column
 * indices are wrapped into range before the grid is indexed, and routes between cells take the
 * shorter way around the edge. Directions are coded 1 to 4 as up, right, down and left, and the
 * conversion, opposite and rotation helpers all use that code. The file also has list shuffling
 * and random picks, neighbour gathering, rotation of GameObjects and a frame-based image fade
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class csHelpers : MonoBehaviour
{
	// Colors
	public static Color col_BlackTrans = new Color (0, 0, 0, 0);
	public static Color col_WhiteTrans = new Color (1, 1, 1, 0);

	// Constrain
	public static int constrain (int i, int iMin, int iMax)
	{
		return Mathf.Min (iMax, Mathf.Max (iMin, i));
	}
	/// <summary>
	/// Wraps by a single span only. With a range of 0 to 9, -1 gives 9+1-1=9 and 10 gives 0-1+1=0.
	/// A value more than one span outside, such as -12, still comes back out of range.
	/// </summary>
	public static int constrainWrap (int i, int iMin, int iMax)
	{
		if (i < iMin) {
			return iMax + 1 - (iMin - i);
		} else if (i > iMax) {
			return iMin - 1 + (i - iMax);
		}
		return i;
	}
	public static int constrainWrapBc (int i)
	{
		return constrainWrap (i, 0, csBlockManager.levelSize - 1);
	}

	// Distances
	public static Vector2 relativeDistance (int r1, int c1, int r2, int c2)
	{
		Vector2 routeTo = new Vector2 ();

		routeTo.x = constrainWrapBc (r1) - constrainWrapBc (r2);
		routeTo.y = constrainWrapBc (c1) - constrainWrapBc (c2);

		return routeTo;

	}
	public static Vector2 getShortestDistanceCoords (int r1, int c1, int r2, int c2)
	{
		return new Vector2 (
			getShortestDistance (r1, r2),
			getShortestDistance (c1, c2)
		);
	}
	/// <summary>
	/// Gives the unsigned distance the shorter way around. With levelSize 10, 1 and 8 give min(7,
	/// 1+10-8)=3.
	/// </summary>
	public static int getShortestDistance (int n1, int n2)
	{
		int bigNum = Mathf.Max (n1, n2);
		int smallNum = Mathf.Min (n1, n2);

		return Mathf.Min (bigNum - smallNum, smallNum + csBlockManager.levelSize - bigNum);

	}
	/// <summary>
	/// Gives a signed route from b1 to b2 that is at most half the board on each axis. With
	/// levelSize 10, rows 1 and 8 give 7, which is above 5, so the result is -3 (three steps back
	/// across the edge).
	/// </summary>
	public static Vector2 getRouteBetween (csBlock b1, csBlock b2)
	{
		
		int r = b2.slot.r - b1.slot.r;
		int c = b2.slot.c - b1.slot.c;
		int h = csBlockManager.levelSize / 2;
		if (r > h) {
			r -= csBlockManager.levelSize;
		} else if (r < -1 * h) {
			r += csBlockManager.levelSize;
		}
		if (c > h) {
			c -= csBlockManager.levelSize;
		} else if (c < -1 * h) {
			c += csBlockManager.levelSize;
		}
		return new Vector2 (r, c);
	}
	/// <summary>
	/// Checks rows before columns, so a diagonal neighbour gets 3 or 1. The same cell falls through
	/// to 1.
	/// </summary>
	internal static int getDirBetween (csBlock thisBlock, csBlock blNeigh)
	{
		int c = blNeigh.slot.c - thisBlock.slot.c;
		int r = blNeigh.slot.r - thisBlock.slot.r;
		if (r > 0)
			return 3;
		else if (r < 0)
			return 1;
		else if (c > 0)
			return 2;
		else if (c < 0)
			return 4;
		return 1; //undecided
	}

	// CoParameters for Directions
	public static Vector2 GetVectorFromDirNumber (int i)
	{
		switch (i) {
		case 1: 
			return new Vector2 (0, -1);
		case 2: 
			return new Vector2 (1, 0);
		case 3: 
			return new Vector2 (0, 1);
		case 4: 
			return new Vector2 (-1, 0);
		}
		return Vector2.zero;
	}
	public static Vector2 GetVectorFromDirection (string dir)
	{
		switch (dir) {
		case "up": 
			return new Vector2 (0, -1);
		case "right": 
			return new Vector2 (1, 0);
		case "down": 
			return new Vector2 (0, 1);
		case "left": 
			return new Vector2 (-1, 0);
		}
		return Vector2.zero;
	}
	public static int GetDirNumFromDirection (string dir)
	{
		switch (dir) {
		case "up": 
			return 1;
		case "right": 
			return 2;
		case "down": 
			return 3;
		case "left": 
			return 4;
		}
		return 0;
	}
	/// <summary>
	/// Adds two and wraps past 4. For example, 3 gives 5-4=1.
	/// </summary>
	public static int GetOppositeDir (int dir)
	{
		dir += 2;
		if (dir > 4)
			dir -= 4;
		return dir;
	}

	// Randoms
	public static string GetRandFromAr (List<string> thisList)
	{
		int index = UnityEngine.Random.Range (0, thisList.Count);
		return thisList [index];
	}
	public static csBlock GetRandFromAr (List<csBlock> thisList)
	{
		int index = UnityEngine.Random.Range (0, thisList.Count);
		return thisList [index];
	}
	public static csBlockTypeData GetRandFromAr (List<csBlockTypeData> thisList)
	{
		if (!thisList.Any ()) {
			return null;
		}
		int index = UnityEngine.Random.Range (0, thisList.Count);
		return thisList [index];
	}
	public static List<int> GetRandDirs ()
	{
		List<int> dirs = new List<int> ();
		dirs.Add (1);
		dirs.Add (2);
		dirs.Add (3);
		dirs.Add (4);
		// Sorting by a fresh Guid for each element shuffles the four codes.
		dirs = dirs.OrderBy (x => Guid.NewGuid ()).ToList (); 
		return dirs;
	}
	/// <summary>
	/// Gives 0 to n-1 in random order, using a UnityEngine.Random value as each sort key.
	/// </summary>
	public static List<int> GetRandInts (int n)
	{
		List<int> retInt = new List<int> ();
		for (int i = 0; i < n; i++) {
			retInt.Add (i);
		}
		retInt = retInt.OrderBy (x => UnityEngine.Random.value).ToList ();
		return retInt;
	}
	public static List<csBlock> GetAllBlocksRandomly ()
	{
		List<csBlock> blocks = new List<csBlock> ();
		for (int r = 0; r < csBlockManager.levelSize; r++) {
			for (int c = 0; c < csBlockManager.levelSize; c++) {
				blocks.Add (csBlockManager.slots [r] [c].block);
			}
		}
		return blocks.OrderBy (x => x.GetRandIndex ()).ToList ();
	}
	// Spiral
	public static int GetSpiralDir (int r, int c)
	{
		if (r < -2 || r > 2 || c < -2 || c > 2) {
			Debug.LogError ("Need R & C between -2 and 2.");
			return 0;
		} 

		List<List<int>> list = new List<List<int>> ();
		list.Add (new List<int> { 4, 4, 4, 4, 1 });
		list.Add (new List<int> { 3, 4, 4, 1, 1 });
		list.Add (new List<int> { 3, 3, 0, 1, 1 });
		list.Add (new List<int> { 3, 3, 2, 2, 1 });
		list.Add (new List<int> { 3, 2, 2, 2, 2 });
		return list [r+2][c+2];
	} 
	/// <summary>
	/// Steps from (r, c) along (rDir, cDir), wrapping at the edges, for up to levelSize-1 cells. It
	/// returns the first block whose item has allowPass set. If no block has it, the last block
	/// checked is returned, not null.
	/// </summary>
	public static csBlock findNextEmptySpot_Wrap (int r, int c, int rDir, int cDir)
	{
		int checkR;
		int checkC;
		csBlock thisBlock = null;
		for (int radius = 1; radius < csBlockManager.levelSize; radius++) {
			checkR = constrainWrapBc (r + (rDir * radius));
			checkC = constrainWrapBc (c + (cDir * radius));
			thisBlock = csBlockManager.slots [checkR] [checkC].block;
			if (thisBlock.item.allowPass)
				break;
		}
		return thisBlock;
	}
	/// <summary>
	/// Gives columns in x and rows in y, the reverse of getRouteBetween, and does not wrap.
	/// </summary>
	public static Vector2 GetVecBetweenBlocks (csBlock b1, csBlock b2)
	{
		return new Vector2 (b2.slot.c - b1.slot.c, b2.slot.r - b1.slot.r);
	}


	public static void DestroyChildren (GameObject go)
	{
		foreach (Transform child in go.transform) {
			// Destroy is deferred to the end of the frame, so the children can be enumerated while
			// they are marked.
			Destroy (child.gameObject);
		}
	}
	// Rotations
	public static void RotateGoByDirNumber (GameObject go, int dir)
	{
		// Dir 1 gives a z angle of 180. This formula differs from the list version below, which
		// turns in the opposite sense.
		go.transform.rotation = Quaternion.Euler (180, 0, 90 + (dir * 90));
	}
	public static void RotateGosByDirNumber (List<GameObject> gos, int dir)
	{
		gos.ForEach (delegate(GameObject go) {
			go.transform.rotation = Quaternion.Euler (0, 0, -90 + ((-dir) * 90));
		});
	}
	// Lasers
	public static csBlock.LaserStatuses oppositeLaserDirection (csBlock.LaserStatuses s)
	{
		if (s == csBlock.LaserStatuses.Horiz)
			return csBlock.LaserStatuses.Vert;
		else if (s == csBlock.LaserStatuses.Vert)
			return csBlock.LaserStatuses.Horiz;
		else
			return s;
	}

	/// <summary>
	/// Gives one flag per neighbour slot 0 to 3, set when that neighbour's item is either mirror
	/// type.
	/// </summary>
	public static List<bool> GetNeighbouringMirrors (csBlock block)
	{
		List<bool> isMirror = new List<bool> ();
		for (int i = 0; i <= 3; i++) {
			csItem neighItem = block.slot.neighs [i].block.item;
			if (neighItem.blockTypeName == csStatics.blockTypeNames.Mirror || neighItem.blockTypeName == csStatics.blockTypeNames.Mirror_Flipped) {
				isMirror.Add (true);
			} else {
				isMirror.Add (false);
			}
		}
		return isMirror;
	}
	/// <summary>
	/// For each side neighbour i, it also takes that neighbour's neighbour at index i+1 (wrapping
	/// to 0). This gives the diagonal between two adjacent sides, so the list alternates side and
	/// diagonal cells.
	/// </summary>
	public static List<csBlock> Get8Neighs (csBlock block)
	{
		List<csBlock> retList = new List<csBlock> ();
		int j = 0; 
		for (int i = 0; i < 4; i++) {
			j = i + 1;
			if (j > 3) {
				j = 0;
			}
			retList.Add (block.slot.neighs [i].block);
			retList.Add (block.slot.neighs [i].neighs [j].block);

		}
		return retList;
	}
	/// <summary>
	/// Collects the 5x5 square around the block with wrapping, leaving out the centre, which gives
	/// 24 blocks.
	/// </summary>
	public static List<csBlock> Get24Neighs (csBlock block)
	{
		List<csBlock> retList = new List<csBlock> ();
		for (int r = -2; r <= 2; r++) {
			for (int c = -2; c <= 2; c++) {
				if (r != 0 || c != 0) {
					int newR = constrainWrapBc (block.slot.r + r);
					int newC = constrainWrapBc (block.slot.c + c);
					retList.Add (csBlockManager.slots [newR] [newC].block);
				}
			}
		}
		return retList;
	}

	// Rotations 1, 2, 3, 4
	public static int RotateDir_C (int d)
	{
		d += 1;
		if (d > 4)
			d = 1;
		return d;
	}
	public static int RotateDir_AC (int d)
	{
		d -= 1;
		if (d < 1)
			d = 4;
		return d;
	}
	// UI Canvas image
	public static IEnumerator CoFadeImage (UnityEngine.UI.Image image, Color colStart, Color colEnd, float duration = 100f)
	{
		image.gameObject.SetActive (true);
		float i = 0;

		while (i < duration) {
			image.color = Color.Lerp (colStart, colEnd, i / duration);
			yield return 0;
			i++;
		}
		if (colEnd.a == 0) {
			image.color = colStart;
			image.gameObject.SetActive (false);
		}
	}

}
