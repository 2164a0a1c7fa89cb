using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the host does, on a fresh data folder, with the scripts' statics as a
// new run has them, and plays it by the host's commands.
public abstract class Play
{
	protected string data = Directory.CreateTempSubdirectory().FullName;

	protected Play()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
		HowToPlay.newGame = false;
		DefaultTrackableEventHandler.ketrack = false;
		_GamePlay_CocokinBahan.bAudio = _GamePlay_CocokinBahan.pauseGame = _GamePlay_CocokinBahan.starGame = false;
		_GamePlay_MakingPizza.bAudio = _GamePlay_MakingPizza.pauseGame = _GamePlay_MakingPizza.starGame = false;
		_GamePlay._delay = _GamePlay.EndGame = false;
		Program.Start();
	}

	protected static string Do(params string[] commands)
	{
		string screen = null;
		foreach (string command in commands) screen = Program.Do(command);
		return screen;
	}

	protected static T Get<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>()[0];
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	protected static void Open(string mode, string scene)
	{
		Do("click " + mode, "wait 2");
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
