using UnityEngine;

public class SceneViewManager : MonoBehaviour {
	public AppManager mAppManager;
	// Use this for initialization
	void Start () {
		mAppManager.InitManager();
	}
	
	// Update is called once per frame
	void Update () {
		// Input is refreshed first so the manager's update in this frame sees this frame's input.
		InputController.UpdateInput();
		mAppManager.UpdateManager();
	}

	void OnGUI(){
		mAppManager.Draw();
	}
}
