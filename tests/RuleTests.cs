/*
 * Each test plays a scene through Play. Setup lambdas write PlayerPrefs before the scene loads, so
 * the scene starts from those saved values. Until then runs 1/30 s frames until a condition holds
 * or its time runs out. Results are read from the Hukidashi balloon's frame, printed "sound: ..."
 * lines and Text labels, and from the static fields of GameManager and DateManger.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and error paths the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void CustomerSentToAnotherShopGetsAngryAndLeavesWithPointsNeverBelowZero()
	{
		var c = Play.FirstCustomer(() =>
		{
			PlayerPrefs.SetInt("Level", 2);
			PlayerPrefs.SetInt("Mise2_0", 1);
		});
		int wanted = Play.Balloon(c);
		Assert.Contains(wanted, new[] { 1, 2 });
		// 3 - wanted picks the shop that was not asked for: a wanted 1 sends the customer to shop
		// 2, and a wanted 2 sends them to shop 1.
		Play.Send(c, 3 - wanted);
		// The expected frame is 15 plus the wanted shop, so it is 16 or 17.
		Assert.True(Play.Until(() => Play.Balloon(c) == 15 + wanted, 6));
		Assert.True(Play.Until(() => Play.Output.Contains("sound: se7"), 8));
		Assert.Equal(21, Play.Balloon(c));
		Assert.Equal("0", Play.Text("Timeido"));
	}

	[Fact]
	public void CustomerSentToAFullShopGetsAngry()
	{
		var first = Play.FirstCustomer(() => PlayerPrefs.SetInt("Mise1_1", 0));
		Play.Send(first, 1);
		Assert.True(Play.Until(() => Play.Customers.Any(c => c != first && c.Ugoki == 1), 7));
		Play.Frame();
		var second = Play.Customers.Single(c => c != first);
		Play.Send(second, 1);
		Assert.True(Play.Until(() => Play.Balloon(second) == 22, 6));
		// Vector2 == compares within a small tolerance, so float drift in the stored position
		// still passes.
		Assert.Equal(new Vector2(-2.7f, 0.4f), (Vector2)first.transform.position);
		Assert.True(Play.Until(() => Play.Output.Contains("sound: se7"), 8));
	}

	[Fact]
	public void KeptWaitingCustomerWarnsThenLeavesWithABadRatingThatTakesOnePoint()
	{
		var c = Play.FirstCustomer();
		GameManager.TimeiPoint = 2;
		// Until(5.9f) runs 177 frames. False means the balloon stayed 1 for all of them, and the
		// next 6-frame window pins the change to about six seconds.
		Assert.False(Play.Until(() => Play.Balloon(c) != 1, 5.9f));
		Assert.True(Play.Until(() => Play.Balloon(c) == 6, 0.2f));
		Assert.False(Play.Until(() => Play.Balloon(c) == 14, 1.9f));
		Assert.True(Play.Until(() => Play.Balloon(c) == 14, 0.2f));
		Assert.Equal(6, c.Ugoki);
		Assert.True(Play.Until(() => Play.Customers.Any(x => x != c && x.Ugoki == 1), 6.2f));
		Assert.True(Play.Until(() => Play.Output.Contains("sound: se7"), 8));
		Assert.Equal(21, Play.Balloon(c));
		// The result is the 2 set above minus the one point.
		Assert.Equal("1", Play.Text("Timeido"));
		Assert.True(Play.Until(() => Play.Clip("TopTimeido").isPlaying, 2));
	}

	private static Rizarudo DayEndsWith(int money, int points, int level, int savedPoints)
	{
		Play.Fresh("NguiTest", () =>
		{
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.SetInt("TimeiPoint", savedPoints);
		});
		Play.Wait(2.2f);
		GameManager.Money = money;
		GameManager.TimeiPoint = points;
		GameManager.GameEnd();
		var riza = Play.Get<Rizarudo>("Rizarudo(Clone)");
		// The helper waits up to 30 s until BtnEnd's local x reaches 0 before the results are
		// read.
		Assert.True(Play.Until(() => Play.Get<Transform>("Rizarudo(Clone)/BtnEnd").localPosition.x == 0, 30));
		return riza;
	}

	[Fact]
	public void ResultsMoveMoneyAndCarryPointsOverSeveralLevels()
	{
		DayEndsWith(250, 12, 1, 4);
		Assert.Equal(250, DateManger.Money);
		Assert.Equal(0, GameManager.Money);
		Assert.Equal(3, DateManger.Level);
		// The 4 saved points plus 12 earned make 16. The test expects 5 and 10 to be taken for the
		// two levels from 1 to 3, which leaves 1.
		Assert.Equal(4 + 12 - 5 - 10, DateManger.TimeiPoint);
		Assert.Equal(new[] { 1, 1, 0, 0 }, DateManger.Mise3);
		Assert.Equal(new[] { 0, 0, 0, 0 }, DateManger.Mise4);
		Assert.Equal(2, Play.Count("sound: se10"));
		Assert.Equal(2, Play.Count("sound: se5"));
		Assert.Equal("Mura3", Play.Text("Rizarudo(Clone)/RizaGloop2/TimeiString"));
	}

	[Fact]
	public void ResultsAtTheTopLevelKeepTheRequirementAndDropTheRest()
	{
		DayEndsWith(0, 10, DateManger.TimeidoMax, 95);
		Assert.Equal(DateManger.TimeidoMax, DateManger.Level);
		Assert.Equal(DateManger.TimeiHitu[DateManger.TimeidoMax], DateManger.TimeiPoint);
		Assert.Equal(0, GameManager.TimeiPoint);
		DayEndsWith(0, 7, DateManger.TimeidoMax, 100);
		// Saved points of 100 are expected to stay at 100, and the day's 7 are also cleared from
		// GameManager.
		Assert.Equal(100, DateManger.TimeiPoint);
		Assert.Equal(0, GameManager.TimeiPoint);
		Assert.Equal("0", Play.Text("Timeido"));
	}

	[Fact]
	public void SavedItemsComeBackWithOneMoreForEachFiveSecondsAwayUpToThirty()
	{
		Action away(int seconds) => () =>
		{
			// dateTime is saved as a tick count that lies the given number of seconds before now.
			PlayerPrefs.SetString("dateTime", (DateTime.Now.Ticks - seconds * TimeSpan.TicksPerSecond).ToString());
			PlayerPrefs.SetInt("itemNumber0", 1);
			PlayerPrefs.SetFloat("itemX0", 1.5f);
			PlayerPrefs.SetFloat("itemY0", -2f);
		};
		Play.Fresh("Title", away(12));
		Play.Frame();
		var items = UnityEngine.Object.FindObjectsOfType<Item>();
		// Being away 12 s gives the saved item plus 12 / 5 = 2 more, so three items in all.
		Assert.Equal(3, items.Length);
		Assert.Contains(items, i => (Vector2)i.transform.position == new Vector2(1.5f, -2f));
		Assert.Equal(3, Enumerable.Range(0, 30).Count(i => PlayerPrefs.HasKey("itemX" + i)));
		Play.Fresh("Title", away(3600));
		Play.Frame();
		// Being away 3600 s would give 1 + 720 items, which is capped at 30, and waiting another
		// 5.2 s adds none past the cap.
		Assert.Equal(30, UnityEngine.Object.FindObjectsOfType<Item>().Length);
		Play.Wait(5.2f);
		Assert.Equal(30, UnityEngine.Object.FindObjectsOfType<Item>().Length);
	}
}
