using UnityEngine;

/// <summary>
/// The game's saved data, all static but ScreenCng. Awake reads it from PlayerPrefs once a run.
/// </summary>
[System.SerializableAttribute()]
public class DateManger : MonoBehaviour
{
	public static bool LoadCheck;
	public static int DayCnt = 1;
	public static int Level = 1;
	public static int Money;
	public static int TimeiPoint;
	/// <summary>
	/// The top level.
	/// </summary>
	public static int TimeidoMax = 20;
	/// <summary>
	/// Points needed to leave each level, indexed by level.
	/// </summary>
	public static int[] TimeiHitu = new int[TimeidoMax + 1];
	/// <summary>
	/// The village's name at each level.
	/// </summary>
	public static string[] TimeidoName = new string[TimeidoMax + 1];
	/// <summary>
	/// Seat ranks of each shop, 0 meaning no seat. Mise6 sets the customers' patience.
	/// </summary>
	public static int[] Mise1 = new int[] { 1, 1, 0, 0 };
	public static int[] Mise2 = new int[4];
	public static int[] Mise3 = new int[4];
	public static int[] Mise4 = new int[4];
	public static int[] Mise5 = new int[4];
	public static int[] Mise6 = new int[4];

	static DateManger()
	{
		for (int i = 0; i <= TimeidoMax; i++)
		{
			TimeiHitu[i] = 5 * i;
			TimeidoName[i] = "Mura" + i;
		}
	}

	public virtual void  Awake()
	{
		if (!LoadCheck)
		{
			dateLoad();
			LoadCheck = true;
		}
	}

	private static void  dateLoad()
	{
		DayCnt = loadInt("DayCnt", 1);
		Level = loadInt("Level", 1);
		Money = loadInt("Money", 0);
		TimeiPoint = loadInt("TimeiPoint", 0);
		Mise1 = loadAry("Mise1", new int[] { 1, 1, 0, 0 });
		Mise2 = loadAry("Mise2", new int[4]);
		Mise3 = loadAry("Mise3", new int[4]);
		Mise4 = loadAry("Mise4", new int[4]);
		Mise5 = loadAry("Mise5", new int[4]);
		Mise6 = loadAry("Mise6", new int[4]);
	}

	private static int  loadInt(string key, int syoki)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : syoki;
	}

	private static int[]  loadAry(string key, int[] syoki)
	{
		for (int i = 0; i < syoki.Length; i++)
		{
			syoki[i] = loadInt(key + "_" + i, syoki[i]);
		}
		return syoki;
	}

	private static void  saveAry(string key, int[] ary)
	{
		for (int i = 0; i < ary.Length; i++)
		{
			PlayerPrefs.SetInt(key + "_" + i, ary[i]);
		}
	}

	public static void  Data_save()
	{
		PlayerPrefs.SetInt("DayCnt", DayCnt);
		PlayerPrefs.SetInt("Level", Level);
		PlayerPrefs.SetInt("Money", Money);
		PlayerPrefs.SetInt("TimeiPoint", TimeiPoint);
		saveAry("Mise1", Mise1);
		saveAry("Mise2", Mise2);
		saveAry("Mise3", Mise3);
		saveAry("Mise4", Mise4);
		saveAry("Mise5", Mise5);
		saveAry("Mise6", Mise6);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves after the results.
	/// </summary>
	public static void  DateSaveRiza()
	{
		Data_save();
	}

	/// <summary>
	/// 0 the day's stage, 1 the title.
	/// </summary>
	public virtual void  ScreenCng(int n)
	{
		switch (n)
		{
			case 0:
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("NguiTest", 1f);
				break;
			case 1:
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title", 1f);
				break;
			default:
				break;
		}
	}
}
