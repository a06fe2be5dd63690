// The game's scenes and prefabs, built in code from blank placeholders with the game's own
// components on them, as the engine's scene files would hold them.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every builder here runs inside Engine.LoadScene, which calls Awake on the root objects and their
/// children only after the builder returns; prefab builders run inside Engine.RegisterPrefab, which
/// keeps their objects out of the scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Register adds each name under "Sound/" + name, the path AudioManager loads from; a name
	/// missing here loads as null.
	/// </summary>
	public static readonly string[] Sounds = { "bgm4", "bgm5", "se1", "se3", "se4", "se5", "se6", "se7", "se9", "se10" };

	/// <summary>Registers every scene, prefab and sound clip with the engine.</summary>
	public static void Register()
	{
		// DateManger.ScreenCng loads NguiTest for 0 and Title for 1 by these names, and Program
		// loads Title when no scene is named.
		Engine.RegisterScene("NguiTest", Stage);
		Engine.RegisterScene("Title", Title);
		Engine.RegisterScene("NguiZukan", () =>
		{
			// Common goes first so that RootManager's singletons and the tagged main camera exist
			// in each scene.
			Common();
			Zukan();
		});
		Engine.RegisterScene("Endroll", () =>
		{
			Common();
			Put("Endroll", 0, 0, 0, null, typeof(Endroll));
		});
		foreach (string sound in Sounds)
		{
			Engine.RegisterAsset("Sound/" + sound, new AudioClip(sound));
		}
		// CharHukidashi.Awake and Show both find the balloon as the child named Hukidashi, so that
		// name must stay; the customer's own collider is 0.8 by 1.
		Engine.RegisterPrefab("Prefabs/Char/char", () =>
		{
			var customer = Put("char", 0, 0, 0, null, typeof(CharMove), typeof(CharHukidashi), typeof(MovieClipBehaviour));
			Collider(customer, 0.8f, 1f);
			Put("Hukidashi", 0, 0.8f, 0, customer.transform, typeof(MovieClipBehaviour));
			return customer;
		});
		Engine.RegisterPrefab("Prefabs/NguiBar", () =>
		{
			var bar = Put("NguiBar", 0, 0, 0, null, typeof(Bar));
			Put("BarRed", 0, 0, 0, bar.transform).transform.localScale = new Vector3(2, 0.2f, 1);
			return bar;
		});
		// The lambda does not use i, so Menu1 to Menu5 are five alike templates.
		for (int i = 1; i <= 5; i++)
		{
			Engine.RegisterPrefab("Prefabs/Char/Menu/Menu" + i, () => Put("Menu", 0, 0, 0, null, typeof(MovieClipBehaviour)));
		}
		Engine.RegisterPrefab("Prefabs/Char/Coin", () => Put("Coin", 0, 0, 0, null, typeof(ItemGotoMoveCoin)));
		Engine.RegisterPrefab("Prefabs/Char/Good", () => Put("Good", 0, 0, 0, null, typeof(ItemGotoMoveGood)));
		Engine.RegisterPrefab("Prefabs/Char/Bad", () => Put("Bad", 0, 0, 0, null, typeof(ItemGotoMoveGood)));
		Engine.RegisterPrefab("Prefabs/Char/TitleCoin", () => Put("TitleCoin", 0, 0, 0, null, typeof(ItemGotoMoveTitleCoin)));
		Engine.RegisterPrefab("Prefabs/Char/TitleTairyoku", () => Put("TitleTairyoku", 0, 0, 0, null, typeof(ItemGotoMoveTitleTairyoku)));
		Engine.RegisterPrefab("Prefabs/Rizarudo", () =>
		{
			var riza = Put("Rizarudo", 0, 0, 0, null, typeof(Rizarudo));
			Put("BtnEnd", 0, -300, 0, riza.transform);
			Put("BtnTweet", 0, -300, 0, riza.transform, typeof(BtnTweet));
			Put("DayMoji", 0, 400, 0, riza.transform, typeof(Text));
			var gloop1 = Put("RizaGloop1", 0, 0, 0, riza.transform);
			Put("TimeidoMax", 0, 100, 0, gloop1.transform, typeof(Text));
			Put("OkaneTotal", 0, 0, 0, gloop1.transform, typeof(Text));
			Put("TimeidoTotal", 0, -100, 0, gloop1.transform, typeof(Text));
			var gloop2 = Put("RizaGloop2", 0, 0, 0, riza.transform);
			Put("TimeiString", 0, -200, 0, gloop2.transform, typeof(Text));
			return riza;
		});
		Engine.RegisterPrefab("Prefabs/MuraAll", () => Put("MuraAll", 0, 0, 0, null, typeof(MovieClipBehaviour)));
		Engine.RegisterPrefab("Prefabs/ParticleTap", () => Put("ParticleTap", 0, 0, 0, null));
		// ZukanSmall.BtnZukanUP looks up ZukanLabel and ZukanMura on the entry's parent, so an
		// entry works only when placed under the object Zukan() builds; ZukanSet writes the
		// entry's own UILabel.
		Engine.RegisterPrefab("Prefabs/ZukanSmall", () =>
		{
			var entry = Put("ZukanSmall", 0, 0, 0, null, typeof(ZukanSmall), typeof(UILabel));
			Collider(Put("ZukanBtn", 0, 0, 0, entry.transform, typeof(ZukanBtn)), 1.4f, 1.4f);
			return entry;
		});
		Engine.RegisterPrefab("Prefabs/Item", () =>
		{
			var item = Put("Item", 0, 0, 0, null, typeof(Item), typeof(Kasanari));
			Collider(item, 0.5f, 0.5f);
			return item;
		});
	}

	/// <summary>The day's stage.</summary>
	private static void Stage()
	{
		Common();
		Put("GameManager", 0, 0, 0, null, typeof(GameManager));
		Put("StageStopAll", 0, 0, 0, null);
		Put("DayStart", 0, 0, 0, null);
		Put("Yajirushi", 10, 0, 0, null);
		Put("Anchor", 0, 0, 0, null);
		Put("BarPut", 0, 0, 0, null).transform.localScale = new Vector3(0.004f, 0.004f, 1);
		Put("DayLabel", 0, 5, 0, null, typeof(Text));
		Put("Okane", -2.4f, 5.3f, 0, null, typeof(Text));
		Put("Timeido", 0.4f, 5.3f, 0, null, typeof(Text));
		Put("TopMoney", -2.82f, 3.53f, 0, null, typeof(MovieClipBehaviour));
		Put("TopTimeido", -0.05f, 3.5f, 0, null, typeof(MovieClipBehaviour));
		Put("Script", 0, 0, 0, null, typeof(CharPut), typeof(CharTap), typeof(RayCast2D));
		Put("ParticleManager", 0, 0, 0, null, typeof(ParticleManager));
		for (int i = 1; i <= 5; i++)
		{
			var shop = Put("Mise" + i, 0, 0, 0, null, typeof(MiseKanri));
			Put("Mise", 0, 0, 0, shop.transform, typeof(MovieClipBehaviour));
			Put("Door", 0, 0, 0, shop.transform, typeof(MovieClipBehaviour));
		}
		// Behind everything, so that a tap on a shop reaches CharTap.TapRayGo.
		Collider(Put("Ground", 0, 0, 10, null), 6.4f, 11.4f);
		Put("Timer", 2.4f, 5.3f, 0, null, typeof(TimerCnt), typeof(UILabel));
		Put("Player", 0, -3.77f, 5, null, typeof(CharPlayer), typeof(MovieClipBehaviour));
		Put("Adfurikun", 0, 0, 0, null, typeof(AdfurikunSample)).tag = "Adfurikun";
	}

	private static void Title()
	{
		Common();
		// The box gets the Item prefab through Resources.Load, so Register must have run before
		// this scene is built, as Main does.
		var box = Put("Box", 0, 0, 0, null, typeof(ItemRayCast2D));
		((HouchiPut)box.GetComponent(typeof(HouchiPut))).itemPrefab1 = (GameObject)Resources.Load("Prefabs/Item");
		Put("TitleTap", 0, 0, 0, null, typeof(RayCast2DTitle));
		// Taps land on Message's 6 by 1.4 collider, while its text goes to the separate
		// MessageLabel object at the same point, handed over through TxtMojiPut.LabelOBJ.
		var message = Put("Message", 0, -4.5f, 0, null, typeof(TxtMojiPut));
		Collider(message, 6f, 1.4f);
		((TxtMojiPut)message.GetComponent(typeof(TxtMojiPut))).LabelOBJ = Put("MessageLabel", 0, -4.5f, 0, null, typeof(UILabel));
		// Title builds its own zukan panel and gives its root to ZukanIcon.zukan1.
		var icon = Put("ZukanIcon", 2.6f, 5f, 0, null, typeof(ZukanIcon));
		((ZukanIcon)icon.GetComponent(typeof(ZukanIcon))).zukan1 = Zukan();
		Put("Btn", 0, -3f, 0, null, typeof(btn));
	}

	/// <summary>
	/// The panel sits at z -1, nearer the camera at z -10 than the stage's z 0 objects, and its
	/// children keep the names ZukanSmall.BtnZukanUP looks up.
	/// </summary>
	private static GameObject Zukan()
	{
		var zukan = Put("Zukan", 0, 0, -1, null, typeof(Zukan1));
		Put("ZukanLabel", 0, 4f, 0, zukan.transform, typeof(UILabel));
		Put("ZukanMura", 0, 3f, 0, zukan.transform, typeof(MovieClipBehaviour));
		return zukan;
	}

	/// <summary>RootManager and the orthographic main camera over the stage, x -3.2..3.2 and y -5.7..5.7.</summary>
	private static void Common()
	{
		// Each scene builds a fresh RootManager; DateManger reads saved data only on its first
		// Awake, since LoadCheck is static.
		Put("RootManager", 0, 0, 0, null, typeof(DateManger), typeof(AudioManager), typeof(FadeManager));
		// With orthographicSize 5.7 and the 640 by 1136 screen, the half width is 5.7 × 640 / 1136
		// ≈ 3.21, which gives the view in the summary.
		var camera = Put("Main Camera", 0, 0, -10, null, typeof(Camera));
		// Camera.main finds the camera by this tag, and Tap projects through it.
		camera.tag = "MainCamera";
		((Camera)camera.GetComponent(typeof(Camera))).orthographicSize = 5.7f;
	}

	/// <summary>
	/// x, y and z are local to parent, or world coordinates when parent is null; component types
	/// are added in the order given.
	/// </summary>
	private static GameObject Put(string name, float x, float y, float z, Transform parent, params Type[] components)
	{
		var obj = new GameObject(name);
		obj.transform.SetParent(parent, false);
		obj.transform.localPosition = new Vector3(x, y, z);
		foreach (var type in components)
		{
			obj.AddComponent(type);
		}
		return obj;
	}

	/// <summary>
	/// The box is width by height in local units, centred on the object, and scales with it.
	/// </summary>
	private static void Collider(GameObject obj, float width, float height)
	{
		((BoxCollider2D)obj.AddComponent(typeof(BoxCollider2D))).size = new Vector2(width, height);
	}

	/// <summary>A touch at a world point, through the main camera to screen pixels: Began, then Ended.</summary>
	public static void Tap(float x, float y)
	{
		// Tap 0 0 with the camera at the origin becomes pixel (320, 568), the screen's centre.
		Engine.Tap(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
		// Engine.Step takes one queued tap phase per frame, so two frames consume Began and then
		// Ended.
		Engine.Run(2f / 30f);
	}

	/// <summary>Every active text with its object's name, the customers, the helper and the box's items.</summary>
	public static void Show()
	{
		foreach (var label in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			Console.WriteLine(label.name + ": " + label.text);
		}
		foreach (var label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			Console.WriteLine(label.name + ": " + label.text);
		}
		foreach (var customer in UnityEngine.Object.FindObjectsOfType<CharMove>())
		{
			var balloon = (MovieClipBehaviour)customer.transform.Find("Hukidashi").GetComponent(typeof(MovieClipBehaviour));
			Console.WriteLine("customer " + (Vector2)customer.transform.position + " Ugoki " + customer.Ugoki + " balloon " + balloon.movieClip.currentFrame);
		}
		foreach (var helper in UnityEngine.Object.FindObjectsOfType<CharPlayer>())
		{
			Console.WriteLine("helper " + (Vector2)helper.transform.position);
		}
		// Items are counted only on Title, the scene whose Box holds the Item prefab.
		if (Application.loadedLevelName == "Title")
		{
			Console.WriteLine("items in box: " + UnityEngine.Object.FindObjectsOfType<Item>().Length);
		}
	}
}
