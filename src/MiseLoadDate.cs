/*
 * Holds static positions and lookup tables, with no instance state. The static constructor sets
 * thirty Vector2 fields, za1 to za20 and za50 to za59. MapRoot1 to MapRoot7 and PlayRoot1 to
 * PlayRoot5 are separate tables that map nam to a sequence of ints from 1 to 20. In each MapRoot
 * and PlayRoot table, most sequences end with the same pair of values.
 */
using System;
using Array = UnityScript.Lang.Array;

[Serializable]
public class MiseLoadDate
{
	[NonSerialized]
	public static UnityEngine.Vector2 za1;
	[NonSerialized]
	public static UnityEngine.Vector2 za2;
	[NonSerialized]
	public static UnityEngine.Vector2 za3;
	[NonSerialized]
	public static UnityEngine.Vector2 za4;
	[NonSerialized]
	public static UnityEngine.Vector2 za5;
	[NonSerialized]
	public static UnityEngine.Vector2 za6;
	[NonSerialized]
	public static UnityEngine.Vector2 za7;
	[NonSerialized]
	public static UnityEngine.Vector2 za8;
	[NonSerialized]
	public static UnityEngine.Vector2 za9;
	[NonSerialized]
	public static UnityEngine.Vector2 za10;
	[NonSerialized]
	public static UnityEngine.Vector2 za11;
	[NonSerialized]
	public static UnityEngine.Vector2 za12;
	[NonSerialized]
	public static UnityEngine.Vector2 za13;
	[NonSerialized]
	public static UnityEngine.Vector2 za14;
	[NonSerialized]
	public static UnityEngine.Vector2 za15;
	[NonSerialized]
	public static UnityEngine.Vector2 za16;
	[NonSerialized]
	public static UnityEngine.Vector2 za17;
	[NonSerialized]
	public static UnityEngine.Vector2 za18;
	[NonSerialized]
	public static UnityEngine.Vector2 za19;
	[NonSerialized]
	public static UnityEngine.Vector2 za20;
	/// <summary>
	/// A second group of positions. No table in this class returns a value above 20.
	/// </summary>
	[NonSerialized]
	public static UnityEngine.Vector2 za50;
	[NonSerialized]
	public static UnityEngine.Vector2 za51;
	[NonSerialized]
	public static UnityEngine.Vector2 za52;
	[NonSerialized]
	public static UnityEngine.Vector2 za53;
	[NonSerialized]
	public static UnityEngine.Vector2 za54;
	[NonSerialized]
	public static UnityEngine.Vector2 za55;
	[NonSerialized]
	public static UnityEngine.Vector2 za56;
	[NonSerialized]
	public static UnityEngine.Vector2 za57;
	[NonSerialized]
	public static UnityEngine.Vector2 za58;
	[NonSerialized]
	public static UnityEngine.Vector2 za59;

	public MiseLoadDate()
	{
	}

	/// <summary>
	/// Runs once before any static member is first used, so readers always see these positions.
	/// </summary>
	static MiseLoadDate()
	{
		MiseLoadDate.za1 = new UnityEngine.Vector2(-0.99f, 2.25f);
		MiseLoadDate.za2 = new UnityEngine.Vector2(0f, 2.25f);
		MiseLoadDate.za3 = new UnityEngine.Vector2(1.11f, 2.25f);
		MiseLoadDate.za4 = new UnityEngine.Vector2(0f, 1.46f);
		MiseLoadDate.za5 = new UnityEngine.Vector2(-0.99f, -0.48f);
		MiseLoadDate.za6 = new UnityEngine.Vector2(1.11f, -0.48f);
		MiseLoadDate.za7 = new UnityEngine.Vector2(-0.98f, -3.77f);
		MiseLoadDate.za8 = new UnityEngine.Vector2(1.11f, -3.77f);
		MiseLoadDate.za9 = new UnityEngine.Vector2(2.26f, -0.48f);
		MiseLoadDate.za10 = new UnityEngine.Vector2(2.26f, -0.35f);
		MiseLoadDate.za11 = new UnityEngine.Vector2(-2.25f, -0.48f);
		MiseLoadDate.za12 = new UnityEngine.Vector2(-2.25f, -0.28f);
		MiseLoadDate.za13 = new UnityEngine.Vector2(-2.25f, -3.77f);
		MiseLoadDate.za14 = new UnityEngine.Vector2(-2.25f, -3.48f);
		MiseLoadDate.za15 = new UnityEngine.Vector2(2.24f, -3.77f);
		MiseLoadDate.za16 = new UnityEngine.Vector2(2.24f, -3.49f);
		MiseLoadDate.za17 = new UnityEngine.Vector2(0f, -3.77f);
		MiseLoadDate.za18 = new UnityEngine.Vector2(0f, -5.7f);
		MiseLoadDate.za19 = new UnityEngine.Vector2(0f, -3.03f);
		MiseLoadDate.za20 = new UnityEngine.Vector2(0f, -4.56f);
		MiseLoadDate.za50 = new UnityEngine.Vector2(-2.24f, 1.58f);
		MiseLoadDate.za51 = new UnityEngine.Vector2(-2.24f, 0.66f);
		MiseLoadDate.za52 = new UnityEngine.Vector2(2.25f, 1.52f);
		MiseLoadDate.za53 = new UnityEngine.Vector2(2.25f, 0.58f);
		MiseLoadDate.za54 = new UnityEngine.Vector2(-2.22f, -1.41f);
		MiseLoadDate.za55 = new UnityEngine.Vector2(-2.22f, -2.43f);
		MiseLoadDate.za56 = new UnityEngine.Vector2(0.08f, -1.09f);
		MiseLoadDate.za57 = new UnityEngine.Vector2(0.08f, -1.92f);
		MiseLoadDate.za58 = new UnityEngine.Vector2(2.23f, -1.74f);
		MiseLoadDate.za59 = new UnityEngine.Vector2(2.23f, -2.83f);
	}

	/// <summary>
	/// For nam 0 and 2 to 5 the sequence ends 11, 12. nam 1 gives an empty Array, and any other nam
	/// gives null. In every MapRoot, a nam from 1 to 5 starts with the reversed end pair of MapRoot
	/// of that number. For example, nam 3 starts 19, 17, which reverses MapRoot3's ending of 17,
	/// 19.
	/// </summary>
	public static Array MapRoot1(int nam)
	{
		// han has the UnityScript Array type from the alias, and each int[] literal is converted
		// to it when assigned.
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				// Example: nam 0 gives 1, 5, 11, 12. nam 0 sequences in the other MapRoot tables
				// start with 1 or 3.
				han = new int[]
				{
					1,
					5,
					11,
					12
				};
				break;
			case 1:
				// Empty rather than null: the nam equal to the table's own number yields a
				// zero-length Array.
				han = new Array(new object[0]);
				break;
			case 2:
				han = new int[]
				{
					10,
					9,
					6,
					5,
					11,
					12
				};
				break;
			case 3:
				han = new int[]
				{
					19,
					17,
					7,
					5,
					11,
					12
				};
				break;
			case 4:
				han = new int[]
				{
					14,
					13,
					7,
					5,
					11,
					12
				};
				break;
			case 5:
				han = new int[]
				{
					16,
					15,
					8,
					7,
					5,
					11,
					12
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Same shape as MapRoot1: sequences end 9, 10, nam 2 is empty, and nam outside 0 to 5 gives
	/// null.
	/// </summary>
	public static Array MapRoot2(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					3,
					6,
					9,
					10
				};
				break;
			case 1:
				han = new int[]
				{
					12,
					11,
					5,
					6,
					9,
					10
				};
				break;
			case 2:
				han = new Array(new object[0]);
				break;
			case 3:
				han = new int[]
				{
					19,
					17,
					8,
					6,
					9,
					10
				};
				break;
			case 4:
				han = new int[]
				{
					14,
					13,
					7,
					8,
					6,
					9,
					10
				};
				break;
			case 5:
				han = new int[]
				{
					16,
					15,
					8,
					6,
					9,
					10
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Sequences end 17, 19, nam 3 is empty, and nam outside 0 to 5 gives null.
	/// </summary>
	public static Array MapRoot3(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					1,
					7,
					17,
					19
				};
				break;
			case 1:
				han = new int[]
				{
					12,
					11,
					5,
					7,
					17,
					19
				};
				break;
			case 2:
				han = new int[]
				{
					10,
					9,
					6,
					8,
					17,
					19
				};
				break;
			case 3:
				han = new Array(new object[0]);
				break;
			case 4:
				han = new int[]
				{
					14,
					13,
					17,
					19
				};
				break;
			case 5:
				han = new int[]
				{
					16,
					15,
					17,
					19
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Sequences end 13, 14, nam 4 is empty, and nam outside 0 to 5 gives null.
	/// </summary>
	public static Array MapRoot4(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					1,
					7,
					13,
					14
				};
				break;
			case 1:
				han = new int[]
				{
					12,
					11,
					5,
					7,
					13,
					14
				};
				break;
			case 2:
				han = new int[]
				{
					10,
					9,
					6,
					5,
					7,
					13,
					14
				};
				break;
			case 3:
				han = new int[]
				{
					19,
					17,
					13,
					14
				};
				break;
			case 4:
				han = new Array(new object[0]);
				break;
			case 5:
				han = new int[]
				{
					16,
					15,
					8,
					13,
					14
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Sequences end 15, 16, nam 5 is empty, and nam outside 0 to 5 gives null.
	/// </summary>
	public static Array MapRoot5(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					3,
					8,
					15,
					16
				};
				break;
			case 1:
				han = new int[]
				{
					12,
					11,
					5,
					6,
					8,
					15,
					16
				};
				break;
			case 2:
				han = new int[]
				{
					10,
					9,
					6,
					8,
					15,
					16
				};
				break;
			case 3:
				han = new int[]
				{
					19,
					17,
					15,
					16
				};
				break;
			case 4:
				han = new int[]
				{
					14,
					13,
					15,
					16
				};
				break;
			case 5:
				han = new Array(new object[0]);
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// No case is empty; every nam from 0 to 5 ends 17, 20. nam 3 gives just 19, 17, 20, where the
	/// start pair and the end pair share 17.
	/// </summary>
	public static Array MapRoot6(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					3,
					8,
					17,
					20
				};
				break;
			case 1:
				han = new int[]
				{
					12,
					11,
					5,
					7,
					17,
					20
				};
				break;
			case 2:
				han = new int[]
				{
					10,
					9,
					6,
					8,
					17,
					20
				};
				break;
			case 3:
				han = new int[]
				{
					19,
					17,
					20
				};
				break;
			case 4:
				han = new int[]
				{
					14,
					13,
					17,
					20
				};
				break;
			case 5:
				han = new int[]
				{
					16,
					15,
					17,
					20
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Ignores nam and returns a new one-element sequence holding 18, so no nam gives null here.
	/// </summary>
	public static Array MapRoot7(int nam)
	{
		Array han;
		han = new int[]
		{
			18
		};
		return han;
	}

	/// <summary>
	/// Accepts nam 0 to 10, and 6 to 10 give the same sequences as 1 to 5; any other nam gives
	/// null. Every sequence ends 11, 12, the same end pair as MapRoot1, and nam 1 gives only that
	/// pair.
	/// </summary>
	public static Array PlayRoot1(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				// In every PlayRoot, nam 1 to 5 start with 11, 9, 17, 13 and 15 in turn. The one
				// exception is PlayRoot5 with nam 5, which starts with 16.
				han = new int[]
				{
					7,
					5,
					11,
					12
				};
				break;
			case 1:
			case 6:
				han = new int[]
				{
					11,
					12
				};
				break;
			case 2:
			case 7:
				han = new int[]
				{
					9,
					11,
					12
				};
				break;
			case 3:
			case 8:
				han = new int[]
				{
					17,
					7,
					5,
					11,
					12
				};
				break;
			case 4:
			case 9:
				han = new int[]
				{
					13,
					7,
					5,
					11,
					12
				};
				break;
			case 5:
			case 10:
				han = new int[]
				{
					15,
					7,
					5,
					11,
					12
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Same nam rules as PlayRoot1. Sequences end 9, 10, except nam 2 and 7, which give only 9.
	/// </summary>
	public static Array PlayRoot2(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					8,
					6,
					9,
					10
				};
				break;
			case 1:
			case 6:
				han = new int[]
				{
					11,
					9,
					10
				};
				break;
			case 2:
			case 7:
				han = new int[]
				{
					9
				};
				break;
			case 3:
			case 8:
				han = new int[]
				{
					17,
					8,
					6,
					9,
					10
				};
				break;
			case 4:
			case 9:
				han = new int[]
				{
					13,
					7,
					5,
					6,
					9,
					10
				};
				break;
			case 5:
			case 10:
				han = new int[]
				{
					15,
					8,
					6,
					9,
					10
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Sequences end 17, 19. The exceptions are nam 0, which gives only 19, and nam 3 and 8, which
	/// give only 17.
	/// </summary>
	public static Array PlayRoot3(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					19
				};
				break;
			case 1:
			case 6:
				han = new int[]
				{
					11,
					5,
					7,
					17,
					19
				};
				break;
			case 2:
			case 7:
				han = new int[]
				{
					9,
					6,
					8,
					17,
					19
				};
				break;
			case 3:
			case 8:
				han = new int[]
				{
					17
				};
				break;
			case 4:
			case 9:
				han = new int[]
				{
					13,
					17,
					19
				};
				break;
			case 5:
			case 10:
				han = new int[]
				{
					15,
					17,
					19
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Sequences end 13, 14, except nam 4 and 9, which give only 13.
	/// </summary>
	public static Array PlayRoot4(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					13,
					14
				};
				break;
			case 1:
			case 6:
				han = new int[]
				{
					11,
					5,
					7,
					13,
					14
				};
				break;
			case 2:
			case 7:
				han = new int[]
				{
					9,
					6,
					8,
					13,
					14
				};
				break;
			case 3:
			case 8:
				han = new int[]
				{
					17,
					13,
					14
				};
				break;
			case 4:
			case 9:
				han = new int[]
				{
					13
				};
				break;
			case 5:
			case 10:
				han = new int[]
				{
					15,
					13,
					14
				};
				break;
			default:
				break;
		}
		return han;
	}

	/// <summary>
	/// Sequences end 15, 16, except nam 5 and 10, which give 16, 15 in that order.
	/// </summary>
	public static Array PlayRoot5(int nam)
	{
		Array han;
		han = null;
		switch (nam)
		{
			case 0:
				han = new int[]
				{
					15,
					16
				};
				break;
			case 1:
			case 6:
				han = new int[]
				{
					11,
					6,
					8,
					15,
					16
				};
				break;
			case 2:
			case 7:
				han = new int[]
				{
					9,
					6,
					8,
					15,
					16
				};
				break;
			case 3:
			case 8:
				han = new int[]
				{
					17,
					15,
					16
				};
				break;
			case 4:
			case 9:
				han = new int[]
				{
					13,
					15,
					16
				};
				break;
			case 5:
			case 10:
				han = new int[]
				{
					16,
					15
				};
				break;
			default:
				break;
		}
		return han;
	}
}
