using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIManager : MonoBehaviour 
{
	private GameObject m_StartUI;
	private GameObject m_GameUI;
	private GameObject m_EndUI;

	private GUIText m_GUIText_Score;
	private GUIText m_GUIText_Time;
	private GUIText m_GUIText_FinalScore;
	private GUIText m_GUIText_FinalHighestScore;

	private GameState gameState;
	private AudioSource m_AudioSource;
	private Weapon m_Weapon;

	private FeiPanManage m_FeiPanManage;

	private int score;//record the score of game
	/// <summary>
	/// Round length in seconds; Update counts it down only while timeSignal is true and puts it
	/// back to 20 after each round.
	/// </summary>
	private float time = 20;//the time of game
	private bool high = true;//next three line is user to record score and time
	/// <summary>
	/// True only during a round; the END branch of Update clears it, so the end handling runs once
	/// per round.
	/// </summary>
	private bool timeSignal;
	/// <summary>
	/// Holds every finished round's score for the session and is never trimmed, so Max() covers all
	/// rounds played.
	/// </summary>
	private List<int> scoreList;

	void Start () 
	{
		m_StartUI = GameObject.Find("StartUI");
		m_GameUI = GameObject.Find("GameUI");
		m_EndUI = GameObject.Find("EndUI");

		//get GUITEXT
		m_GUIText_Score = GameObject.Find("GameScore").GetComponent<GUIText>();
		m_GUIText_Time = GameObject.Find("GameTime").GetComponent<GUIText>();
		m_GUIText_FinalScore = GameObject.Find("GameFinalScore").GetComponent<GUIText>();
		m_GUIText_FinalHighestScore = GameObject.Find("GameHighestScore").GetComponent<GUIText>();

		//get audiosource
		m_AudioSource = GameObject.Find("Main Camera").GetComponent<AudioSource>();

		//get weapon component
		m_Weapon = GameObject.Find("Main Camera").GetComponent<Weapon>();

		//get FeiPan component
		m_FeiPanManage = GameObject.Find("Target Set").GetComponent<FeiPanManage>();

		//instantle list
		scoreList = new List<int>();

		//start at the begin
		ChangeGameState(GameState.START);
	}

	//if game state change
	public void ChangeGameState(GameState state)
	{
		// Separate ifs rather than else-if are fine because each call passes exactly one state.
		if(state == GameState.START)//if game start
		{
			m_StartUI.SetActive(true);
			m_GameUI.SetActive(false);
			m_EndUI.SetActive(false);

			//stop game background music
			m_AudioSource.Stop();

			//stop  and forbid camera to control weapon
			m_Weapon.MoveBility(false);

			//forbid targetmanage script 
			m_FeiPanManage.ChangeGenerateControl(false);

		}
		if(state == GameState.GAME)//if game 
		{
			m_StartUI.SetActive(false);
			m_GameUI.SetActive(true);
			m_EndUI.SetActive(false);

			//play game background music
			m_AudioSource.Play();

			//allowed camera to control weapon
			m_Weapon.MoveBility(true);

			//allow create Target
			m_FeiPanManage.ChangeGenerateControl(true);

			timeSignal = true;//time variable to decrease
		}
		if(state == GameState.END)
		{
			m_StartUI.SetActive(false);
			m_GameUI.SetActive(false);
			m_EndUI.SetActive(true);

			//stop game background music
			m_AudioSource.Stop();
			
			//stop  and forbid camera to control weapon
			m_Weapon.MoveBility(false);
			
			//forbid targetmanage script 
			m_FeiPanManage.ChangeGenerateControl(false);
		}
	}

	public void TimeStart()
	{
		timeSignal = true;//time variable to decrease
	}

	
	//add score
	public void AddScore()
	{
		score = score + 1;
		//change ui score
		m_GUIText_Score.text = "Score: " + score;
	}

	
	//minus score when player miss target
	public void MinusScore()
	{
		//the minimum score is 0

		if(score > 0)
		{
			score -= 1;
		}

		//change ui score
		m_GUIText_Score.text = "Score: " + score;
	}



	// Update is called once per frame
	void Update () 
	{
		if(timeSignal)
		{
			time -= Time.deltaTime;

			// The raw float is shown, with all of its decimal places.
			m_GUIText_Time.text = "Game Time " + time + " 秒";

			// Time can overshoot below zero by up to one frame's deltaTime before the round ends.
			if(time <= 0)
			{
				//time is zero change state to end
				ChangeGameState(GameState.END);

				//record score
				scoreList.Add(score);

				//show score
				m_GUIText_FinalScore.text = "Final Score: " + score;

				//show highest score
				if(score == scoreList.Max())
				{
					m_GUIText_FinalHighestScore.text = "New Bee!!!";
				}
				else 
				{
					m_GUIText_FinalHighestScore.text = "Highest Record: " + scoreList.Max();
				}

				timeSignal = false;//change timedowm

				// Resetting after the score is shown keeps the end screen correct.
				time = 20;//reset time
				score = 0;//reset score
				m_GUIText_Score.text = "Score: " + score;

			}

		}
	}
}
