/*
 * Drives the main menu through the host's commands. The tests cover the values a first start
 * saves, the how-to panel and its slides, the delay before a game mode's scene loads, and the back
 * key.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstStartSavesLevelOneAndThreeHeartsForBothGames()
	{
		// A first start saves level 1 and 3 hearts for each of the two modes.
		Assert.Equal(new[] { 1, 3, 1, 3 }, new[] { PlayerPrefs.GetInt("PizzaShape-Level"), PlayerPrefs.GetInt("PizzaShape-Hati"), PlayerPrefs.GetInt("PizzaMath-Level"), PlayerPrefs.GetInt("PizzaMath-Hati") });
		Assert.False(Shown("HowToPanel"));
		Assert.Equal(0, Get<UISlider>().alpha);
	}

	[Fact]
	public void HowToSwapsWithTheMenuAndBack()
	{
		Do("click HowTo");
		Assert.True(Shown("HowToPanel"));
		Assert.False(Shown("Menu"));
		Do("click HowToBack");
		Assert.True(Shown("Menu"));
		Assert.False(Shown("HowToPanel"));
	}

	[Fact]
	public void SlidesMoveAndTheEndButtonsHide()
	{
		// Do returns the screen after its last command, so on the first slide the listed buttons
		// have no Prev.
		Assert.Contains("buttons: Next HowToBack", Do("click HowTo"));
		Do("click Next");
		Assert.Equal(0, GameObject.Find("Slide2").transform.position.x);
		// Each Next moves every slide 5 to the left, so Slide1 sits at -5 when Slide2 is at 0.
		Assert.Equal(-5, GameObject.Find("Slide1").transform.position.x);
		Assert.Contains("buttons: Prev HowToBack", Do("click Next"));
		Do("click Prev");
		Assert.Equal(0, GameObject.Find("Slide2").transform.position.x);
		Assert.Equal(5, GameObject.Find("Slide3").transform.position.x);
	}

	[Fact]
	public void AModeLoadsOnceTheLoadStandsAtNineTenthsForTwoSeconds()
	{
		Assert.Contains("Loading=1.00", Do("click PizzaShape"));
		// The second click comes with no wait between, and the scene that then loads is
		// PizzaShape's, so the second click does not change the first choice.
		Do("click PizzaMatch", "wait 1.9");
		Assert.Equal("0.Menu", Application.loadedLevelName);
		Do("wait 0.1");
		// The scene changes only 2 s after the click: at 1.9 s the menu is still loaded.
		Assert.Equal("5.Minipolis_Cocokin", Application.loadedLevelName);
	}

	[Fact]
	public void TheBackKeyQuits()
	{
		Assert.Equal("The game quits.", Do("back"));
	}
}
