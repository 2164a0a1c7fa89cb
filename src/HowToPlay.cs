/*
 * Drives a main menu: a paged instruction panel stepped left and right with iTween slides, a swap
 * between two menu roots, and buttons that load game scenes asynchronously behind a progress
 * slider. Update refreshes the kanan and kiri flags from gerak every frame, and GeserKanan and
 * GeserKiri rely on those flags to keep gerak inside menu. The changeScene flag, set by
 * loadCoroutine, makes the scene buttons ignore repeat presses while a load is running.
 */
using UnityEngine;
using System.Collections;

public class HowToPlay : MonoBehaviour 
{
	
	public static bool intruksi = false;
	public bool kanan = true;
	public bool kiri = true;
	public GameObject[] menu;
	public int gerak = 0;
	public GameObject menuA, menuB;
	
	public GameObject btNext, btPrev;	
	
	public UISlider preLoading;
	AsyncOperation async = null; // When assigned, load is in progress.
	bool changeScene = false;

	/// <summary>
	/// Read by _GamePlay_MakingPizza to skip its intro notice, and set by that class's closeNotif.
	/// </summary>
	public static bool newGame;

	void Start()
	{						
		// PlayerPrefs.GetInt returns 0 for a missing key, so these checks seed level 1 and a Hati
		// value of 3 for both games on first run.
		if (PlayerPrefs.GetInt("PizzaShape-Hati") == 0) 
		{
			SaveData.Save("PizzaShape-Hati",3);
		}
		if (PlayerPrefs.GetInt("PizzaShape-Level") == 0) 
		{
			SaveData.Save("PizzaShape-Level",1);
		}
		if (PlayerPrefs.GetInt("PizzaMath-Hati") == 0) 
		{
			SaveData.Save("PizzaMath-Hati",3);
		}
		if (PlayerPrefs.GetInt("PizzaMath-Level") == 0) 
		{
			SaveData.Save("PizzaMath-Level",1);
		}

		menuB.SetActive(false);

		preLoading.alpha = 0;
		
	}

	void Update()
	{
		// With four pages, gerak runs from 0 to 3; at 3 the next button hides and GeserKanan does
		// nothing.
		if (gerak == menu.Length -1)
		{
			kanan = false;
			NGUITools.SetActive(btNext,false);
		}
		else
		{
			kanan = true;	
			NGUITools.SetActive(btNext,true);
		}
		
		if (gerak == 0)
		{
			kiri = false;
			NGUITools.SetActive(btPrev,false);
		}
		else
		{
			kiri = true;
			NGUITools.SetActive(btPrev,true);
		}		

		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape)) 
			{ 
				Application.Quit(); 
			} 
		}		

		if (changeScene) 
		{			
			Debug.Log ("Loading Progress : " + (async.progress));
			// Progress stops at 0.9 while activation is held back, so adding 0.1 lets the slider
			// reach 1.
			preLoading.value = async.progress + 0.1f;

		}
	}

	void GeserKanan2(int i)
	{
		iTween.FadeTo(menu[i+1],1,1);	
		iTween.FadeTo(menu[i],0,1);
		
		iTween.MoveTo(menu[i+1], iTween.Hash("x",0.0f,"easeType","easeInOutCirc", "loopType","none","delay",.1f));
		iTween.MoveTo(menu[i], iTween.Hash("x",-5.0f,"easeType","easeInOutCirc", "loopType","none","delay",.1f));		
	}
		
	void GeserKiri2(int i)
	{
		iTween.FadeTo(menu[i-1],1,1);	
		iTween.FadeTo(menu[i],0,1);
		
		iTween.MoveTo(menu[i-1], iTween.Hash("x",0.0f,"easeType","easeInOutCirc", "loopType","none","delay",.1f));
		iTween.MoveTo(menu[i], iTween.Hash("x",5.0f,"easeType","easeInOutCirc", "loopType","none","delay",.1f));				
	}
		
	public void GeserKanan()
	{
		if (kanan)
		{
			GeserKanan2(gerak);
			gerak++;
		}
	}

	public void GeserKiri()
	{
		if (kiri)
		{
			GeserKiri2(gerak);
			gerak--;
		}
	}
	
	public void PizzaShape()
	{		
		if (!changeScene) 
		{
			StartCoroutine(loadCoroutine("5.Minipolis_Cocokin")); 
		}
		
	}
	
	public void PizzaMatch()
	{		
		if (!changeScene) 
		{
			StartCoroutine(loadCoroutine("4.Minipolis_MakingPizza")); 
		}
	}
	
	public void Photo()
	{	
		if (!changeScene)
		{
			StartCoroutine(loadCoroutine("3.Miniapolis_Photo"));
		}
	}
	
	public void HowTo()
	{		
		NGUITools.SetActiveSelf(menuB,true);		
		NGUITools.SetActiveSelf(menuA,false);
	}	

	public void HowToBack()
	{
		NGUITools.SetActiveSelf(menuA,true);
		NGUITools.SetActiveSelf(menuB,false);
	}

	IEnumerator deleteData()
	{		
		yield return new WaitForEndOfFrame();		
		
		yield return new WaitForEndOfFrame();		
		PlayerPrefs.DeleteAll();
		SaveData.Save("PizzaShape-Level",1);
		SaveData.Save("PizzaShape-Hati",3);
		SaveData.Save("PizzaMath-Level",1);
		SaveData.Save("PizzaMath-Hati",3);
	}
	
	IEnumerator loadCoroutine(string sceneName)
	{	
		preLoading.alpha = 1;
		changeScene = true;
		Debug.Log("Loading starts");
		
		async = Application.LoadLevelAsync(sceneName);
		async.allowSceneActivation = false;
		
		while (! async.isDone)
		{			
			// Unity holds an async load at progress 0.9 while allowSceneActivation is false. This
			// branch waits two seconds and then lets the scene activate, which ends the loop once
			// isDone turns true.
			if (async.progress == 0.9f) 
			{
				Debug.Log("Loading done - ACTIVATE SCENE");
				yield return new WaitForSeconds(2);
				
				async.allowSceneActivation = true;				
				preLoading.alpha = 0;
				changeScene = false;
				
			}		
			yield return 0;
		}
	}
}
