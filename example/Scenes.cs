// The host's scene list, as the build settings hold it. Scene files are not written here: each scene
// is built in code from the objects its scripts read, with the field values a scene file would set.
using System;
using System.Collections.Generic;
using UnityEngine;

// A button: when clicked, it calls the handler that NGUI's button would call.
public class Button : MonoBehaviour
{
	public Action onClick;
}

// Marks what the host prints as a panel while it shows.
public class Panel : MonoBehaviour { }

/// <summary>
/// Each scene method runs while Engine's building flag is set, so Engine.Refresh returns at once
/// and no Awake or OnEnable runs until LoadLevel wakes the finished tree; scripts therefore see
/// every field set here before they wake.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each button made by Btn adds its UIPlaySound here; Game clears the list first and hands what
	/// it then collects to gp.allSoundButton.
	/// </summary>
	static List<UIPlaySound> sounds = new List<UIPlaySound>();

	public static void Register()
	{
		// The list position is the index LoadLevel takes, not the number in the name:
		// 5.Minipolis_Cocokin is scene 1 and 3.Miniapolis_Photo is scene 3. LoadLevelAsync looks
		// scenes up by this name.
		Engine.scenes.Clear();
		Engine.scenes.Add(new KeyValuePair<string, Action>("0.Menu", Menu));
		Engine.scenes.Add(new KeyValuePair<string, Action>("5.Minipolis_Cocokin", PizzaShape));
		Engine.scenes.Add(new KeyValuePair<string, Action>("4.Minipolis_MakingPizza", PizzaMath));
		Engine.scenes.Add(new KeyValuePair<string, Action>("3.Miniapolis_Photo", Photo));
	}

	/// <summary>
	/// Objects with no parent are roots; LoadLevel wakes each root and, through it, its children.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The Panel component is what puts the object on the host's shown line.
	/// </summary>
	static GameObject Show(string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<Panel>();
		return go;
	}

	/// <summary>
	/// The Renderer makes Shown depend on its enabled flag and colour alpha.
	/// </summary>
	static GameObject Sprite(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Btn(string name, GameObject parent, Action click)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Button>().onClick = click;
		sounds.Add(go.AddComponent<UIPlaySound>());
		return go;
	}

	// Label names starting with Great or End sit on those end panels, the others on the HUD.
	static UILabel[] Labels(GameObject hud, GameObject great, GameObject end, params string[] names)
	{
		UILabel[] labels = new UILabel[names.Length];
		for (int i = 0; i < names.Length; i++)
			labels[i] = Obj(names[i], names[i].StartsWith("Great") ? great : names[i].StartsWith("End") ? end : hud).AddComponent<UILabel>();
		return labels;
	}

	/// <summary>
	/// The one marker object that the track and lose commands find.
	/// </summary>
	static void Target()
	{
		Obj("ImageTarget", null).AddComponent<DefaultTrackableEventHandler>();
	}

	static void Menu()
	{
		HowToPlay h = Obj("HowToPlay", null).AddComponent<HowToPlay>();
		h.menuA = Show("Menu", h.gameObject);
		Btn("PizzaShape", h.menuA, h.PizzaShape);
		Btn("PizzaMatch", h.menuA, h.PizzaMatch);
		Btn("Photo", h.menuA, h.Photo);
		Btn("HowTo", h.menuA, h.HowTo);
		h.menuB = Show("HowToPanel", h.gameObject);
		h.menu = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			h.menu[i] = Sprite("Slide" + (i + 1), h.menuB);
			h.menu[i].AddComponent<Panel>();
			// Only Slide1 starts visible; the others sit at x 5 with alpha 0, so Shown leaves them
			// out.
			if (i == 0) continue;
			h.menu[i].transform.position = new Vector3(5, 0, 0);
			h.menu[i].renderer.material.color.a = 0;
		}
		h.btNext = Btn("Next", h.menuB, h.GeserKanan);
		h.btPrev = Btn("Prev", h.menuB, h.GeserKiri);
		Btn("HowToBack", h.menuB, h.HowToBack);
		h.preLoading = Obj("Loading", h.gameObject).AddComponent<UISlider>();
	}

	// What both games hold: music, HUD, pause panel, end panels, hearts, "Unlocked", ingredient buttons.
	static void Game<T>(dynamic gp, string save, string[] items, string[] prefabs, params string[] labels) where T : UIDragDropItem, new()
	{
		sounds.Clear();
		GameObject root = ((Component)gp).gameObject;
		root.AddComponent<AudioSource>();
		GameObject hud = Obj("HUD", root);
		// The lambdas bind gp's methods only when a button is clicked.
		GameObject pause = Btn("Paused", hud, () => gp.Paused());
		Btn("stopMusic", hud, () => gp.stopMusic());
		Btn("stopAudio", hud, () => gp.stopAudio());
		Btn("backMaineMenu", hud, () => gp.backMaineMenu());
		// The pause panel starts inactive, so neither it nor its Resume button is listed until it
		// is made active.
		GameObject pauseUI = Show("PausePanel", root, false);
		pauseUI.AddComponent<ActiveDeactive>().objectActive = pause;
		Btn("Resume", pauseUI, () => gp.Paused());
		GameObject great = Show("End_Great", root);
		Btn("NextStage", great, () => gp.NextStage());
		GameObject timeUp = Show("End_TimeUP", root);
		// Great_End has no Panel, so only its two children are printed; all three hang under
		// End_TimeUP.
		GameObject ends = Obj("Great_End", timeUp);
		Show("Wrong_end", ends);
		Show("TimesUp_end", ends);
		Btn("Retry", timeUp, () => gp.Retry());
		Btn("backMaineMenu", timeUp, () => gp.backMaineMenu());
		gp.pauseUI = pauseUI;
		gp.End_Great = great;
		gp.End_TimeUP = timeUp;
		gp.tweenHati = new TweenScale[3];
		for (int i = 0; i < 3; i++) gp.tweenHati[i] = Show("Hati" + (i + 1), hud).AddComponent<TweenScale>();
		gp.hatiSound = Obj("HatiSound", root).AddComponent<AudioSource>();
		// Unlocked starts inactive; its TweenScale grows it to twice its size when played.
		GameObject unlocked = Show("Unlocked", root, false);
		unlocked.AddComponent<BahanMasuk>();
		unlocked.AddComponent<UIPlayTween>();
		unlocked.AddComponent<TweenScale>().to = Vector3.one * 2f;
		unlocked.AddComponent<AudioSource>();
		gp.AnimUnlocked = unlocked;
		UILabel[] uiLabel = Labels(hud, great, timeUp, labels);
		gp.uiLabel = uiLabel;
		// One tween on the Point label is shared by every ingredient's drag script through
		// pointAnim.
		TweenScale point = uiLabel[1].gameObject.AddComponent<TweenScale>();
		point.to = Vector3.one * 1.5f;
		// Keys are the save name plus a suffix, such as PizzaShape-Level and PizzaShape-Score.
		gp.saveLevel = save + "-Level";
		gp.saveScore = save + "-Score";
		gp.saveUnlock = save + "-Unlock";
		gp.saveHati = save + "-Hati";
		GameObject tray = Obj("Bahan", hud);
		GameObject[] btBahan = new GameObject[5];
		// items and prefabs are matched by index, and each needs at least five entries; the third
		// to fifth buttons also get an inactive Lock child, the first two do not.
		for (int i = 0; i < 5; i++)
		{
			btBahan[i] = Sprite(items[i], tray);
			btBahan[i].AddComponent<Collider>();
			if (i > 1) Obj("Lock", btBahan[i], false);
			// The prefab lies outside the scene, so it gets no messages and Find misses it; a drop
			// makes an in-scene copy of it.
			GameObject prefab = Engine.Prefab(prefabs[i]);
			prefab.AddComponent<Renderer>();
			prefab.AddComponent<AudioSource>();
			prefab.AddComponent<BahanMasuk>();
			// dynamic because the constraint only knows UIDragDropItem, while prefab and pointAnim
			// are members of T.
			dynamic drag = btBahan[i].AddComponent<T>();
			drag.prefab = prefab;
			drag.pointAnim = point;
		}
		gp.btBahan = btBahan;
		// Holds the buttons made since sounds was cleared at the top of this method.
		gp.allSoundButton = sounds.ToArray();
	}

	static void PizzaShape()
	{
		_GamePlay_CocokinBahan gp = Obj("GamePlay", null).AddComponent<_GamePlay_CocokinBahan>();
		// These names serve both as the prefab names and as the names of the 1x1 textures below.
		string[] isi = { "isi_mushrom", "isi_cheese", "isi_daging", "isi_paprika", "isi_tomat" };
		Game<ExampleDragDropItem_Cocokin>(gp, "PizzaShape", new[] { "Mushroom", "Cheese", "Pepperoni", "Pepper", "Tomato" }, isi,
			"Timer", "Point", "GreatLevel", "EndLevel", "Score", "GreatScore", "EndScore", "Level");
		gp.textBahan = Array.ConvertAll(isi, n => new Texture2D(1, 1, TextureFormat.RGB24, false) { name = n });
		GameObject pizza = Sprite("Pizza", null);
		// The pizza's spin starts disabled; its rate is a tenth of a turn a second about z.
		Spin spin = pizza.AddComponent<Spin>();
		spin.rotationsPerSecond = new Vector3(0, 0, 0.1f);
		spin.enabled = false;
		gp.bahan = new GameObject[8];
		// Eight spots, Spot1 to Spot8, each a drop surface with its own renderer.
		for (int i = 0; i < 8; i++)
		{
			gp.bahan[i] = Sprite("Spot" + (i + 1), pizza);
			gp.bahan[i].AddComponent<ExampleDragDropSurface>();
		}
	}

	static void PizzaMath()
	{
		_GamePlay_MakingPizza gp = Obj("GamePlay", null).AddComponent<_GamePlay_MakingPizza>();
		Game<ExampleDragDropItem_Making>(gp, "PizzaMath", new[] { "Cheese", "Mushroom", "Tomato", "Pepper", "Pepperoni" },
			new[] { "isi_cheese", "isi_mushrom", "isi_tomat", "isi_paprika", "isi_daging" },
			"Timer", "Point", "Score", "Level", "PepperoniLeft", "MushroomLeft", "CheeseLeft", "PepperLeft", "TomatoLeft", "GreatScore", "GreatLevel", "EndScore", "EndLevel");
		// PizzaMath has one drop surface, the whole pizza, plus a notice panel with a close
		// button.
		gp.pizzaPolos = Sprite("Pizza", null);
		gp.pizzaPolos.AddComponent<ExampleDragDropSurface>();
		gp.notifAwal = Show("Notice", null);
		Btn("closeNotif", gp.notifAwal, gp.closeNotif);
		Target();
	}

	static void Photo()
	{
		_GamePlay gp = Obj("GamePlay", null).AddComponent<_GamePlay>();
		GameObject hud = Obj("HUD", gp.gameObject);
		gp.UIstargame = Show("StartPanel", gp.gameObject);
		Btn("Start", gp.UIstargame, () => gp.PauseGameStart(gp.UIstargame, false));
		gp.End_Great = Show("End_Great", gp.gameObject);
		Btn("NextStage", gp.End_Great, gp.NextStage);
		GUI_photo photo = Obj("GUI_photo", null).AddComponent<GUI_photo>();
		photo.gameObject.AddComponent<AudioSource>();
		// The photo button starts inactive.
		photo.BtPhoto = Btn("btPhoto", gp.End_Great, photo.TakePhoto);
		photo.BtPhoto.SetActive(false);
		Btn("Exit", gp.End_Great, photo.ExitMainMenu);
		gp.End_TimeUP = Show("End_TimeUP", gp.gameObject);
		Btn("retry", gp.End_TimeUP, gp.retry);
		Btn("mainmenu", gp.End_TimeUP, gp.mainmenu);
		gp._uiLabel = Labels(hud, gp.End_Great, gp.End_TimeUP, "Timer", "Score", "Stage", "GreatScore", "EndScore", "StartStage", "GreatStage", "Point");
		TweenScale point = gp._uiLabel[7].gameObject.AddComponent<TweenScale>();
		point.to = Vector3.one * 1.5f;
		GameObject pizza = Sprite("Pizza", null);
		pizza.AddComponent<ExampleDragDropSurface>();
		// Slots 0 to 4 hold the five toppings on the pizza, all inactive; slots 5 to 10 hold
		// Recipe1 to Recipe6 on the HUD, of which only Recipe1 starts active.
		gp.isi = new GameObject[11];
		string[] toppings = { "1_Mushroom", "2_Cheese", "3_Tomatoes", "4_Peppers", "5_Pepperoni" };
		for (int i = 0; i < 5; i++)
		{
			// Substring(2) drops the number prefix, so "1_Mushroom" names the pizza topping
			// Mushroom while the HUD item keeps the full name.
			gp.isi[i] = Show(toppings[i].Substring(2), pizza, false);
			GameObject item = Sprite(toppings[i], hud);
			item.AddComponent<Collider>();
			ExampleDragDropItem_Cheese drag = item.AddComponent<ExampleDragDropItem_Cheese>();
			drag.topping = gp.isi[i];
			drag.pointAnim = point;
		}
		for (int i = 5; i < 11; i++) gp.isi[i] = Show("Recipe" + (i - 4), hud, i == 5);
		Target();
	}
}
