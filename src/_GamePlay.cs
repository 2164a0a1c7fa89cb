/*
 * Runs a timed, stage-based round whose state lives in static fields, so other scripts can read
 * and set it. FixedUpdate advances the timer only while the round is started, unpaused and
 * DefaultTrackableEventHandler.ketrack is true; a true _delay pauses play and, after two seconds,
 * sets EndGame. OnGUI draws the countdown each frame, shows the success or time-up panel, and
 * resets both timers when idle. NextStage adds a second of time and 1000 points and changes which
 * isi object is shown.
 */
using UnityEngine;

public class _GamePlay : MonoBehaviour 
{
	public UILabel[] _uiLabel; 
	public static bool StarGame;
	public static bool PauseGame;		
	public static bool EndGame;
	public static bool tomat,keju,paprika,daging,jamur;	
	public static bool _delay;
	public static int stage; 		
	public static int score;
	public static string point;
	float timing;
	public int bataswaktu = 10;
	float time_delay;
	public GameObject UIstargame;		
	public GameObject End_Great;		
	public GameObject End_TimeUP;	
	
	public GameObject[] isi;
	void Awake ()
	{			
		// Statics outlive scene loads, so these are reset each time the scene starts.
		StarGame = false;
		PauseGame = false;
		stage = 1;		
	}
	
	void Start ()
	{			
		score = 0;
		tomat = keju = paprika = daging = jamur = false;

		End_Great.SetActive(false);	
		End_TimeUP.SetActive(false);	
	}
		
	void FixedUpdate ()
	{			
		if(StarGame)
		{	
			if (!PauseGame && DefaultTrackableEventHandler.ketrack) timing += Time.deltaTime;			
			
			if (_delay)
			{
				PauseGame = true;
				time_delay += Time.deltaTime;
				if(time_delay > 2)
				{
					EndGame = true;
				}
			}
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape)) 
			{ 
				Application.LoadLevel(0);
			} 		
			
		}
	}
	
	void SaveScore()
	{		
		// GetInt gives 0 for a missing BestScore, so any positive score is stored on the first
		// save.
		if (score > PlayerPrefs.GetInt("BestScore"))
		{
			PlayerPrefs.SetInt("BestScore",score);
		}
	}
	
	void LoadScore()
	{		
		score = PlayerPrefs.GetInt("BestScore");
		_uiLabel[3].text = PlayerPrefs.GetInt("BestScore").ToString();
	}
	
	public void PauseGameStart(GameObject O, bool b)
	{
		O.SetActive(b);				 
		StarGame = true;
		EndGame = false;
	}
	
	public void NextStage()
	{
		
		for(int i=0; i < 5; i++)
		{			
			isi[i].SetActive(false);
		}		
		
		if (stage < 5)
		{
			bataswaktu++;
			stage++;					
			score +=1000;							
			_uiLabel[7].text = "+1000";
			
			tomat = keju = daging = paprika = jamur = false;
			
			_uiLabel[2].text = stage.ToString();
			_uiLabel[5].text = stage.ToString();
			_uiLabel[6].text = stage.ToString();
			
			NGUITools.SetActive(End_Great,false);
			NGUITools.SetActive(End_TimeUP,false);
			NGUITools.SetActive(UIstargame,true);
			
			// The match happens when i equals stage plus 5, which activates isi[stage+4]. For
			// stage 3, the pass at i=7 turns isi[7] off and the later pass at i=8 turns it back
			// on. The round ends with isi[7] active, isi[8] left as it was, and isi[4] to isi[6],
			// isi[9] and isi[10] inactive, so isi needs at least 11 entries.
			for(int i=4; i < 11; i++)
			{
				if (stage == i-5)
				{
					isi[i-1].SetActive(true);
					Debug.Log(i-1);
					Debug.Log(stage+" = "+ (i-5));
				}
				else
				{
					isi[i].SetActive(false);
				}
			}
		}
	}
	
	void OnGUI ()
	{			
		if (StarGame)
		{		
			_uiLabel[1].text = score.ToString();
			if (timing <= bataswaktu)
			{
				// With bataswaktu 10 and timing 3.4, 6.6 seconds remain: minutes is 0 and seconds
				// is 6, shown as 00:06.
				int minutes = Mathf.FloorToInt((bataswaktu - timing)/60F);
				int seconds = Mathf.FloorToInt(bataswaktu - timing) % 60;				
				_uiLabel[0].text = string.Format("{0:00}:{1:00}",minutes,seconds);
				
				_uiLabel[7].text = point;					
				
				if (EndGame)
				{
					NGUITools.SetActive(End_Great,true);
					StarGame = false;					
					
					_delay = false;
					PauseGame = false;
					
					if (stage == 5)
					{
						GameObject BtNext = End_Great.transform.FindChild("NextStage").gameObject;
						GameObject BtPhoto = End_Great.transform.FindChild("btPhoto").gameObject;						
						
						BtNext.SetActive(false);
						BtPhoto.SetActive(true);						
					}
				}				
								
			}
			else
			{				
				End_TimeUP.SetActive(true);
			
				StarGame = false;				
			}
			
		}
		else 
		{
			_uiLabel[0].text = "00:00";			
			_uiLabel[3].text = score.ToString();
			_uiLabel[4].text = score.ToString();			
			// Zeroing both timers here makes the next started round count down from the full
			// bataswaktu.
			timing = 0;
			time_delay = 0;	
			_uiLabel[7].text = " ";
		}
	}	
	
	//=============FINISH INTERFACE=================================
	
	public void retry()
	{		
		Application.LoadLevel(3);	
		
		for(int i=4; i < 11; i++)
		{
			if (stage == i-5)
			{
				isi[i-1].SetActive(true);
				Debug.Log(i-1);
				Debug.Log(stage+" = "+ (i-5));
			}
			else
			{
				isi[i].SetActive(false);
			}
		}
	}
	
	public void mainmenu()
	{			
		Application.LoadLevel(0);		
	}
	
	public void PhotoScene()
	{
		Application.LoadLevel(3);
	}
}
