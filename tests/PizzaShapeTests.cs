/*
 * Plays the pizza-shape mode. Each spot in bahan shows an ingredient's shape, and a drag of the
 * matching ingredient covers the spot with a copy. Level, score, unlocked ingredients and hearts
 * are saved under PizzaShape keys and read when the scene opens. The helpers find the first spot
 * still shown and drag the right or a wrong ingredient onto it. The tests cover scoring, lost
 * hearts, a win after eight matches, unlocks at levels 10 and 20, the time-up and wrong ends, and
 * the pause, sound, retry and back controls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PizzaShapeTests : Play
{
	/// <summary>
	/// Maps each spot's name to the ingredient that matches it.
	/// </summary>
	static Dictionary<string, string> items = new Dictionary<string, string> { { "isi_mushrom", "Mushroom" }, { "isi_cheese", "Cheese" }, { "isi_daging", "Pepperoni" }, { "isi_paprika", "Pepper" }, { "isi_tomat", "Tomato" } };

	static _GamePlay_CocokinBahan Game()
	{
		return Get<_GamePlay_CocokinBahan>();
	}

	static string FreeSpot()
	{
		// A spot's renderer is off once a copy covers it, so the first spot still shown is the
		// next one to fill.
		return Game().bahan.First(s => s.renderer.enabled).name;
	}

	public static void RightDrops(int count)
	{
		for (int i = 0; i < count; i++) Do("drag " + items[FreeSpot()] + " " + FreeSpot());
	}

	static void WrongDrop()
	{
		// Mushroom is dropped unless the spot wants mushroom, in which case cheese is, so the drop
		// never matches.
		Do("drag " + (FreeSpot() == "isi_mushrom" ? "Cheese " : "Mushroom ") + FreeSpot());
	}

	static void Open(int level, int score, int unlock, int hearts)
	{
		SaveData.Save("PizzaShape-Level", level);
		SaveData.Save("PizzaShape-Score", score);
		SaveData.Save("PizzaShape-Unlock", unlock);
		SaveData.Save("PizzaShape-Hati", hearts);
		Open("PizzaShape", "5.Minipolis_Cocokin");
	}

	[Fact]
	public void AStageStartsFromTheSavedProgressAndUnlocksAtLevelTen()
	{
		Open(10, 300, 2, 2);
		Assert.Equal(new[] { "10", "300" }, new[] { Label("Level"), Label("Score") });
		// With unlock 2, only the first three ingredients' shapes appear on the spots.
		Assert.All(Game().bahan, s => Assert.Contains(s.name, new[] { "isi_mushrom", "isi_cheese", "isi_daging" }));
		GameObject unlocked = GameObject.Find("Unlocked");
		// Level 10 unlocks the third ingredient: the Unlocked banner shows at scale 2 with its
		// sound.
		Assert.Equal(2, unlocked.transform.localScale.x);
		Assert.True(unlocked.GetComponent<AudioSource>().isPlaying);
		// Two saved hearts show as the first two hearts at scale 1 and the third at 0.
		Assert.Equal(new[] { 1f, 1f, 0f }, Game().tweenHati.Select(t => t.transform.localScale.x));
		// The third button's lock is hidden, while the fourth and fifth stay locked.
		Assert.Equal(new[] { false, true, true }, Game().btBahan.Skip(2).Select(b => b.transform.FindChild("Lock").gameObject.activeSelf));
		Assert.Equal("Pepper can't be dragged.", Do("drag Pepper " + FreeSpot()));
		Do("wait 1.5");
		// This mode's timer runs with no track command.
		Assert.Equal("00:29", Label("Timer"));
		Game().bataswaktu = 90;
		Assert.Contains("Timer=01:28", Do("wait 0.02"));
	}

	[Fact]
	public void ARightDropScoresAndAWrongOneCostsFiftyAndAHeart()
	{
		Open("PizzaShape", "5.Minipolis_Cocokin");
		RightDrops(1);
		Assert.Equal("100", Label("Score"));
		// A right drop scores 100, hides the spot's shape and puts the ingredient's clone under
		// the spot.
		Assert.False(Game().bahan[0].renderer.enabled);
		Assert.Equal(Game().bahan[0].name + "(Clone)", Game().bahan[0].transform.Cast<Transform>().Single().gameObject.name);
		Do("click stopAudio");
		WrongDrop();
		// With sounds off, a wrong drop takes 50 and the third heart, and the heart sound stays
		// silent.
		Assert.Equal("50", Label("Score"));
		Assert.Equal(0, Game().tweenHati[2].transform.localScale.x);
		Assert.False(Game().hatiSound.isPlaying);
		Do("click stopAudio");
		GameObject covered = Game().bahan[0];
		// The ingredient whose prefab matches the already covered spot is dragged straight onto
		// it.
		Game().btBahan.Single(b => b.GetComponent<ExampleDragDropItem_Cocokin>().prefab.name == covered.name).GetComponent<UIDragDropItem>().Drag(covered);
		Do("wait 0.02");
		// A drop on a spot that is already covered counts as wrong: a second 50 and the second
		// heart are lost, and with sounds back on the heart sound plays.
		Assert.Equal("0", Label("Score"));
		Assert.Equal(0, Game().tweenHati[1].transform.localScale.x);
		Assert.True(Game().hatiSound.isPlaying);
	}

	[Fact]
	public void TheEighthMatchWinsAndNextStageSavesTheNextLevel()
	{
		Open("PizzaShape", "5.Minipolis_Cocokin");
		RightDrops(8);
		Assert.True(Shown("End_Great"));
		// Eight matches at 100 each give 800.
		Assert.Equal(new[] { "1", "800" }, new[] { Label("GreatLevel"), Label("GreatScore") });
		Do("click NextStage");
		Assert.Equal("2", Label("Level"));
		// NextStage shows every spot again with no copy under it.
		Assert.All(Game().bahan, s => Assert.True(s.renderer.enabled && !s.transform.Cast<Transform>().Any()));
		// It also saves level 2, score 800 and three hearts.
		Assert.Equal(new[] { 2, 800, 3 }, new[] { PlayerPrefs.GetInt("PizzaShape-Level"), PlayerPrefs.GetInt("PizzaShape-Score"), PlayerPrefs.GetInt("PizzaShape-Hati") });
	}

	[Fact]
	public void LevelTwentyGivesAHeartBackAFourthIngredientAndAFasterSpin()
	{
		// Opens at level 19 with unlock 3 and two hearts.
		Open(19, 0, 3, 2);
		RightDrops(8);
		Do("click NextStage");
		// Reaching level 20 restores the third heart, unlocks the fourth ingredient and saves
		// unlock 4.
		Assert.Equal(1, Game().tweenHati[2].transform.localScale.x);
		Assert.False(Game().btBahan[3].transform.FindChild("Lock").gameObject.activeSelf);
		Assert.Equal(new[] { 3, 4 }, new[] { PlayerPrefs.GetInt("PizzaShape-Hati"), PlayerPrefs.GetInt("PizzaShape-Unlock") });
		Spin spin = GameObject.Find("Pizza").GetComponent<Spin>();
		Assert.True(spin.enabled);
		// The pizza now spins at 0.02 + (20 / 3) / 150, about 0.0644 on z.
		Assert.Equal(0.02f + (20 / 3f) / 150f, spin.rotationsPerSecond.z);
		Assert.NotEqual(0, spin.transform.rotation.z);
	}

	[Fact]
	public void TimeUpShowsTimesUpEnd()
	{
		Open("PizzaShape", "5.Minipolis_Cocokin");
		// Level 1's 30 s run out by 31.1 s.
		Do("wait 31.1");
		Assert.True(Shown("End_TimeUP") && Shown("TimesUp_end") && !Shown("Wrong_end"));
	}

	[Fact]
	public void AScoreBelowZeroOrNoHeartLeftShowsWrongEnd()
	{
		Open("PizzaShape", "5.Minipolis_Cocokin");
		WrongDrop();
		// From score 0, a wrong drop takes the score below zero and ends the stage at once with
		// the wrong-drop panel.
		Assert.True(Shown("Wrong_end") && !Shown("TimesUp_end"));
		Do("click Retry");
		RightDrops(3);
		WrongDrop();
		WrongDrop();
		// Three right drops give 300; two wrong drops leave 200 and one heart, with no end yet.
		Assert.False(Shown("End_TimeUP"));
		WrongDrop();
		// The third wrong drop takes the last heart at 150, so the end comes from the hearts, not
		// the score.
		Assert.Equal("150", Label("Score"));
		Assert.True(Shown("Wrong_end") && !Shown("TimesUp_end"));
	}

	[Fact]
	public void PauseMusicSoundsRetryMenuAndBack()
	{
		Open(5, 400, 2, 2);
		Do("click Paused");
		string timer = Label("Timer");
		Do("wait 2");
		// The pause panel stays shown and the timer holds while paused.
		Assert.True(Shown("PausePanel"));
		Assert.Equal(timer, Label("Timer"));
		Do("click Resume", "click stopMusic");
		Assert.False(Game().audio.enabled);
		Do("click stopMusic", "click stopAudio");
		Assert.True(Game().audio.enabled);
		Assert.All(Game().allSoundButton, b => Assert.False(b.enabled));
		Do("click stopAudio");
		// A second stopAudio turns the sound buttons back on.
		Assert.All(Game().allSoundButton, b => Assert.True(b.enabled));
		WrongDrop();
		WrongDrop();
		Do("click Retry");
		// Two wrong drops use up the two saved hearts; Retry then saves level 1, score 0 and 3
		// hearts.
		Assert.Equal(new[] { 1, 0, 3 }, new[] { PlayerPrefs.GetInt("PizzaShape-Level"), PlayerPrefs.GetInt("PizzaShape-Score"), PlayerPrefs.GetInt("PizzaShape-Hati") });
		Assert.Equal("1", Label("Level"));
		RightDrops(1);
		Do("click backMaineMenu");
		Assert.Equal("0.Menu", Application.loadedLevelName);
		// Going back to the menu sets the static score to 0.
		Assert.Equal(0, _GamePlay_CocokinBahan.score);
		Open("PizzaShape", "5.Minipolis_Cocokin");
		// In a game the back key returns to the menu rather than quitting.
		Do("back");
		Assert.Equal("0.Menu", Application.loadedLevelName);
	}
}
