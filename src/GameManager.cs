/*
 * Runs the start of a day of play and its end through static state. Start resets Move, Money and
 * TimeiPoint and hides StageStopAll. It then writes the day label and the zeroed counters to their
 * Text objects. Two seconds later DayEnd sets Move and shows StageStopAll again. GameEnd clears
 * Move and places the Rizarudo prefab under Anchor, and BtnOk asks DateManger for screen 1 once.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class GameManager : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static bool Move;
	[NonSerialized]
	public static int Money;
	[NonSerialized]
	public static int TimeiPoint;
	private UnityEngine.GameObject _stageStopObj;
	private bool _btnOkChk;

	public GameManager()
	{
		this._btnOkChk = true;
	}

	public virtual void Awake()
	{
		// Cached here, before Start deactivates it, because GameObject.Find does not return
		// inactive objects.
		this._stageStopObj = UnityEngine.GameObject.Find("StageStopAll");
	}

	public virtual void Start()
	{
		SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("bgm4");
		GameManager.Move = false;
		GameManager.Money = 0;
		GameManager.TimeiPoint = 0;
		this._stageStopObj.SetActive(false);
		this.DaySet();
		// Play is held until DayEnd runs two seconds later, which removes the DayStart banner.
		this.Invoke("DayEnd", 2f);
		Text okaneTxt;
		okaneTxt = (Text)UnityEngine.GameObject.Find("Okane").GetComponent("Text");
		okaneTxt.TextPut(GameManager.Money);
		Text timeidoTxt;
		timeidoTxt = (Text)UnityEngine.GameObject.Find("Timeido").GetComponent("Text");
		timeidoTxt.TextPut(GameManager.TimeiPoint);
	}

	public new virtual void Update()
	{
	}

	private void DaySet()
	{
		Text dayTxt;
		dayTxt = (Text)UnityEngine.GameObject.Find("DayLabel").GetComponent("Text");
		// The label is DateManger.DayCnt with the 日目 suffix joined on.
		dayTxt.TextPut(RuntimeServices.op_Addition(DateManger.DayCnt, "日目"));
	}

	private void DayEnd()
	{
		GameManager.Move = true;
		UnityEngine.GameObject dayStart;
		dayStart = UnityEngine.GameObject.Find("DayStart");
		UnityEngine.Object.Destroy(dayStart);
		this._stageStopObj.SetActive(true);
	}

	public static void GameEnd()
	{
		GameManager.Move = false;
		UnityEngine.GameObject pre;
		pre = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Rizarudo"));
		UnityEngine.GameObject anchor;
		anchor = UnityEngine.GameObject.Find("Anchor");
		// After parenting, scale and local position are reset, so the prefab sits at Anchor's
		// origin at unit scale.
		pre.transform.parent = anchor.transform;
		pre.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
		pre.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
	}

	public new virtual void BtnOk()
	{
		// _btnOkChk lets this act once per GameManager instance; later presses do nothing.
		if (this._btnOkChk)
		{
			DateManger dateManger;
			dateManger = (DateManger)UnityEngine.GameObject.Find("RootManager").GetComponent("DateManger");
			dateManger.ScreenCng(1);
			this._btnOkChk = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se3");
		}
	}
}
