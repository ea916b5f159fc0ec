/*
 * In-match HUD view that draws the clock, team scores as digit sprites, the held prop's icon and
 * cooldown radial, the boost gauge, state banners and the game-over result. The cooldown keeps its
 * state in cdTime and endTime: StartPropCD stores them and starts the CoCD coroutine, which
 * redraws the fill each frame until Time.time reaches endTime. Show restarts CoCD when the
 * cooldown sprite is still enabled, so a running cooldown keeps counting after the view is shown
 * again.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
public class GameWinView : WindowView {
	public GameObject gamePlayView;
	public GameObject boostBt, changeCamBt, pauseBt, changeBt, propBt;
	public JoystickController joystic;
	public UISprite[] redNumSprites, blueNumSprites;
	public UILabel time;
	public UISprite propIcon;
	public UITexture iceTexture;
	public UISprite timeStopTexture;
	public UISprite propCD;
	public GameObject mainView;
	public GameObject replayView;
	public GameObject replayBg;


	public UISprite uiStateSprite;
	public UISprite uiStateSprite2;
	public UISprite gameOverSprite;
	public ShowBroken broken;

	public SpriteAnimation propSpriteAnimation;

	public UISprite normalPropBoard;
	public UILabel timeStopLabel;

	public UISprite shootRedGoalTips;

	//str:
	public GameObject animShow;
	public UILabel   animLabel;
	public UITweener animItemTweener;
	//for die:
	public GameObject dieGo;
	public UILabel dieCountDown;

	public ReviveCountDown reviveCountDown;

	public UISprite boostFill;
	public UISprite boostFull;
	public UISprite boostLogo;

	public TweenAlpha gameOverTw;
	public UILabel firstHalfLabel;

	public UISlider myCarBlood;

	/// <summary>
	/// Indexed by digit value 0-9, so a digit picks its own sprite name directly; the blue array
	/// works the same way.
	/// </summary>
	private string[] redNumSpriteName = {"R0","R1","R2","R3","R4","R5","R6","R7","R8","R9"};
	private string[] blueNumSpriteName = {"B0","B1","B2","B3","B4","B5","B6","B7","B8","B9"};

	private StringBuilder sb = new StringBuilder(16);

	/// <summary>
	/// ShowUIState indexes this by the integer value of a GameStateEvent, so the order must match
	/// that enum; entries 0-2 are the countdown digits.
	/// </summary>
	private string[] uiStateSpriteName = {"1","2","3",
		"FIRST TOUCH01",
		"KILL01",
		"DOUBLE KILL01",
		"TRIPLE KILL01",
		"PANTTA KILL01",
		"ULTRA KILL01",
		"GODLIKE01",
		"ACE01",
		"GOAL01",
		"go"};
	private float cdTime;
	private float endTime;



	/// <summary>
	/// Formats seconds as minutes:seconds with the seconds padded to two digits, e.g. 125 gives
	/// 2:05.
	/// </summary>
	public void ShowLeftTime(int time_s)
	{		
		// Clearing the shared builder lets every call reuse it instead of allocating a new one.
		sb.Length = 0;
		sb.Append(time_s / 60);
		sb.Append(":");
		sb.Append((time_s % 60).ToString("00"));
		time.text = sb.ToString();
	}

	/// <summary>
	/// Scores above 99 show as 99. Sprite 0 holds the ones digit and sprite 1 the tens digit,
	/// hidden for a one-digit score.
	/// </summary>
	public void ShowRedNum(int num)
	{
		if(num > 99)
		{
			num = 99;
		}
		bool isTwoDigit = num > 9;

		if(isTwoDigit)
		{
			int t = num /10;
			int oneNum = num %10;

			redNumSprites[0].spriteName=redNumSpriteName[oneNum];
			redNumSprites[1].enabled=true;
			redNumSprites[1].spriteName=redNumSpriteName[t];
		}else
		{
			redNumSprites[0].spriteName=redNumSpriteName[num];
			redNumSprites[1].enabled=false;
		}
	}



	public override void Show ()
	{
		base.Show ();
     
		if(propCD.enabled)
		{
            
			// Coroutines are started by name so that StopCoroutine("CoCD") can find and stop them.
			StartCoroutine("CoCD");

        }
	}

	/// <summary>
	/// Starts the prop CD.
	/// </summary>
	/// <param name="cdTime">Cd time.</param>
	public void StartPropCD(float cdTime,float endTime)
	{
		if(propCD.enabled)
		{
			// Stopping the old loop first keeps two CoCD loops from writing the fill at the same
			// time.
			StopCoroutine("CoCD");
		}

		this.cdTime = cdTime;
		this.endTime = endTime;

		StartCoroutine("CoCD");
	}

	IEnumerator CoCD()
	{
		propCD.enabled = true;

		while(Time.time <endTime)
		{

			
			// Fill is the remaining time over the whole cooldown, clamped to 0..1; e.g. cdTime 10
			// and endTime 20 give 0.5 when Time.time is 15.
			propCD.fillAmount = Mathf.Clamp01((endTime - Time.time) / cdTime);

			yield return null;


		}
	}

	public void EndPropCD()
	{
		propCD.enabled = false;
	}

	public void ShowIce(bool show)
	{
		iceTexture.enabled = show;
	}

	public void ShowTimeStop(bool show)
	{
		timeStopTexture.enabled = show;
	}

	public void ShowBlueNum(int num)
	{
		if(num > 99)
		{
			num = 99;
		}
		bool isTwoDigit = num > 9;
		
		if(isTwoDigit)
		{
			int t = num /10;
			int oneNum = num %10;
			
			blueNumSprites[0].spriteName=blueNumSpriteName[oneNum];
			blueNumSprites[1].enabled=true;
			blueNumSprites[1].spriteName=blueNumSpriteName[t];
		}else
		{
			blueNumSprites[0].spriteName=blueNumSpriteName[num];
			blueNumSprites[1].enabled=false;
		}
	}

	public void SetBoostValue(float v)
	{
		// Below 0.01 the logo switches to its empty sprite. It switches back only when the
		// previous fill was under 0.05, that is as the gauge starts to refill, and this check
		// reads the old fill, so it must run before the new value is stored.
		if(v < 0.01f)
		{
			boostLogo.spriteName = "jiashu_anniu2";	
		}
		else if(boostFill.fillAmount < 0.05f)
		{

			boostLogo.spriteName = "jiashu_anniu";
		}

		boostFill.fillAmount = v;


		// The full-gauge overlay shows only above 0.99.
		if(v >.99f)
		{
			boostFull.enabled = true;
		}
		else
		{
			boostFull.enabled = false;
		}
	}

	public void SetPropIcon(PropType type)
	{
		if(type == PropType.NULL)
		{
			propIcon.enabled = false;
		}
		else
		{
			propIcon.enabled = true;

			propIcon.spriteName = PropsSystem.Instance.GetSpriteName(type);		
		}
	}

	public void SetTut(bool visible)
	{
		joystic.SetVisible(visible);

		boostBt.SetActiveRecursively(visible);
		propBt.SetActiveRecursively(visible);
		pauseBt.SetActiveRecursively(visible);
		changeCamBt.SetActiveRecursively(visible);
	}

	public void ShowCountDown(int num)
	{
		uiStateSprite.spriteName = num.ToString();
	}

	public void ShowUIState(GameStateEvent e)
	{
		UISprite si = null;
		int idx = (int)e;
		// Values 0-2 go to the first sprite and every later event goes to the second; e.g. value 4
		// selects uiStateSprite2 with the name at index 4.
		if(idx <= 2)
		{
			si = uiStateSprite;
		}
		else
		{
			si = uiStateSprite2;
		}

		si.spriteName = uiStateSpriteName[idx];

		GameTools.AdjustSprite(si,800);
		UITweener[] tws = si.GetComponents<UITweener>();
		// Each tweener is rewound before it plays so that a repeated event runs its animation
		// again from the start.
		for(int i = 0 ; i < tws.Length ; i ++)
		{
			tws[i].ResetToBeginning();
			tws[i].PlayForward();
		}
	}

	public void GameOver(bool win)
	{
		Debug.Log ("!! GameWinView GameOver  ===="+win.ToString());

		UITweener[] tws = gameOverSprite.GetComponents<UITweener>();
		for(int i = 0 ; i < tws.Length ; i ++)
		{
			tws[i].PlayForward();
		}

		// The result text goes to a UILabel on the sprite's first child; if that child has no
		// label, the text is left unchanged.
		UILabel lb = gameOverSprite.transform.GetChild(0).GetComponent<UILabel>();
		if(lb)
		{
			lb.text = win?"你赢了":"你输了";
		}
		gameOverTw.PlayForward();

	}

	public void ShowStopTime(int timeLeft)
	{
		timeStopLabel.text = timeLeft.ToString();


		// The countdown label's tweens are rewound and replayed on every tick so that each new
		// number animates.
		UITweener[] tws = timeStopLabel.GetComponents<UITweener>();
		for(int i = 0 ; i < tws.Length ; i ++)
		{
			tws[i].ResetToBeginning();
			tws[i].PlayForward();
		}
	}

}
