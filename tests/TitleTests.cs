/*
 * Tests the Title scene and the scenes reached from it: the item box, tap ray hits, scene buttons,
 * the Zukan panel, the typewriter label, the end roll, depth from height, title particles and the
 * console loop in Program. Two probe MonoBehaviours are added to scene objects; one counts RayHit
 * messages and the other collects the names sent with PaticleEnd. Each test resets with Play.Fresh
 * and moves time on with Wait, Frame or Until before reading object state, PlayerPrefs or
 * Play.Output.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The title and the other scenes, and the components nothing calls yet, one test a job.</summary>
public class TitleTests
{
	/// <summary>
	/// Counts RayHit messages. Unity finds the private method by name, so no code calls it.
	/// </summary>
	public class RayHitProbe : MonoBehaviour
	{
		public int hits;

		private void RayHit() => hits++;
	}

	/// <summary>
	/// Records each name passed with PaticleEnd, in the order they arrive.
	/// </summary>
	public class PaticleEndProbe : MonoBehaviour
	{
		public System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();

		public void PaticleEnd(string name) => names.Add(name);
	}

	private static Item[] Items => UnityEngine.Object.FindObjectsOfType<Item>();

	[Fact]
	public void ItemBoxFillsSavesRestoresAndEmptiesByTouch()
	{
		Play.Fresh("Title");
		// There is no item at 5 s but exactly one by 5.2 s, and its x and number are already saved
		// under itemX0 and itemNumber0.
		Play.Wait(5f);
		Assert.Empty(Items);
		Play.Wait(0.2f);
		var item = Assert.Single(Items);
		Assert.Equal(item.transform.position.x, PlayerPrefs.GetFloat("itemX0"), 4);
		Assert.Equal(1, PlayerPrefs.GetInt("itemNumber0"));
		// Reloading Title brings the saved item back, and touching it removes both the object and
		// the itemX0 key.
		Engine.LoadScene("Title");
		Play.Frame();
		item = Assert.Single(Items);
		Play.Tap(item);
		Assert.Empty(Items);
		Assert.False(PlayerPrefs.HasKey("itemX0"));
	}

	[Fact]
	public void TitleTapSendsRayHitToTheTappedObject()
	{
		Play.Fresh("Title");
		var probe = (RayHitProbe)GameObject.Find("Message").AddComponent(typeof(RayHitProbe));
		Play.Tap(0, -4.5f);
		// One tap at y = -4.5 delivers two RayHit messages to Message, and a tap at y = 4.5
		// delivers none.
		Assert.Equal(2, probe.hits);
		Play.Tap(0, 4.5f);
		Assert.Equal(2, probe.hits);
	}

	[Theory]
	[InlineData("btn1", "NguiTest")]
	[InlineData("btn2", "NguiZukan")]
	public void SceneButtonsLoadAfterOneSecondFade(string button, string scene)
	{
		Play.Fresh("Title");
		GameObject.Find("Btn").SendMessage(button);
		// At 0.9 s after the button the scene is still Title, and by 1.1 s the target scene has
		// loaded.
		Play.Wait(0.9f);
		Assert.Equal("Title", Application.loadedLevelName);
		Play.Wait(0.2f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void ZukanOpensLaysOutOnceShowsEntriesAndCloses()
	{
		Play.Fresh("Title");
		Play.Frame();
		Assert.Null(GameObject.Find("Zukan"));
		GameObject.Find("ZukanIcon").SendMessage("BTN_zukanON");
		var zukan = GameObject.Find("Zukan").transform;
		var box = (ItemRayCast2D)GameObject.Find("Box").GetComponent(typeof(ItemRayCast2D));
		// While Zukan is open the ItemRayCast2D on Box is disabled; it is enabled again after
		// BTN_exit.
		Assert.False(box.enabled);
		Play.Wait(0.2f);
		// After 0.2 s Zukan has 2 + TimeidoMax children, 9 of them active ZukanSmall entries. A
		// second 0.2 s wait leaves the count unchanged, so the entries are laid out once.
		Assert.Equal(2 + DateManger.TimeidoMax, zukan.childCount);
		Assert.Equal(9, Enumerable.Range(0, zukan.childCount).Count(i => zukan.GetChild(i).name.StartsWith("ZukanSmall") && zukan.GetChild(i).gameObject.activeSelf));
		Assert.Equal("Lv1", Play.Get<UILabel>("Zukan/ZukanSmall1").text);
		Assert.Equal("？？？", Play.Get<UILabel>("Zukan/ZukanSmall2").text);
		// Selecting the ？？？ entry leaves ZukanLabel empty, while selecting the Lv1 entry shows
		// Mura1 and puts ZukanMura on frame 1.
		GameObject.Find("Zukan/ZukanSmall2/ZukanBtn").SendMessage("OnSelect", true);
		Assert.Equal("", Play.Get<UILabel>("Zukan/ZukanLabel").text);
		GameObject.Find("Zukan/ZukanSmall1/ZukanBtn").SendMessage("OnSelect", true);
		Assert.Equal("Mura1", Play.Get<UILabel>("Zukan/ZukanLabel").text);
		Assert.Equal(1, Play.Clip("Zukan/ZukanMura").currentFrame);
		Play.Wait(0.2f);
		Assert.Equal(2 + DateManger.TimeidoMax, zukan.childCount);
		GameObject.Find("Zukan").SendMessage("BTN_exit");
		Assert.Null(GameObject.Find("Zukan"));
		Assert.True(box.enabled);
	}

	[Fact]
	public void TypewriterShowsACharacterEachIntervalAndATapHurriesIt()
	{
		Play.Fresh("Title");
		Play.Frame();
		var label = Play.Get<UILabel>("MessageLabel");
		Play.Get<TxtMojiPut>("Message").MojiSet("abcdefghijklmnop", 100, false);
		// With 100 as the interval argument, 0.35 s shows "abc".
		Play.Wait(0.35f);
		Assert.Equal("abc", label.text);
		// After the tap each frame adds one character, and all 16 characters are shown within 0.5
		// s.
		Play.Tap(0, -4.5f);
		int shown = label.text.Length;
		Play.Frame();
		Assert.Equal(shown + 1, label.text.Length);
		Play.Wait(0.5f);
		Assert.Equal("abcdefghijklmnop", label.text);
	}

	[Fact]
	public void EndrollPlaysItsMusicAndTheFirstTapFadesToTitle()
	{
		Play.Fresh("Endroll");
		Play.Frame();
		Assert.Contains("sound: bgm5 (loop)", Play.Output);
		Play.Tap(0, 0);
		// The second tap must not start another fade, so Title loads once.
		Play.Tap(0, 0);
		Play.Wait(0.6f);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(1, Play.Count("scene: Title"));
	}

	[Fact]
	public void KasanariSetsDepthFromHeight()
	{
		Play.Fresh("Title");
		var obj = new GameObject("Sprite");
		obj.AddComponent(typeof(Kasanari));
		obj.transform.position = new Vector3(0.5f, 2f, 9f);
		Play.Frame();
		// From y = 2 the component sets z to 1.07 after one frame, replacing the starting 9.
		Assert.Equal(1.07f, obj.transform.position.z, 4);
	}

	[Fact]
	public void TitleParticlesFlyToTheirPointsAndAreDestroyed()
	{
		Play.Fresh("NguiTest");
		Play.Frame();
		var particles = Play.Get<ParticleManager>("ParticleManager");
		var probe = (PaticleEndProbe)particles.gameObject.AddComponent(typeof(PaticleEndProbe));
		// ParticleSet(3, …, 2) creates two TitleCoin objects and ParticleSet(4, …, 1) creates one
		// TitleTairyoku. Each one sends PaticleEnd with its name and is gone a frame later,
		// without logging an error.
		particles.StartCoroutine(particles.ParticleSet(3, Vector2.zero, 2));
		particles.StartCoroutine(particles.ParticleSet(4, Vector2.zero, 1));
		Play.Wait(0.2f);
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ItemGotoMoveTitleCoin>().Length);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<ItemGotoMoveTitleTairyoku>());
		Assert.True(Play.Until(() => probe.names.Count == 3, 3));
		Assert.Equal(new[] { "TitleCoin(Clone)", "TitleCoin(Clone)", "TitleTairyoku(Clone)" }, probe.names.OrderBy(n => n));
		Play.Frame();
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<ItemGotoMoveTitleCoin>());
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<ItemGotoMoveTitleTairyoku>());
		Assert.DoesNotContain("error:", Play.Output);
	}

	[Fact]
	public void StartRunsEachLoadedScenesFirstFrameAndGivesUsageForABadNumber()
	{
		Play.Fresh("Title");
		// The script opens Zukan, selects the first entry so that show prints "ZukanLabel: Mura1",
		// then reloads Title and opens Zukan again. The non-number in "wait abc" prints the usage
		// line before quit.
		Console.SetIn(new System.IO.StringReader("click ZukanIcon BTN_zukanON\nwait 0.2\nclick Zukan/ZukanSmall1/ZukanBtn OnSelect true\nshow\nscene Title\nclick ZukanIcon BTN_zukanON\nwait abc\nquit\n"));
		Program.Main(new string[0]);
		Assert.Contains("ZukanLabel: Mura1", Play.Output);
		Assert.Contains("commands: wait S | tap X Y", Play.Output);
	}
}
