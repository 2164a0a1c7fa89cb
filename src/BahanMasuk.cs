/*
 * On enable, plays this object's audio when a started game mode's bAudio flag is false, and plays
 * forward the UIPlayTween of an object named Unlocked.
 */
using UnityEngine;

public class BahanMasuk : MonoBehaviour {

	void OnEnable () {
		if (!_GamePlay_CocokinBahan.bAudio && _GamePlay_CocokinBahan.starGame) {
			audio.Play();
		}
		else if(!_GamePlay_MakingPizza.bAudio && _GamePlay_MakingPizza.starGame) {
			audio.Play();
		}

		if(gameObject.name == "Unlocked"){
			GetComponent<UIPlayTween>().Play(true);	
			Debug.Log("Masukkk "+gameObject.name);
		}
	}

	void OnDisable(){
		audio.enabled = true;
	}
}
