/*
 * Plays the photo mode through its five stages. Each stage has a fixed recipe of toppings to drag
 * onto the pizza and a timer that runs only while the marker is tracked. A stage ends with a great
 * panel once the recipe is complete, or with a time-up panel. After the fifth stage a photo can be
 * taken and is saved as a PNG in the data folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PhotoTests : Play
{
	/// <summary>
	/// The recipes are listed in stage order, and the fifth holds all five toppings, so it also
	/// serves as the set of every topping.
	/// </summary>
	static string[][] recipes = { new[] { "2_Cheese", "5_Pepperoni" }, new[] { "4_Peppers", "3_Tomatoes" }, new[] { "2_Cheese", "5_Pepperoni", "1_Mushroom" },
		new[] { "2_Cheese", "4_Peppers", "1_Mushroom", "3_Tomatoes" }, new[] { "1_Mushroom", "2_Cheese", "3_Tomatoes", "4_Peppers", "5_Pepperoni" } };

	static void Open()
	{
		Open("Photo", "3.Miniapolis_Photo");
	}

	static void PlayStage(int stage)
	{
		Do("click Start");
		foreach (string topping in recipes[stage - 1]) Do("drag " + topping + " Pizza");
		// The end panel appears only about two seconds after the recipe is complete, so 2.1 s is
		// waited.
		Do("wait 2.1");
	}

	[Fact]
	public void StartHidesTheStartPanelAndTheTimerRunsWhileTracked()
	{
		Open();
		Do("click Start", "wait 1");
		Assert.False(Shown("StartPanel"));
		// Without a track command the timer holds at the stage's starting 10 s.
		Assert.Equal("00:10", Label("Timer"));
		Do("track", "wait 1.5");
		// Tracked for 1.5 s, 8.5 s are left and the label shows 00:08.
		Assert.Equal("00:08", Label("Timer"));
		Get<_GamePlay>().bataswaktu = 70;
		// Setting bataswaktu to 70 while 1.52 s have passed leaves 68.48 s, shown as 01:08.
		Assert.Contains("Timer=01:08", Do("wait 0.02"));
	}

	[Fact]
	public void ANeededToppingScoresOnceAWrongOneCostsAndTheRecipeEndsTheStage()
	{
		Open();
		Do("click Start", "drag 2_Cheese Pizza", "drag 2_Cheese Pizza");
		Assert.True(Shown("Cheese"));
		// Dragging the same needed topping a second time adds nothing, so one needed topping gives
		// 500.
		Assert.Equal("500", Label("Score"));
		Do("drag 1_Mushroom Pizza");
		Assert.False(Shown("Mushroom"));
		// A topping outside the recipe takes 500 and is not shown on the pizza.
		Assert.Equal("0", Label("Score"));
		Do("drag 5_Pepperoni Pizza", "wait 1.9");
		Assert.False(Shown("End_Great"));
		Do("wait 0.2");
		Assert.True(Shown("End_Great"));
	}

	[Fact]
	public void EachStageTakesItsOwnRecipeAndTheFifthOffersAPhoto()
	{
		Open();
		for (int stage = 1; stage <= 5; stage++)
		{
			Assert.True(Shown("Recipe" + stage));
			// wrong is the first topping missing from this stage's recipe, or null at stage 5,
			// where every topping is needed.
			string wrong = recipes[4].Except(recipes[stage - 1]).FirstOrDefault();
			int score = _GamePlay.score;
			if (wrong != null) Do("click Start", "drag " + wrong + " Pizza");
			// score is a static, so it carries from stage to stage, and the wrong drop costs 500
			// before the stage is played.
			Assert.Equal(wrong == null ? score : score - 500, _GamePlay.score);
			PlayStage(stage);
			Assert.True(Shown("End_Great"));
			Assert.All(recipes[stage - 1], t => Assert.True(Shown(t.Substring(2))));
			if (stage < 5) Do("click NextStage");
		}
		Assert.True(Shown("btPhoto") && !Shown("NextStage"));
	}

	[Fact]
	public void NextStageAddsAThousandAndASecondTimeUpEndsAndRetryStartsAgain()
	{
		Open();
		PlayStage(1);
		Do("click NextStage");
		// Stage 1's two toppings give 1000, and NextStage adds another 1000.
		Assert.Equal(2000, _GamePlay.score);
		Assert.True(Shown("Recipe2") && !Shown("Recipe1") && !Shown("Cheese"));
		// Stage 2 starts with 11 s on the timer, one more than stage 1.
		Assert.Contains("Timer=00:11", Do("click Start"));
		Do("track", "wait 11.1");
		Assert.True(Shown("End_TimeUP"));
		Do("click retry");
		Assert.Equal("3.Miniapolis_Photo", Application.loadedLevelName);
		// Retry reloads the scene and puts the static stage back to 1.
		Assert.Equal(1, _GamePlay.stage);
		Assert.True(Shown("StartPanel") && Shown("Recipe1"));
		// The marker is still tracked from before the retry, so 10.1 s runs out stage 1's 10 s and
		// brings up the mainmenu button.
		Do("click Start", "wait 10.1", "click mainmenu");
		Assert.Equal("0.Menu", Application.loadedLevelName);
	}

	[Fact]
	public void APhotoGoesToTheGalleryAndExitGoesToTheMenu()
	{
		Open();
		for (int stage = 1; stage <= 5; stage++)
		{
			if (stage > 1) Do("click NextStage");
			PlayStage(stage);
		}
		Do("click btPhoto");
		Assert.False(Shown("btPhoto"));
		// The shutter sound plays while the photo button is hidden, and the button shows again
		// after a frame.
		Assert.True(Get<GUI_photo>().audio.isPlaying);
		// A second photo is taken so that the folder holds two files.
		Do("wait 0.02", "click btPhoto", "wait 0.02");
		Assert.True(Shown("btPhoto"));
		string[] photos = Directory.GetFiles(Path.Combine(data, "Miniapolis")).Select(Path.GetFileName).ToArray();
		Assert.All(photos, p => Assert.Matches(@"^Miniapolis-\d{7}\.png$", p));
		// Index 17 is the last of the seven digits after Miniapolis-, and the two files end in 0
		// and 1.
		Assert.Equal(new[] { '0', '1' }, photos.Select(p => p[17]).OrderBy(c => c));
		byte[] png = File.ReadAllBytes(Path.Combine(data, photos[0]));
		// Bytes 16 to 23 of a PNG hold the image's width and height.
		Assert.Equal(new byte[] { 0, 0, 3, 32, 0, 0, 1, 224 }, png.Skip(16).Take(8));
		Do("click Exit");
		Assert.Equal("0.Menu", Application.loadedLevelName);
	}
}
