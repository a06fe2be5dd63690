/*
 * Runs one of five places, picked by the GameObject's name (Mise1 to Mise5). Start must call load,
 * then openChk, then haitiSet, because the last two read the _seki array that load sets. openChk
 * sets Open when any slot value is above zero, and haitiSet spawns an item for each nonzero slot.
 * MiseIn then seats an arriving object in the first free usable slot and adds a bar. MiseOut sends
 * the occupant a payment and the slot value, and SekiOut frees the slot.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class MiseKanri : UnityEngine.MonoBehaviour
{
	[UnityEngine.HideInInspector]
	public bool Open;
	[UnityEngine.HideInInspector]
	public int Nam;
	/// <summary>
	/// _seki holds a value per slot, where 0 marks the slot unused. A nonzero value indexes _barMax
	/// and _siharai, so it must stay within 1 to 5. _sekiAki holds the object seated in each slot,
	/// or null.
	/// </summary>
	private int[] _seki;
	private UnityEngine.GameObject[] _sekiAki;
	/// <summary>
	/// _sekiXY, _sekiBarXY and _itemXY give, per slot, the seat position, the bar's local position
	/// under BarPut and the item position.
	/// </summary>
	private UnityEngine.Vector2[] _sekiXY;
	private UnityEngine.Vector2[] _sekiBarXY;
	private UnityEngine.Vector2[] _itemXY;
	private UnityEngine.GameObject _itemPre;
	private UnityEngine.GameObject _barPre;
	private UnityEngine.GameObject _barPut;
	/// <summary>
	/// Indexed by a slot's _seki value: value 3 gives a bar maximum of 5.
	/// </summary>
	private float[] _barMax;
	private int[] _siharai;
	private MovieClipBehaviour _doorS;

	public MiseKanri()
	{
		this._seki = new int[4];
		this._sekiAki = new UnityEngine.GameObject[4];
		this._sekiXY = new UnityEngine.Vector2[4];
		this._sekiBarXY = new UnityEngine.Vector2[4];
		this._itemXY = new UnityEngine.Vector2[4];
		this._barMax = new float[]
		{
			0f,
			6f,
			5.5f,
			5f,
			4.5f,
			3f
		};
		// load replaces this with six entries indexed by _seki value, so value 0 pays 0.
		this._siharai = new int[5];
	}

	public virtual void Start()
	{
		this.Open = false;
		this.load();
		this.openChk();
		this.haitiSet();
		this._barPre = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefabs/NguiBar");
		this._barPut = UnityEngine.GameObject.Find("BarPut");
		// _doorS is set only here. MiseIn uses it only for nonzero slots, which exist only when
		// Open is true.
		if (this.Open)
		{
			MovieClipBehaviour miseS;
			miseS = (MovieClipBehaviour)this.transform.Find("Mise").GetComponent(typeof(MovieClipBehaviour));
			miseS.movieClip.gotoAndStop(2);
			this._doorS = (MovieClipBehaviour)this.transform.Find("Door").GetComponent(typeof(MovieClipBehaviour));
		}
		else
		{
			UnityEngine.GameObject door;
			door = this.transform.Find("Door").gameObject;
			door.SetActive(false);
		}
	}

	public new virtual void Update()
	{
	}

	private void load()
	{
		// An unmatched name leaves Nam 0, _seki all zero and _itemPre null, so Open stays false
		// and haitiSet spawns nothing.
		switch (this.name)
		{
			case "Mise1":
				this.Nam = 1;
				this._seki = DateManger.Mise1;
				this._sekiXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-2.7f, 0.4f),
					new UnityEngine.Vector2(-1.72f, 0.4f),
					new UnityEngine.Vector2(-1.72f, 1.2f),
					new UnityEngine.Vector2(-2.7f, 1.2f)
				};
				this._sekiBarXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-714f, 263f),
					new UnityEngine.Vector2(-472f, 263f),
					new UnityEngine.Vector2(-472f, 459f),
					new UnityEngine.Vector2(-714f, 459f)
				};
				// Mise1 payouts by slot value: a slot of value 2 pays 150 through MiseOut.
				this._siharai = new int[]
				{
					0,
					20,
					150,
					250,
					350,
					450
				};
				this._itemXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-2.7f, 0.66f),
					new UnityEngine.Vector2(-1.73f, 0.66f),
					new UnityEngine.Vector2(-1.73f, 1.48f),
					new UnityEngine.Vector2(-2.7f, 1.48f)
				};
				this._itemPre = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefabs/Char/Menu/Menu1");
				break;
			case "Mise2":
				this.Nam = 2;
				this._seki = DateManger.Mise2;
				this._sekiXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(1.74f, 0.37f),
					new UnityEngine.Vector2(2.74f, 0.37f),
					new UnityEngine.Vector2(2.74f, 1.36f),
					new UnityEngine.Vector2(1.74f, 1.36f)
				};
				this._sekiBarXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(358f, 255f),
					new UnityEngine.Vector2(599f, 255f),
					new UnityEngine.Vector2(599f, 485f),
					new UnityEngine.Vector2(358f, 485f)
				};
				this._siharai = new int[]
				{
					0,
					30,
					160,
					260,
					360,
					460
				};
				this._itemXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(1.82f, 0.78f),
					new UnityEngine.Vector2(2.72f, 0.78f),
					new UnityEngine.Vector2(2.72f, 1.66f),
					new UnityEngine.Vector2(1.82f, 1.66f)
				};
				this._itemPre = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefabs/Char/Menu/Menu2");
				break;
			case "Mise3":
				this.Nam = 3;
				this._seki = DateManger.Mise3;
				this._sekiXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-0.39f, -2.17f),
					new UnityEngine.Vector2(0.5f, -2.17f),
					new UnityEngine.Vector2(0.5f, -1.38f),
					new UnityEngine.Vector2(-0.39f, -1.38f)
				};
				this._sekiBarXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-157f, -376f),
					new UnityEngine.Vector2(57f, -376f),
					new UnityEngine.Vector2(57f, -165f),
					new UnityEngine.Vector2(-157f, -165f)
				};
				this._siharai = new int[]
				{
					0,
					40,
					170,
					270,
					370,
					470
				};
				this._itemXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-0.32f, -1.92f),
					new UnityEngine.Vector2(0.45f, -1.92f),
					new UnityEngine.Vector2(0.45f, -1.13f),
					new UnityEngine.Vector2(-0.32f, -1.13f)
				};
				this._itemPre = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefabs/Char/Menu/Menu3");
				break;
			case "Mise4":
				this.Nam = 4;
				this._seki = DateManger.Mise4;
				this._sekiXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-2.71f, -2.7f),
					new UnityEngine.Vector2(-1.72f, -2.7f),
					new UnityEngine.Vector2(-1.72f, -1.69f),
					new UnityEngine.Vector2(-2.71f, -1.69f)
				};
				this._sekiBarXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-716f, -482f),
					new UnityEngine.Vector2(-475f, -482f),
					new UnityEngine.Vector2(-475f, -219f),
					new UnityEngine.Vector2(-716f, -219f)
				};
				this._siharai = new int[]
				{
					0,
					50,
					180,
					280,
					380,
					480
				};
				this._itemXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(-2.63f, -2.4f),
					new UnityEngine.Vector2(-1.73f, -2.4f),
					new UnityEngine.Vector2(-1.73f, -1.37f),
					new UnityEngine.Vector2(-2.63f, -1.37f)
				};
				this._itemPre = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefabs/Char/Menu/Menu4");
				break;
			case "Mise5":
				this.Nam = 5;
				this._seki = DateManger.Mise5;
				this._sekiXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(1.77f, -2.73f),
					new UnityEngine.Vector2(2.76f, -2.73f),
					new UnityEngine.Vector2(2.76f, -1.64f),
					new UnityEngine.Vector2(1.77f, -1.64f)
				};
				this._sekiBarXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(364f, -488f),
					new UnityEngine.Vector2(602f, -488f),
					new UnityEngine.Vector2(602f, -224f),
					new UnityEngine.Vector2(364f, -224f)
				};
				this._siharai = new int[]
				{
					0,
					60,
					190,
					290,
					390,
					490
				};
				this._itemXY = new UnityEngine.Vector2[]
				{
					new UnityEngine.Vector2(1.76f, -2.72f),
					new UnityEngine.Vector2(2.76f, -2.72f),
					new UnityEngine.Vector2(2.76f, -1.62f),
					new UnityEngine.Vector2(1.76f, -1.62f)
				};
				this._itemPre = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefabs/Char/Menu/Menu5");
				break;
			default:
				break;
		}
	}

	private void openChk()
	{
		for (int i = 0; i < 4; i++)
		{
			if (this._seki[i] > 0)
			{
				this.Open = true;
				break;
			}
		}
	}

	private void haitiSet()
	{
		for (int i = 0; i < 4; i++)
		{
			if (this._seki[i] == 0)
			{
				continue;
			}
			UnityEngine.GameObject pre;
			// Spawned at z 7. Setting the parent keeps the world position, and only x and y change
			// afterward, so z stays 7.
			pre = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this._itemPre, new UnityEngine.Vector3(0f, 0f, 7f), UnityEngine.Quaternion.identity);
			pre.transform.parent = this.gameObject.transform;
			MovieClipBehaviour msc;
			UnityEngine.Vector3 position = pre.transform.position;
			position.x = this._itemXY[i].x;
			pre.transform.position = position;
			position = pre.transform.position;
			position.y = this._itemXY[i].y;
			pre.transform.position = position;
			msc = (MovieClipBehaviour)pre.GetComponent(typeof(MovieClipBehaviour));
			// The item shows the frame numbered by the slot's value.
			msc.movieClip.gotoAndStop(this._seki[i]);
		}
	}

	public virtual int MiseIn(UnityEngine.GameObject obj)
	{
		int han;
		han = 0;
		for (int i = 0; i < 4; i++)
		{
			// Slots are tried 0 to 3. A slot takes the object only if its value is nonzero and no
			// one sits there.
			if (this._seki[i] > 0 && !(this._sekiAki[i] != null))
			{
				// The door animation replays from frame 2 on each arrival, and in SekiOut on each
				// departure.
				this._doorS.movieClip.gotoAndPlay(2);
				UnityEngine.GameObject barObj;
				barObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this._barPre);
				barObj.transform.parent = this._barPut.transform;
				barObj.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
				barObj.transform.localPosition = new UnityEngine.Vector3(this._sekiBarXY[i].x, this._sekiBarXY[i].y, 0f);
				Bar bar;
				bar = (Bar)barObj.GetComponent("Bar");
				int seki;
				seki = this._seki[i];
				bar.SetBar(this._barMax[seki], this.gameObject, i);
				float zaFront;
				// Slots 0 and 1 place the object at z 4, and slots 2 and 3 at z 5.
				if (i <= 1)
				{
					zaFront = 4f;
				}
				else
				{
					zaFront = 5f;
				}
				obj.transform.position = new UnityEngine.Vector3(this._sekiXY[i].x, this._sekiXY[i].y, zaFront);
				this._sekiAki[i] = obj;
				han = seki;
				break;
			}
		}
		// Returns the seated slot's value, or 0 when no usable slot was free and obj was left
		// where it was.
		return han;
	}

	public virtual void MiseOut(UnityEngine.GameObject obj, int ban)
	{
		// obj is destroyed, while the occupant at slot ban stays recorded until SekiOut clears it.
		UnityEngine.Object.Destroy(obj);
		int seki;
		seki = this._seki[ban];
		int okane;
		// Example: in Mise3 a slot of value 4 sends OkaneOut 370 and HyouOut 4 to the occupant.
		okane = this._siharai[seki];
		UnityEngine.GameObject keiyakusha;
		keiyakusha = this._sekiAki[ban];
		keiyakusha.SendMessage("OkaneOut", okane);
		keiyakusha.SendMessage("HyouOut", seki);
	}

	public virtual void SekiOut(UnityEngine.GameObject obj)
	{
		for (int i = 0; i < 4; i++)
		{
			// Matches by reference; an object that is not seated leaves every slot and the door as
			// they were.
			if (this._sekiAki[i] == obj)
			{
				this._sekiAki[i] = null;
				this._doorS.movieClip.gotoAndPlay(2);
				break;
			}
		}
	}
}
