/*
 * Draws uniform integers and tests them against a threshold.
 */
using UnityEngine;

public class RandomUtil
{
	public RandomUtil ()
	{
	}

	public static int GetRandom()
	{
		// Integer Random.Range excludes its maximum, so results run from 0 to 10000 inclusive.
		return Random.Range (0, 10000 + 1);
	}

	public static bool GetRandomByPercent(int per)
	{
		return GetRandom() <= per;
	}
}
