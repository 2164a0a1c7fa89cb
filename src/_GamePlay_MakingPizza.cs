/*
 * Runs a timed round in which the player must bring each unlocked ingredient count, drawn at
 * random per stage, down to zero. Awake loads level, score, unlock count and Hati from PlayerPrefs
 * under inspector-supplied keys. Start draws the counts, sets the button locks and holds play
 * until notifAwal is closed, unless HowToPlay.newGame is already set. FixedUpdate declares the win
 * when all five counts are zero, OnGUI draws the timer and counts and declares losses, and
 * NextStage clears placed objects, draws new counts and saves progress.
 */
using UnityEngine;
using System.Collections;

public class _GamePlay_MakingPizza : MonoBehaviour 
{
	public UILabel[] uiLabel;
	public static int jmlTomate;
	public static int jmlPaprika;
	public static int jmlKeju;
	public static int jmlPaperoni;
	public static int jmlJamur;	
	
	public int bataswaktu = 30;
	public GameObject End_Great;	
	public GameObject End_TimeUP;
	public GameObject pizzaPolos;
	public GameObject pauseUI;
	public GameObject notifAwal;
	public GameObject[] btBahan;
	public TweenScale[] tweenHati;
	public AudioSource hatiSound;
	
	public static int score;
	public static bool starGame;
	public static bool pauseGame;
	public static bool bHati;	
	float timing;
	GameObject WrongEnd, TimesUp_end;
	public string saveLevel;
	public string saveScore;
	public string saveUnlock;
	public string saveHati;
	private int stageLevel = 1;	
	private int batas;
	public static int hati = 3;
	bool bMusic;
	public static bool bAudio;
	public UIPlaySound[] allSoundButton;
	GameObject childBahan;
	private int unlockbahan = 2;
	public GameObject AnimUnlocked;	
	public static string point;	
	
	void RandomizeKomposisi()
	{				
		if (stageLevel <= 1) // Keju, Jamur yg terbuka
		{			
			unlockbahan = 2;			
			batas = 3;
		}
		else if (stageLevel == 10) // Buka 3 Tomat							
		{
			unlockbahan = 3;
			UnlockBahan(2);
			batas = 4;
		}
		else if (stageLevel == 20) // Buka 4 Paprika								
		{
			unlockbahan = 4;
			UnlockBahan(3);
			batas = 5;
		}
		else if (stageLevel == 30) // Buka 5 Paperoni
		{
			unlockbahan = 5;
			UnlockBahan(4);
			batas = 6;
		}

		// This block overrides the batas set above: below 10 it is 3, from 11 to 20 it is 5, and
		// above 20 it is 10. So stage 10 alone keeps 4, and stage 30 gets 10 rather than 6.
		if (stageLevel < 10)
		{
			batas = 3;
		}
		else if (stageLevel > 20)
		{
			batas = 10;
		}
		else if (stageLevel > 10)
		{
			batas = 5;
		}
		
		// The upper bound is exclusive, so batas 3 yields 1 or 2 of each unlocked type.
		jmlJamur = Random.Range(1,batas);	
		jmlKeju = Random.Range(1,batas);
					
		// Locked types keep their previous static values. LoadGame zeroes them when the saved
		// unlock count is below 2, and Retry zeroes them before reloading.
		if (unlockbahan > 2)
		{
			jmlTomate = Random.Range(1,batas);
		}
		if (unlockbahan > 3)
		{
			jmlPaprika = Random.Range(1,batas);
		}
		if (unlockbahan > 4)
		{
			jmlPaperoni = Random.Range(1,batas);
		}
	}
	
	void Awake()
	{
		WrongEnd = End_TimeUP.transform.FindChild("Great_End").FindChild("Wrong_end").gameObject;	
		TimesUp_end = End_TimeUP.transform.FindChild("Great_End").FindChild("TimesUp_end").gameObject;	
		
		LoadGame();		
	}
	
	void LoadGame()
	{	
		stageLevel = PlayerPrefs.GetInt(saveLevel);
		score = PlayerPrefs.GetInt(saveScore);		
		unlockbahan = PlayerPrefs.GetInt(saveUnlock);
		hati = PlayerPrefs.GetInt(saveHati);
		
		// A missing unlock key reads as 0, so a fresh save starts with the three lockable counts
		// at zero.
		if (unlockbahan < 2) 		
		{
			jmlTomate = 0;
			jmlPaprika = 0;			
			jmlPaperoni = 0;
		}		
	}
	
	void Start ()
	{			
		End_Great.SetActive(false);	
		End_TimeUP.SetActive(false);
		
		starGame = false;

		RandomizeKomposisi();
		
		StartCoroutine(LockBahan());

		// closeNotif sets newGame, so after the first notice has been closed, later loads of this
		// scene start play at once.
		if (HowToPlay.newGame)
		{
			Object.DestroyObject(notifAwal);
			starGame = true;
		}
	}
	
	void Update()
	{
		if (starGame && !pauseGame && DefaultTrackableEventHandler.ketrack)
		{	
			timing += Time.deltaTime;
		}
		
		if (Time.frameCount % 30 == 0)
		{
			System.GC.Collect();						
		}
		
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape)) 
			{ 
				score = 0;
				Application.LoadLevel(0);
			} 		
			
		}
	}
	
	void FixedUpdate ()
	{		
		if (starGame)
		{
			audio.volume = 0.25f;
			// When all five counts are zero, the success panel opens and clearing starGame freezes
			// the timer.
			if (jmlTomate == 0 && jmlPaprika == 0 && jmlKeju == 0 && jmlPaperoni == 0 && jmlJamur == 0)
			{		
				NGUITools.SetActive(End_Great,true);
				starGame = false;
			}
		}	
		else 
		{
			audio.volume = 0;
			// While the first notice is waiting, newGame is false and the music plays quietly at
			// 0.1.
			if (!HowToPlay.newGame)
			{
				audio.volume = 0.1f;
			}
		}
		
		if (End_Great.activeSelf) 
		{
			uiLabel[10].text = stageLevel.ToString();
			uiLabel[9].text = score.ToString();
		}
		else if (End_TimeUP.activeSelf)
		{
			uiLabel[12].text = stageLevel.ToString();
			uiLabel[11].text = score.ToString();
		}

		if (bHati)
		{
			damageHati(hati);
			bHati = false;
		}
	}
	
	void OnGUI ()
	{		
		if (timing <= bataswaktu)
		{
			// With bataswaktu 30 and timing 12.3, floor(17.7) is 17, shown as 00:17.
			int minutes = Mathf.FloorToInt((bataswaktu - timing)/60F);
			int seconds = Mathf.FloorToInt(bataswaktu - timing) % 60;
			
			uiLabel[0].text = string.Format("{0:00}:{1:00}",minutes,seconds);

			uiLabel[1].text = point;
			
			uiLabel[2].text = score.ToString();
			uiLabel[3].text = stageLevel.ToString();
			uiLabel[4].text = jmlPaperoni.ToString();
			uiLabel[5].text = jmlJamur.ToString();
			uiLabel[6].text = jmlKeju.ToString();
			uiLabel[7].text = jmlPaprika.ToString();
			uiLabel[8].text = jmlTomate.ToString();
			
			if (score < 0 || hati == 0)
			{
				End_TimeUP.SetActive(true);	
				
				WrongEnd.SetActive(true);
				TimesUp_end.SetActive(false);
				
				starGame = false;
			}
			
		}
		else
		{		
			Debug.Log("Time Up...");						
			End_TimeUP.SetActive(true);	
			
			TimesUp_end.SetActive(true);
			WrongEnd.SetActive(false);
			
			starGame = false;
		}
	}
			
	void damageHati(int _hati)
	{
		// The tween toggled sits at the current hati value, for example tweenHati[1] when hati is
		// 1; stopAudio can mute hatiSound.
		tweenHati[_hati].Toggle();
		if (!bAudio)
		{
			hatiSound.Play();
		}
	}
	
	//===GAMEPLAY INTERFACE
	public void Paused()
	{		
		pauseGame = !pauseGame;		
		
		if (pauseGame)
		{
			pauseUI.SetActive(true);
		}
		else
		{
			pauseUI.SetActive(false);
		}
	}
	
	public void backMaineMenu()
	{
		if (Time.frameCount % 30 == 0)
		{
			System.GC.Collect();						
		}
		
		pauseGame = false;
		score = 0;
		Application.LoadLevel(0);
	}
	
	public void NextStage()
	{
		// Objects tagged Isi are destroyed before the level rises, so none of them carry into the
		// next stage.
		accesGosBahan();
		stageLevel ++;
		
		// Drawing after the increment means that entering stage 10, 20 or 30 unlocks the next
		// type.
		RandomizeKomposisi();
		
		timing = 0;
				
		NGUITools.SetActive(End_Great,false);			
		starGame = true;
				
		// Every fifth stage restores one Hati, up to 3; for example, hati 1 becomes 2 and
		// tweenHati[1] plays back.
		if (stageLevel%5 == 0 && hati < 3)
		{
			++hati;
			tweenHati[hati-1].PlayReverse();
		}
		
		SaveData.Save(saveLevel,stageLevel);
		SaveData.Save(saveScore,score);
		SaveData.Save(saveUnlock,unlockbahan);
		SaveData.Save(saveHati,hati);			
	}
	
	public static void AddScore(string _tmbh)
	{				
		// Points change only during play, so taps after a win or loss, or before the notice
		// closes, score nothing.
		if (starGame)
		{
			if (_tmbh == "100")
			{
				score += 100;
				point = "+100";					
				
			}
			else
			{
				score -= 50;
				point = "-50";
			}
		}
	}
	
	public void Retry()
	{		
		point = string.Empty;
		score = 0;
		
		// Progress keys are removed, the three lockable counts are zeroed, and the PizzaMath
		// defaults are written back before scene 2 reloads.
		PlayerPrefs.DeleteKey(saveLevel);
		PlayerPrefs.DeleteKey(saveScore);
		PlayerPrefs.DeleteKey(saveUnlock);
		PlayerPrefs.DeleteKey(saveHati);
						
		uiLabel[2].text = score.ToString();
		jmlTomate = 0;
		jmlPaprika = 0;		
		jmlPaperoni = 0;
		SaveData.Save("PizzaMath-Level",1);
		SaveData.Save("PizzaMath-Hati",3);
		
		Application.LoadLevel(2);
	}
	
	void accesGosBahan()
	{
		GameObject[] gosBahan;
		gosBahan = GameObject.FindGameObjectsWithTag("Isi");
		for (int i = 0; i < gosBahan.Length; i++) 
			Destroy(gosBahan[i]);
	}
	
	public void stopMusic()
	{
		bMusic = !bMusic;
		
		if (!bMusic)
		{
			audio.enabled = true;
		}
		else
		{
			audio.enabled = false;
		}
	}
	public void stopAudio()
	{
		bAudio = !bAudio;		
		
		if (bAudio)
		{
			for(int i=0;i < allSoundButton.Length;i++)
			{
				allSoundButton[i].enabled = false;
			}
		}
		else
		{
			for(int i=0;i < allSoundButton.Length;i++)
			{
				allSoundButton[i].enabled = true;
			}
		}
	}
	
	IEnumerator LockBahan()
	{
		for(int i=0; i < tweenHati.Length;i++)
		{
			if (i < hati) 
				tweenHati[i].PlayReverse();
			else 
				tweenHati[i].Play();
		}
		
		
		for(int y=2; y < btBahan.Length; y ++)
		{	
			if (y > 1) childBahan = btBahan[y].transform.FindChild("Lock").gameObject;
			
			if (childBahan != null)
				childBahan.SetActive(false);
		}
		
		// Buttons from index unlockbahan onward show their Lock and lose their collider. Indices 0
		// and 1 skip the lookup and reuse the last childBahan found.
		for(int i=unlockbahan; i < btBahan.Length; i ++)
		{	
			if (i > 1) childBahan = btBahan[i].transform.FindChild("Lock").gameObject;
			
			if (childBahan != null)
				childBahan.SetActive(true);
			
			btBahan[i].collider.enabled = false;		
			
			Debug.Log(i);
		}
		
		yield return new WaitForEndOfFrame();
		yield return new WaitForFixedUpdate();
		
	}
	
	private void UnlockBahan(int _bahanke)
	{		
		if (unlockbahan > 2)
		{ 
			AnimUnlocked.SetActive(true);
		}		
		
		btBahan[_bahanke].collider.enabled = true;
		childBahan = btBahan[_bahanke].transform.FindChild("Lock").gameObject;		
		
		childBahan.SetActive(false);
		
		Debug.Log(_bahanke);
	}
	
	public void closeNotif()
	{
		HowToPlay.newGame = true;
		Object.DestroyObject(notifAwal);
		starGame = true;
	}
	
}
