/*
 * Shuffles the array in place, Fisher–Yates style, and returns that same array.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class MyFunction
{
	/// <summary>
	///	 配列の数値シャッフル
	/// </summary>
	public static int[] ShuffleIntAry(int[] ary)
	{
		for (int i = ary.Length - 1; i > 0; i--)
		{
			int a = Random.Range(0, i + 1);
			int m = ary[i];
			ary[i] = ary[a];
			ary[a] = m;
		}
		return ary;
	}
}
