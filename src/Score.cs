/*
 * Keeps the running score in a static field that any script can raise or lower through named award
 * methods. Start resets it to 0 when the component starts.
 */
using UnityEngine;

public class Score : MonoBehaviour {


	public static int score = 0;

	void Start()
	{
		score = 0;
	}

	public static void NearScoring()
	{
		score +=1;
	}
	public static void NearMedScoring()
	{
		score += 2;
	}

	public static void SuperTiming()
	{
		score += 25;
	}

	public static void NiceScoring()
	{
		score += 10;
	}

	public static void PerfectScoring()
	{
		score += 30;
	}

	public static void ImpressiveScoring()
	{
		score += 20;
	}

	public static void MysteryScoring()
	{
		score += 100;
	}

	/// <summary>
	/// Each Double method awards exactly twice its base: 1→2, 2→4, 10→20, 20→40, 30→60, 25→50.
	/// </summary>
	public static void DoubleNearScoring()
	{
		score += 2;
	}

	public static void DoubleNearMedScoring()
	{
		score += 4;
	}

	public static void DoubleNiceScoring()
	{
		score += 20;
	}

	public static void DoubleImpressiveScoring()
	{
		score += 40;
	}

	public static void DoublePerfectScoring()
	{
		score += 60;
	}
	public static void DoubleSuperTiming()
	{
		score += 50;
	}

	public static void DeductScore()
	{
		// There is no floor, so a score of 10 becomes -15.
		score -= 25;
	}

}
