/*
 * Checks parts the game modes share: the pause button, the sound of a placed ingredient, a saved
 * int read by a later run, the AR camera manager's per-frame loop, and a rect measured in screen
 * widths.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Play
{
	[Fact]
	public void ThePausePanelHidesThePauseButtonWhileItShows()
	{
		Open("PizzaShape", "5.Minipolis_Cocokin");
		Do("click Paused");
		Assert.False(Shown("Paused"));
		Do("click Resume");
		Assert.True(Shown("Paused"));
	}

	[Fact]
	public void APlacedIngredientSoundsOnlyWhileSoundsAreOn()
	{
		Open("PizzaShape", "5.Minipolis_Cocokin");
		_GamePlay_CocokinBahan game = Get<_GamePlay_CocokinBahan>();
		// The first drop lands while sounds are on and the second after stopAudio has turned them
		// off.
		PizzaShapeTests.RightDrops(1);
		Do("click stopAudio");
		PizzaShapeTests.RightDrops(1);
		Assert.True(Placed(game.bahan[0]).isPlaying);
		Assert.False(Placed(game.bahan[1]).isPlaying);
	}

	static AudioSource Placed(GameObject spot)
	{
		// Single also asserts that the spot holds exactly one child, the placed copy.
		return spot.transform.Cast<Transform>().Single().GetComponent<AudioSource>();
	}

	[Fact]
	public void ASavedIntIsReadBackByTheNextRun()
	{
		SaveData.Save("PizzaShape-Level", 7);
		// Program.Start runs again on the same data folder, as a next run would, so the level
		// shown comes from the saved 7.
		Program.Start();
		Open("PizzaShape", "5.Minipolis_Cocokin");
		Assert.Equal("7", Label("Level"));
	}

	[Fact]
	public void SceneViewManagerReadsThisFramesInputAndDraws()
	{
		GameObject go = new GameObject("ARCamera");
		AppManager app = go.AddComponent<AppManager>();
		go.AddComponent<SceneViewManager>().mAppManager = app;
		Do("wait 0.1");
		Assert.True(app.initialized);
		// After the wait, input read and draw both carry the frame before the current count, so
		// the manager ran both in the last frame.
		Assert.Equal(Time.frameCount - 1, app.inputFrame);
		Assert.Equal(Time.frameCount - 1, app.drawnFrame);
	}

	[Fact]
	public void SampleAppUIRectCountsInScreenWidths()
	{
		Rect rect = new SampleAppUIRect(0.1f, 0.1f, 0.5f, 0.2f).rect;
		// Every value counts in screen widths: 0.1 gives 80 for both x and y, so a width of 800,
		// and 0.5 and 0.2 give 400 and 160.
		Assert.Equal(new[] { 80f, 80f, 400f, 160f }, new[] { rect.x, rect.y, rect.width, rect.height });
	}
}
