/*
 * Runs a timed matching round. Each bahan slot gets a random texture from the unlocked types, the
 * per-type counts are kept in static fields, and eight correct answers reported through
 * TambahScore complete a stage. Awake loads level, score, unlock count and Hati from PlayerPrefs
 * under the inspector-supplied keys, Start randomizes the slots and sets the button locks, and
 * FixedUpdate decides win or loss. NextStage advances the level, may speed up the Spin on the
 * Pizza object and restore one Hati, then rerandomizes and saves all four values.
 */
using UnityEngine;
using System.Collections;

public class _GamePlay_CocokinBahan : MonoBehaviour 
{
	public GameObject[] bahan;
	public Texture2D[] textBahan;	
	public UILabel[] uiLabel;
	public static int jmlTomate;
	public static int jmlPaprika;
	public static int jmlKeju;
	public static int jmlDaging;
	public static int jmlJamur;
	public static int langkah;
	public int bataswaktu = 31;
	public GameObject[] btBahan;

	public GameObject End_Great;	
	public GameObject End_TimeUP;
	
	public static int score;
	public static bool starGame;
	public static bool pauseGame;
	float timing;
	private int stageLevel;	
	public GameObject pauseUI;
	public string saveLevel;
	public string saveScore;
	public string saveUnlock;
	public string saveHati;
	public TweenScale[] tweenHati;
	public static int hati = 3;
	public static bool bHati;
	Spin scriptSpin;
	GameObject WrongEnd, TimesUp_end;
	bool bMusic;
	public static bool bAudio;
	private int unlockbahan = 2;
	
	public GameObject AnimUnlocked;
	public AudioSource hatiSound;
	GameObject childBahan;
	public UIPlaySound[] allSoundButton;	
	public static string point;
	
	void Awake()
	{	
		WrongEnd = End_TimeUP.transform.FindChild("Great_End").FindChild("Wrong_end").gameObject;	
		TimesUp_end = End_TimeUP.transform.FindChild("Great_End").FindChild("TimesUp_end").gameObject;	
		
		LoadGame();		
	}
	
	void Start ()
	{	
		starGame = true;
		langkah = 8;
		
		End_Great.SetActive(false);	
		End_TimeUP.SetActive(false);	
		
		if (scriptSpin == null) scriptSpin = GameObject.Find("Pizza").GetComponent<Spin>();
		
		RandomizePosisi();
		StartCoroutine(LockBahan());					
	}
	
	void LoadGame()
	{	
		stageLevel = PlayerPrefs.GetInt(saveLevel);
		score = PlayerPrefs.GetInt(saveScore);		
		unlockbahan = PlayerPrefs.GetInt(saveUnlock);
		hati = PlayerPrefs.GetInt(saveHati);
	}
	
	void RandomizePosisi()
	{	
		jmlTomate = jmlPaprika = jmlKeju = jmlDaging = jmlJamur = 0;
		
		if (stageLevel <= 1) // unlockbahan = 2 --> buka 2 jenis bahan dasar
		{
			unlockbahan = 2;
		}
		else if (stageLevel == 10) // unlockbahan = 3 --> unlock 1 jenis bahan dasar
		{
			unlockbahan = 3;
			UnlockBahan(2);
		}
		else if (stageLevel == 20) // unlockbahan = 4 --> unlock 1 jenis bahan dasar
		{
			unlockbahan = 4;
			UnlockBahan(3);
		}
		else if (stageLevel == 30) // unlockbahan = 5 --> unlock 1 jenis bahan dasar
		{
			unlockbahan = 5;
			UnlockBahan(4);
		}
		
		for(int i=0; i < bahan.Length; i++)
		{
			foreach (Transform children in bahan[i].transform) 
			{				
				if (children != null) 
				Destroy(children.gameObject);					
			}
			
			// The upper bound is exclusive, so with unlockbahan 2 only 0 (jamur) or 1 (keju) is
			// drawn. textBahan needs at least unlockbahan entries because rndom indexes it.
			int rndom = Random.Range(0,unlockbahan);
			if (rndom == 0)
			{
				jmlJamur ++;
			}
			else if (rndom == 1)
			{
				jmlKeju ++;
			}
			else if (rndom == 2)
			{
				jmlDaging ++;
			}
			else if (rndom == 3)
			{
				jmlPaprika ++;
			}
			else
			{
				jmlTomate ++;
			}
			
			// random texture. 5 posisi
			bahan[i].renderer.material.mainTexture = textBahan[rndom];	
			bahan[i].name =  textBahan[rndom].name;
			
			if (!bahan[i].renderer.enabled) bahan[i].renderer.enabled = true;
			
		}		
		Debug.Log (stageLevel+" - Randomization....."+unlockbahan);
	}
	
	void Update()
	{				
		if (starGame && hati >= 0 && !pauseGame)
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
			// langkah starts at 8 and TambahScore lowers it on each +100. Setting it to -1 makes
			// this win branch run only once.
			if (langkah == 0)
			{		
				NGUITools.SetActive(End_Great,true);
				starGame = false;
				langkah = -1;
			}
		}
		else 
		{
			audio.volume = 0;
		}
		
		if (End_Great.activeSelf) 
		{
			uiLabel[2].text = stageLevel.ToString();
			uiLabel[5].text = score.ToString();
		}
		else if (End_TimeUP.activeSelf)
		{
			uiLabel[3].text = stageLevel.ToString();
			uiLabel[6].text = score.ToString();
		}
		
		if (timing <= bataswaktu)
		{
			// With bataswaktu 31 and timing 0.5, floor(30.5) is 30, shown as 00:30.
			int minutes = Mathf.FloorToInt((bataswaktu - timing)/60F);
			int seconds = Mathf.FloorToInt(bataswaktu - timing) % 60;
			
			uiLabel[0].text = string.Format("{0:00}:{1:00}",minutes,seconds);
			
			uiLabel[1].text = point;
			uiLabel[4].text = score.ToString();
			uiLabel[7].text = stageLevel.ToString();
			
			// A single wrong answer at score 0 drops the score to -50 and ends the round with the
			// Wrong_end panel.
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
			End_TimeUP.SetActive(true);	
			
			TimesUp_end.SetActive(true);
			WrongEnd.SetActive(false);
			
			starGame = false;
		}
		
		if (bHati)
		{
			damageHati(hati);
			bHati = false;
		}
	}
	
	void damageHati(int _hati)
	{
		// The tween toggled is the one at the current hati value, so hati 2 toggles tweenHati[2].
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
		
		score = 0;
		pauseGame = false;
		Application.LoadLevel(0);
	}
	
	public void NextStage()
	{	
		stageLevel++;
		timing = 0;
		
		NGUITools.SetActive(End_Great,false);
		starGame = true;
		langkah = 8;
		
		if (stageLevel > 15)
		{
			// Rotation speed changes only on multiples of 5 above 15: stage 20 gives 0.02 +
			// (20/3)/150, about 0.064.
			if (!scriptSpin.enabled) scriptSpin.enabled = true;
			
			if (stageLevel%5 == 0)
			{
				scriptSpin.rotationsPerSecond = new Vector3(0,0,0.02f + (stageLevel/3f)/150f);	
			}
		}
		
		// Every fifth stage returns one Hati, up to 3, and reverses the tween at the new count
		// minus one; for example, hati 2 becomes 3 and tweenHati[2] plays back.
		if (stageLevel%5 == 0 && hati < 3)
		{
			++hati;
			tweenHati[hati-1].PlayReverse();
		}
			
		// stageLevel is raised first, so reaching stage 10, 20 or 30 unlocks the next type inside
		// RandomizePosisi.
		RandomizePosisi();
		
		SaveData.Save(saveLevel,stageLevel);
		SaveData.Save(saveScore,score);
		SaveData.Save(saveUnlock,unlockbahan);
		SaveData.Save(saveHati,hati);

	}
	
	public static void TambahScore(string _tmbh)
	{		
		// Only the exact string "100" counts as correct; any other string costs 50 points and
		// leaves langkah unchanged.
		if (_tmbh == "100")
		{
			score += 100;
			point = "+100";		
			langkah --;					
			
		}
		else
		{
			score -= 50;				
			point = "-50";
		}
		
	}
	
	public void Retry()
	{		
		point = string.Empty;
		score = 0;
		
		// The saved progress keys are removed, then the PizzaShape level and Hati defaults are
		// written back before scene 1 loads.
		PlayerPrefs.DeleteKey(saveLevel);
		PlayerPrefs.DeleteKey(saveScore);
		PlayerPrefs.DeleteKey(saveUnlock);
		PlayerPrefs.DeleteKey(saveHati);		
		
		uiLabel[4].text = score.ToString();
		SaveData.Save("PizzaShape-Level",1);
		SaveData.Save("PizzaShape-Hati",3);
		
		Application.LoadLevel(1);	
	}
	
	public void stopMusic()
	{
		// When bMusic is true the AudioSource is disabled. In the same way, bAudio in stopAudio
		// disables the button sounds and the Hati sound.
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
	
	//================================LOCK UNLOCK BAHAN ============================
	
	private void UnlockBahan(int _bahanke)
	{		
		// Every caller sets unlockbahan to 3, 4 or 5 before calling, so the unlock animation shows
		// on each of those calls.
		if (unlockbahan > 2)
		{ 
			AnimUnlocked.SetActive(true);
		}		
		
		btBahan[_bahanke].collider.enabled = true;
		childBahan = btBahan[_bahanke].transform.FindChild("Lock").gameObject;		

		childBahan.SetActive(false);
				
		Debug.Log(_bahanke);
	}
	
	private IEnumerator LockBahan()
	{
		// The first hati tweens are reversed and the rest are played, so with hati 2 of three,
		// indices 0 and 1 are reversed and index 2 is played.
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
		
		// Buttons from index unlockbahan upward get their Lock shown and their collider disabled.
		// For indices below 2 the lookup is skipped, so childBahan keeps the object found last.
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

}
