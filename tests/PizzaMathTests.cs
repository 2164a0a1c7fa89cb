/*
 * Plays the pizza-math mode. The game keeps in statics how many of each ingredient are still asked
 * for, and each drag onto the pizza places a copy and counts that ingredient down. The tests cover
 * the first-visit notice, hearts lost to extra drops, a timer that runs only while tracked, and
 * winning once every count is zero. They also cover tomato unlocking at level 10 and the pause,
 * sound, retry and back controls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PizzaMathTests : Play
{
	/// <summary>
	/// items follows the order of Counts, so items[i] names the ingredient whose count is
	/// Counts()[i].
	/// </summary>
	static string[] items = { "Cheese", "Mushroom", "Tomato", "Pepper", "Pepperoni" };

	static int[] Counts()
	{
		return new[] { _GamePlay_MakingPizza.jmlKeju, _GamePlay_MakingPizza.jmlJamur, _GamePlay_MakingPizza.jmlTomate, _GamePlay_MakingPizza.jmlPaprika, _GamePlay_MakingPizza.jmlPaperoni };
	}

	static _GamePlay_MakingPizza Game()
	{
		return Get<_GamePlay_MakingPizza>();
	}

	static void Win()
	{
		for (int i = 0; i < 5; i++)
			while (Counts()[i] > 0) Assert.StartsWith("==", Do("drag " + items[i] + " Pizza"));
	}

	static void OpenStarted()
	{
		Open("PizzaMatch", "4.Minipolis_MakingPizza");
		// On a first visit closeNotif starts the game, and track lets the timer run.
		Do("click closeNotif", "track");
	}

	[Fact]
	public void TheFirstVisitWaitsForTheNoticeAndLaterVisitsStartAtOnce()
	{
		Open("PizzaMatch", "4.Minipolis_MakingPizza");
		Assert.True(Shown("Notice"));
		Assert.False(_GamePlay_MakingPizza.starGame);
		// At level 1 only the first two ingredients are asked for, one or two of each, and the
		// other three counts are zero.
		Assert.All(Counts().Take(2), c => Assert.InRange(c, 1, 2));
		Assert.Equal(new[] { 0, 0, 0 }, Counts().Skip(2));
		Assert.Equal(Counts()[0].ToString(), Label("CheeseLeft"));
		Do("click closeNotif");
		Assert.False(Shown("Notice"));
		Assert.True(_GamePlay_MakingPizza.starGame);
		Do("click backMaineMenu");
		// On a second visit the notice is skipped and the game starts at once.
		Open("PizzaMatch", "4.Minipolis_MakingPizza");
		Assert.False(Shown("Notice"));
		Assert.True(_GamePlay_MakingPizza.starGame);
	}

	[Fact]
	public void ADropPlacesACopyAndEachOneMoreThanAskedCostsAHeart()
	{
		OpenStarted();
		int cheese = Counts()[0];
		Do("drag Cheese Pizza");
		GameObject placed = GameObject.FindGameObjectsWithTag("Isi").Single();
		// The placed copy is a clone of the ingredient prefab tagged Isi, parented to Pizza and
		// scaled to 0.1.
		Assert.Equal(new object[] { "isi_cheese(Clone)", "Pizza", 0.1f }, new object[] { placed.name, placed.transform.parent.gameObject.name, placed.transform.localScale.x });
		Assert.Equal(cheese - 1, Counts()[0]);
		Assert.Equal("100", Label("Score"));
		while (Counts()[0] > 0) Do("drag Cheese Pizza");
		Do("drag Cheese Pizza");
		// Each asked-for drop scores 100 and the first extra drop costs 50; with 2 cheese the
		// score is 200 - 50 = 150.
		Assert.Equal((cheese * 100 - 50).ToString(), Label("Score"));
		// The extra drop also takes a heart, shrinking the third heart to scale 0.
		Assert.Equal(0, Game().tweenHati[2].transform.localScale.x);
		Do("drag Cheese Pizza", "drag Cheese Pizza");
		Assert.Equal(0, _GamePlay_MakingPizza.hati);
		// Two more extra drops take the last two hearts, and at zero hearts the wrong-drop end
		// shows rather than time-up.
		Assert.True(Shown("Wrong_end") && !Shown("TimesUp_end"));
	}

	[Fact]
	public void TheTimerRunsOnlyWhileTrackedUntilTimeUp()
	{
		Open("PizzaMatch", "4.Minipolis_MakingPizza");
		// Level 1 starts with 30 s; setting bataswaktu to 90 before the notice is closed makes it
		// 01:30.
		Assert.Equal("00:30", Label("Timer"));
		Game().bataswaktu = 90;
		Do("click closeNotif", "wait 1");
		// The timer holds while untracked.
		Assert.Equal("01:30", Label("Timer"));
		Do("track", "wait 1.5", "lose", "wait 1");
		// Tracked for 1.5 s, then lost for 1 s, leaves 88.5 s, shown as 01:28.
		Assert.Equal("01:28", Label("Timer"));
		// 88.6 s tracked passes the 88.5 s left, so time runs out.
		Do("track", "wait 88.6");
		Assert.True(Shown("End_TimeUP") && Shown("TimesUp_end") && !Shown("Wrong_end"));
	}

	[Fact]
	public void EveryCountAtZeroWinsAndNextStageSetsNewCounts()
	{
		OpenStarted();
		Win();
		Assert.True(Shown("End_Great"));
		// GreatLevel shows the level just won.
		Assert.Equal("1", Label("GreatLevel"));
		Do("click NextStage");
		// NextStage removes every placed copy, draws new counts, and saves level 2.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Isi"));
		Assert.All(Counts().Take(2), c => Assert.InRange(c, 1, 2));
		Assert.Equal("2", Label("Level"));
		Assert.Equal(2, PlayerPrefs.GetInt("PizzaMath-Level"));
	}

	[Fact]
	public void LevelTenGivesAHeartBackAndTomato()
	{
		SaveData.Save("PizzaMath-Level", 9);
		SaveData.Save("PizzaMath-Unlock", 2);
		SaveData.Save("PizzaMath-Hati", 2);
		OpenStarted();
		// At level 9 with unlock 2, tomato is still locked and its drag is refused.
		Assert.Equal("Tomato can't be dragged.", Do("drag Tomato Pizza"));
		Win();
		Do("click NextStage");
		// Reaching level 10 restores the third heart and unlocks tomato, so a tomato count is
		// asked for, and unlock 3 and hearts 3 are saved.
		Assert.Equal(1, Game().tweenHati[2].transform.localScale.x);
		Assert.True(Counts()[2] > 0);
		Assert.False(Game().btBahan[2].transform.FindChild("Lock").gameObject.activeSelf);
		Assert.Equal(new[] { 10, 3, 3 }, new[] { PlayerPrefs.GetInt("PizzaMath-Level"), PlayerPrefs.GetInt("PizzaMath-Unlock"), PlayerPrefs.GetInt("PizzaMath-Hati") });
	}

	[Fact]
	public void PauseMusicSoundsRetryMenuAndBack()
	{
		SaveData.Save("PizzaMath-Level", 5);
		SaveData.Save("PizzaMath-Unlock", 2);
		OpenStarted();
		Do("click Paused");
		string timer = Label("Timer");
		Do("wait 2");
		// While paused the timer does not move.
		Assert.Equal(timer, Label("Timer"));
		Do("click Resume", "click stopMusic");
		Assert.False(Game().audio.enabled);
		Do("click stopMusic", "click stopAudio");
		Assert.True(Game().audio.enabled);
		// stopMusic switches the game's AudioSource off and then back on, and stopAudio disables
		// every sound button.
		Assert.All(Game().allSoundButton, b => Assert.False(b.enabled));
		while (Counts()[0] > 0) Do("drag Cheese Pizza");
		// Once cheese is used up, three extra drops take all three hearts, and Retry then saves
		// level 1 and 3 hearts again in place of level 5.
		Do("drag Cheese Pizza", "drag Cheese Pizza", "drag Cheese Pizza", "click Retry");
		Assert.Equal(new[] { 1, 3 }, new[] { PlayerPrefs.GetInt("PizzaMath-Level"), PlayerPrefs.GetInt("PizzaMath-Hati") });
		Assert.Equal("1", Label("Level"));
		Do("drag Cheese Pizza", "click backMaineMenu");
		// Going back to the menu sets the static score to 0.
		Assert.Equal(0, _GamePlay_MakingPizza.score);
		Open("PizzaMatch", "4.Minipolis_MakingPizza");
		// In a game the back key returns to the menu rather than quitting.
		Do("back");
		Assert.Equal("0.Menu", Application.loadedLevelName);
	}
}
