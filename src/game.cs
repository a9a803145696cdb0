/*
 * Holds the shared hit count and the per-hole score arrays, outlives scene loads, and saves the
 * current hole's results while the ball is in.
 */
using UnityEngine;

public class game : MonoBehaviour {

	public static int noOfHits;
	public static int lastScore;
	public static bool isInHole = false;
	public int  noOfHoles;
	public int[] holes;
	public int[] holesHits;
	public int[] holesTotal;
	public int curentHole;	
	public int holeTotalScore;
	public int totalGameScore;
	
	
	
	public void Awake () {
		DontDestroyOnLoad (this); 
		curentHole = 1;
	}
	
	public void Update () {
		// holes needs an entry at index curentHole, which starts at 1; for example, 5 hits against
		// a holes value of 4 gives 1.
		holeTotalScore = noOfHits - holes[curentHole]; 
		
		if(isInHole)
		{
			holesTotal[curentHole] = holeTotalScore;
			holesHits[curentHole] = noOfHits;
		}
	}
}
