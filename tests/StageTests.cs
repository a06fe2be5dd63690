/*
 * Drives the NguiTest and Title scenes through the Play helper and checks what can be seen
 * afterwards: label texts, which objects exist, customer Ugoki values, clip frames, and the lines
 * Play.Output collects for sounds, scene loads and opened URLs. Most tests start with Play.Fresh,
 * move time on with Wait, Frame or Until, and act on the game with Tap, Send or SendMessage. Until
 * returns whether its condition held within the given seconds, so Assert.False on it proves that
 * something has not happened yet. Static fields on GameManager and DateManger, together with
 * PlayerPrefs, carry results between steps and scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The day's stage ("NguiTest") and its results, one test a job.</summary>
public class StageTests
{
	[Fact]
	public void DayStartHoldsPlayForTwoSeconds()
	{
		Play.Fresh("NguiTest");
		// Waiting 1.9 s and then 0.2 s more brackets the two-second hold: at 1.9 s play is still
		// stopped and DayStart is still shown, and by 2.1 s Move is true and StageStopAll exists.
		Play.Wait(1.9f);
		Assert.Contains("sound: bgm4 (loop)", Play.Output);
		Assert.Equal("1日目", Play.Text("DayLabel"));
		Assert.Equal("0", Play.Text("Okane"));
		Assert.Equal("0", Play.Text("Timeido"));
		Assert.False(GameManager.Move);
		Assert.NotNull(GameObject.Find("DayStart"));
		Assert.Null(GameObject.Find("StageStopAll"));
		Assert.Empty(Play.Customers);
		// The timer label still reads 00:30 at 1.9 s, so it does not count down during the hold.
		Assert.Equal("00:30", Play.Get<UILabel>("Timer").text);
		Play.Wait(0.2f);
		Assert.True(GameManager.Move);
		Assert.Null(GameObject.Find("DayStart"));
		Assert.NotNull(GameObject.Find("StageStopAll"));
	}

	[Fact]
	public void CustomersArriveInFreeQueueSlotsOneEachInterval()
	{
		var first = Play.FirstCustomer();
		Vector3 at = first.transform.position;
		// A customer stands in one of four queue slots, x = -1.5, -0.5, 0.5 or 1.5, all on the row
		// y = 2.3.
		Assert.Contains(at.x, new[] { -1.5f, -0.5f, 0.5f, 1.5f });
		Assert.Equal(2.3f, at.y, 3);
		Assert.Equal(1, Play.Balloon(first));
		Play.Wait(5f);
		Assert.Single(Play.Customers);
		Play.Send(first, 1);
		// A new arrival does not follow the Send at once. At 5.5 s no customer has Ugoki 1, and
		// within one more second exactly one does, so the next arrival lands between 5.5 and 6.5 s
		// after the Send.
		Play.Wait(5.5f);
		Assert.DoesNotContain(Play.Customers, c => c.Ugoki == 1);
		Assert.True(Play.Until(() => Play.Customers.Count(c => c.Ugoki == 1) == 1, 1f));
		Assert.Equal(2.3f, Play.Customers.Single(c => c.Ugoki == 1).transform.position.y, 3);
	}

	[Fact]
	public void ServedCustomerPaysRatesAndLeaves()
	{
		var c = Play.FirstCustomer();
		Play.Tap(c);
		var arrow = GameObject.Find("Yajirushi").transform.position;
		Assert.Equal(c.transform.position.x, arrow.x, 3);
		// The Yajirushi arrow sits 0.25 above the tapped customer.
		Assert.Equal(c.transform.position.y + 0.25f, arrow.y, 3);
		// Tapping this point after selecting a customer plays se6 and sets that customer's Ugoki
		// to 2.
		Play.Tap(-2.2f, -0.3f);
		Assert.Contains("sound: se6", Play.Output);
		Assert.Equal(2, c.Ugoki);
		Assert.True(Play.Until(() => c.transform.position == new Vector3(-2.7f, 0.4f, 4f), 5));
		Assert.Equal(1, GameObject.Find("BarPut").transform.childCount);
		Assert.Equal(16, c.GetComponent<MovieClipBehaviour>().movieClip.currentFrame);
		// Assert.False and then Assert.True bound the stay at the bar. Ugoki is not 3 for 5.8 s
		// and becomes 3 within the next 0.5 s, so the stay lasts between 5.8 and 6.3 s.
		Assert.False(Play.Until(() => c.Ugoki == 3, 5.8f));
		Assert.True(Play.Until(() => c.Ugoki == 3, 0.5f));
		Assert.Equal(12, Play.Balloon(c));
		Assert.Equal(5, c.GetComponent<MovieClipBehaviour>().movieClip.currentFrame);
		Assert.Equal(0, GameObject.Find("BarPut").transform.childCount);
		// Tapping the customer while it shows balloon 12 makes the Okane label read 20 and plays
		// se4.
		Play.Tap(c);
		Assert.Equal("20", Play.Text("Okane"));
		Assert.Contains("sound: se4", Play.Output);
		Assert.True(Play.Until(() => Play.Clip("TopMoney").currentFrame == 2 && Play.Clip("TopMoney").isPlaying, 2));
		Assert.True(Play.Until(() => Play.Text("Timeido") == "1", 8));
		Assert.Contains("sound: se9", Play.Output);
		Assert.True(Play.Until(() => Play.Clip("TopTimeido").isPlaying, 2));
		Vector3 last = Vector3.zero;
		// The assignment inside the lambda records the customer's position on each check. Once it
		// is destroyed (c == null), last still holds its final position, which must lie within 0.1
		// of (0, -5.7).
		Assert.True(Play.Until(() => c == null || (last = c.transform.position) == Vector3.zero, 10));
		Assert.True(Vector2.Distance(last, new Vector2(0f, -5.7f)) < 0.1f);
	}

	[Fact]
	public void TapOnClosedShopIsIgnoredAndCustomerStaysSelected()
	{
		var c = Play.FirstCustomer();
		Play.Send(c, 2);
		Assert.DoesNotContain("sound: se6", Play.Output);
		Assert.Equal(1, c.Ugoki);
		Play.Tap(-2.2f, -0.3f);
		Assert.Contains("sound: se6", Play.Output);
		Assert.Equal(2, c.Ugoki);
	}

	[Fact]
	public void HelperWalksDoorToDoorAndPlaysEachDoor()
	{
		Play.Fresh("NguiTest");
		Play.Wait(2.1f);
		var helper = GameObject.Find("Player").transform;
		Vector2 start = helper.position;
		Assert.False(Play.Clip("Mise1/Door").isPlaying);
		Assert.True(Play.Until(() => Play.Clip("Mise1/Door").isPlaying, 8));
		Assert.Equal(2, Play.Clip("Mise1/Door").currentFrame);
		Assert.NotEqual(start, (Vector2)helper.position);
		int still = 0, longest = 0;
		Vector3 before = helper.position;
		// The loop steps 600 frames and tracks the longest run in which the helper's position did
		// not change. A run of at least 59 frames shows it stands still for a stretch rather than
		// walking nonstop.
		for (int n = 0; n < 20 * 30; n++)
		{
			Play.Frame();
			still = helper.position == before ? still + 1 : 0;
			longest = System.Math.Max(longest, still);
			before = helper.position;
		}
		Assert.True(longest >= 59);
	}

	[Fact]
	public void TimerRunsDownThenResultsComeOnceTheLastCustomerIsGone()
	{
		Play.Fresh("NguiTest");
		var timer = Play.Get<UILabel>("Timer");
		// The timer reaches 00:20 within 13 s and then 00:00 within a further 21 s.
		Assert.True(Play.Until(() => timer.text == "00:20", 13));
		Assert.True(Play.Until(() => timer.text == "00:00", 21));
		int arrived = Play.Customers.Length;
		// Results appear only once the timer has ended and the last customer is gone. So the count
		// taken at 00:00 must be positive, and the customer list must be empty when
		// Rizarudo(Clone) shows.
		Assert.True(Play.Until(() => GameObject.Find("Rizarudo(Clone)") != null, 30));
		Assert.True(arrived > 0);
		Assert.Empty(Play.Customers);
		Assert.False(GameManager.Move);
		Assert.Equal("Anchor", GameObject.Find("Rizarudo(Clone)").transform.parent.name);
	}

	[Fact]
	public void ResultsCountTheDayInAndLevelUp()
	{
		// The callback passed to Fresh sets TimeiPoint to 4 in PlayerPrefs.
		Play.Fresh("NguiTest", () => PlayerPrefs.SetInt("TimeiPoint", 4));
		Play.ServeDay();
		int money = GameManager.Money, points = GameManager.TimeiPoint;
		Assert.True(money > 20 && points > 1);
		Play.Frame();
		Assert.True(Play.Get<AdfurikunSample>("Adfurikun").iconShown);
		Assert.True(Play.Until(() => Play.Get<Transform>("Rizarudo(Clone)/BtnEnd").localPosition.x == 0, 20));
		Assert.Contains("sound: se1", Play.Output);
		Assert.Equal(money, DateManger.Money);
		Assert.Equal(2, DateManger.Level);
		// The saved TimeiPoint is the seeded 4 plus the day's points, less 5, alongside Level 2.
		// With points = 3 that gives 4 + 3 - 5 = 2.
		Assert.Equal(4 + points - 5, DateManger.TimeiPoint);
		Assert.Contains("sound: se10", Play.Output);
		Assert.Equal(new[] { 1, 1, 0, 0 }, DateManger.Mise2);
		Assert.Equal(2, PlayerPrefs.GetInt("DayCnt"));
		Assert.Equal("Mura2", Play.Text("Rizarudo(Clone)/RizaGloop2/TimeiString"));
		Assert.Equal(2, Play.Clip("ParticleManager/MuraAll(Clone)").currentFrame);
		Assert.NotNull(GameObject.Find("ParticleManager/ParticleTap(Clone)"));
		Assert.Equal(1, Play.Count("sound: se5"));
		Assert.Equal(575, Play.Get<Transform>("Rizarudo(Clone)/BtnTweet").localPosition.x);
	}

	[Fact]
	public void ResultsOkLeadsBackToTitle()
	{
		Play.Fresh("NguiTest");
		Play.ServeDay();
		Play.Wait(5);
		// RizaEdn is sent directly to the results object; it hides the Adfurikun icon, plays se3
		// and loads Title within 1.2 s.
		GameObject.Find("Rizarudo(Clone)").SendMessage("RizaEdn");
		Assert.False(Play.Get<AdfurikunSample>("Adfurikun").iconShown);
		Assert.Contains("sound: se3", Play.Output);
		Assert.True(Play.Until(() => Application.loadedLevelName == "Title", 1.2f));
	}

	[Fact]
	public void TweetOpensThePageWithTheDaysMoneyAndLevelName()
	{
		Play.Fresh("NguiTest");
		Play.ServeDay();
		int money = GameManager.Money;
		Play.Wait(5);
		GameObject.Find("Rizarudo(Clone)/BtnTweet").SendMessage("OnClick");
		// Substring(10) drops the 10-character prefix "open URL: ". The part after "text=" is then
		// unescaped and must contain the money followed by G, plus the TimeidoName entry for the
		// current Level.
		string url = Play.Output.Split('\n').Single(l => l.StartsWith("open URL: ")).Substring(10).Trim();
		string text = System.Uri.UnescapeDataString(url.Substring(url.IndexOf("text=") + 5));
		Assert.Contains(money + "G", text);
		Assert.Contains(DateManger.TimeidoName[DateManger.Level], text);
	}

	[Fact]
	public void StageOkGoesToTitleOnce()
	{
		Play.Fresh("NguiTest");
		Play.Wait(2.2f);
		GameObject.Find("GameManager").SendMessage("BtnOk");
		// The second BtnOk must have no effect: se3 plays once and Title loads once after the 1.1
		// s wait.
		GameObject.Find("GameManager").SendMessage("BtnOk");
		Assert.Equal(1, Play.Count("sound: se3"));
		Play.Wait(1.1f);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(1, Play.Count("scene: Title"));
	}

	[Fact]
	public void SavedDataOutlastsARestart()
	{
		Play.Fresh("Title");
		// A first start holds day 1, level 1, zero money and TimeiPoint, Mise1 {1,1,0,0} and an
		// all-zero Mise2.
		Assert.Equal((1, 1, 0, 0), (DateManger.DayCnt, DateManger.Level, DateManger.Money, DateManger.TimeiPoint));
		Assert.Equal(new[] { 1, 1, 0, 0 }, DateManger.Mise1);
		Assert.Equal(new[] { 0, 0, 0, 0 }, DateManger.Mise2);
		DateManger.DayCnt = 3;
		DateManger.Level = 2;
		DateManger.Money = 120;
		DateManger.TimeiPoint = 4;
		DateManger.Mise2[1] = 1;
		DateManger.Data_save();
		PlayerPrefs.Reload();
		// Clearing LoadCheck and the static fields means the Title reload can only get the values
		// back from what Data_save wrote to PlayerPrefs.
		DateManger.LoadCheck = false;
		DateManger.DayCnt = DateManger.Level = DateManger.Money = DateManger.TimeiPoint = 0;
		DateManger.Mise2 = new int[4];
		Engine.LoadScene("Title");
		Assert.Equal((3, 2, 120, 4), (DateManger.DayCnt, DateManger.Level, DateManger.Money, DateManger.TimeiPoint));
		Assert.Equal(new[] { 0, 1, 0, 0 }, DateManger.Mise2);
	}
}
