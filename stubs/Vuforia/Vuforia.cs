// Stand-ins for the Vuforia AR camera's parts that src/ uses. Not Vuforia: there is no camera, so
// the host calls OnTrackingFound and OnTrackingLost when the player says the marker is found or
// lost; AppManager and InputController keep only the state a caller can see.
using UnityEngine;

public class DefaultTrackableEventHandler : MonoBehaviour
{
	// True while the marker is tracked.
	public static bool ketrack;

	public void OnTrackingFound()
	{
		ketrack = true;
	}

	public void OnTrackingLost()
	{
		ketrack = false;
	}
}

public static class InputController
{
	// The frame whose input was last refreshed.
	public static int frame = -1;

	public static void UpdateInput()
	{
		frame = Time.frameCount;
	}
}

public class AppManager : MonoBehaviour
{
	public bool initialized;
	// The input frame the manager last read, and the frame it last drew.
	public int inputFrame = -1;
	public int drawnFrame = -1;

	public void InitManager()
	{
		initialized = true;
	}

	public void UpdateManager()
	{
		inputFrame = InputController.frame;
	}

	public void Draw()
	{
		drawnFrame = Time.frameCount;
	}
}
