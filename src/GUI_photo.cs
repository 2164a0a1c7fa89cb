/*
 * Takes a screenshot when the photo button is pressed: the button is hidden and a sound plays.
 * SavePhoto then writes the frame as a PNG and copies it to the device gallery before showing the
 * button again. takePhoto stays true until TakePicture clears it.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class GUI_photo : MonoBehaviour {
	GameObject plane;
	public GameObject BtPhoto;
	int Count;
	string Tanggal;
	Texture2D tex;
	
	public static bool takePhoto=false;
	bool sendEmail=false;
	
	void Start(){
		EtceteraAndroid.initTTS ();
	}
	
	string saveScreenshotToSDCard() {
		// File names join a 12-hour hhmmss stamp with Count: 031015 and Count 2 give a name ending
		// in 0310152.png. Count rises with each save, so names taken within the same second stay
		// apart.
		Tanggal = System.DateTime.Now.ToString("hhmmss");
		// we should only read the screen buffer after rendering is complete
		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		
		byte[] dataToSave = screenTexture.EncodeToPNG();
		UnityEngine.Object.Destroy(screenTexture);
		
		string destination = Path.Combine(Application.persistentDataPath, "Miniapolis-" + Tanggal+Count + ".png");
		File.WriteAllBytes(destination, dataToSave);
		Count++;
		return destination;
	}
	
	private IEnumerator SavePhoto () {
		yield return new WaitForEndOfFrame();
		
		string path = saveScreenshotToSDCard();
		bool didSave = EtceteraAndroid.saveImageToGallery(path, "/Miniapolis");
		yield return didSave;
		Debug.Log("did save to gallery: " + didSave +" || "+path);
		
		NGUITools.SetActive(BtPhoto,true);
	}
	
	IEnumerator TakePicture() {
		
		yield return new WaitForEndOfFrame();        
		
		Texture2D tex = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, true);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		
		tex.Apply();
		
		yield return new WaitForEndOfFrame();      
		
		UnityEngine.Object.Destroy(tex);     
		// takePhoto is cleared at the end of the frame that follows the capture frame.
		takePhoto = false;
	}
	//Buttons Clicked
	public void ExitMainMenu()
	{
		Application.LoadLevel(0);
		
	}
	public void TakePhoto()
	{
		NGUITools.SetActive(BtPhoto,false);
		takePhoto = true;
		audio.Play();
		StartCoroutine(TakePicture());
		StartCoroutine(SavePhoto());
	}
}
