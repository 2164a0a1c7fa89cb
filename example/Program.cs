// The host: plays Unity's part for the scripts in src/. It loads scene 0, then reads the player's
// commands, one a line, runs the frames and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		// Builds and wakes scene 0 and runs its first frame, so the first screen printed already
		// shows what the Start methods set up.
		Start();
		Console.WriteLine(Screen());
		string line;
		// Stops when a script calls Application.Quit or input ends; quit is checked before each
		// read, so no line is read after the game quits.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line));
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.LoadLevel(0);
		Engine.Frame();
	}

	// Runs one command and at least one frame after it, and returns what the screen shows.
	public static string Do(string line)
	{
		// Splits on spaces and drops empty entries, so "drag  Cheese   Spot1" reads as three
		// words. An empty line gives back an empty string and runs no frame.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Scenes load at the end of a frame; if the count changes during the command, one more
		// frame runs so the new scene's Start methods run before the screen is read.
		int loads = Engine.loads;
		string said = word.Length == 0 ? "" : Command(word[0], word.Skip(1).ToArray());
		// A non-null answer is an error or unknown-command message, returned as it is with no
		// further frame.
		if (said != null) return said;
		if (Engine.loads != loads && !Engine.quit) Engine.Frame();
		return Engine.quit ? "The game quits." : Screen();
	}

	static string Command(string verb, string[] args)
	{
		float seconds;
		if (verb == "click" && args.Length == 1)
		{
			// Only active objects are searched, and the first with that name wins; the handler is
			// called even when scale or alpha hides the button from the screen.
			Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == args[0]);
			if (button == null) return "No button " + args[0] + " is shown.";
			button.onClick();
		}
		else if (verb == "drag" && (args.Length == 1 || args.Length == 2))
		{
			UIDragDropItem item = Object.FindObjectsOfType<UIDragDropItem>().FirstOrDefault(i => i.gameObject.name == args[0]);
			if (item == null) return "No item " + args[0] + " is shown.";
			// Of the spots with that name, one that still shows its picture first.
			ExampleDragDropSurface spot = args.Length < 2 ? null : Object.FindObjectsOfType<ExampleDragDropSurface>()
				.Where(s => s.gameObject.name == args[1]).OrderBy(s => !s.renderer.enabled).FirstOrDefault();
			if (args.Length == 2 && spot == null) return "No spot " + args[1] + " is shown.";
			// Drag refuses an item that is inactive or whose collider is missing or disabled; a
			// null spot lets the item go over nothing.
			if (!item.Drag(spot == null ? null : spot.gameObject)) return args[0] + " can't be dragged.";
		}
		else if (verb == "wait" && args.Length == 1 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds > 0)
		{
			// Runs the seconds divided by the 0.02 time step, rounded, as frames: "wait 1.5" runs
			// 75 frames and "wait 0.005" runs none. No extra frame follows.
			Engine.Run(seconds);
			return null;
		}
		else if (verb == "back" && args.Length == 0)
		{
			// Held only for the next frame, because Frame clears heldKey at its end.
			Engine.heldKey = KeyCode.Escape;
		}
		else if ((verb == "track" || verb == "lose") && args.Length == 0)
		{
			// Takes the first marker handler among active objects; track and lose call its found
			// and lost handlers directly.
			DefaultTrackableEventHandler target = Object.FindObjectsOfType<DefaultTrackableEventHandler>().FirstOrDefault();
			if (target == null) return "There is no marker to track here.";
			if (verb == "track") target.OnTrackingFound();
			else target.OnTrackingLost();
		}
		else return "Unknown command: " + string.Join(" ", new[] { verb }.Concat(args)) + " (click NAME, drag ITEM [SPOT], wait SECONDS, back, track, lose)";
		Engine.Frame();
		return null;
	}

	static bool Shown(Component c)
	{
		GameObject go = c.gameObject;
		// Hidden when the x scale is 0, or, for an object with a renderer, when that renderer is
		// disabled or its colour alpha is 0; an object without a renderer counts only on scale.
		// Example: Slide2 starts with alpha 0 and is left out.
		return go.transform.localScale.x != 0 && (go.renderer == null || go.renderer.enabled && go.renderer.material.color.a > 0);
	}

	static string Names<T>(Func<T, bool> which) where T : Component
	{
		return string.Join(" ", Object.FindObjectsOfType<T>().Where(c => Shown(c) && which(c)).Select(c => c.gameObject.name));
	}

	public static string Screen()
	{
		// Only active objects are listed, each filtered by Shown, and drag items also need an
		// enabled collider. Labels with blank text and sliders with alpha 0 are left out; slider
		// values print with two decimals, such as Loading=0.90.
		return "== " + Application.loadedLevelName + " ==" +
			"\nshown: " + Names<Panel>(p => true) +
			"\nbuttons: " + Names<Button>(b => true) +
			"\ndrag: " + Names<UIDragDropItem>(i => i.collider.enabled) + " | spots: " + Names<ExampleDragDropSurface>(s => true) +
			"\nlabels: " + string.Join(" ", Object.FindObjectsOfType<UILabel>().Where(l => !string.IsNullOrWhiteSpace(l.text)).Select(l => l.gameObject.name + "=" + l.text)
				.Concat(Object.FindObjectsOfType<UISlider>().Where(s => s.alpha > 0).Select(s => s.gameObject.name + "=" + s.value.ToString("0.00", CultureInfo.InvariantCulture))));
	}
}
