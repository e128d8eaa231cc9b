/*
 * Shows the level-complete screen. Start shows an ad, finds the named GUITexture objects in the
 * scene, resizes each through ScaleController, and starts iTween fade and scale animations with
 * staggered delays. Update passes each left-click position to MovingControls, which checks it
 * against the button rectangles and then loads a scene, shares, or opens more games. OnGUI draws
 * the level score, bonus and total from Status statics each GUI pass.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class gamewinPage : MonoBehaviour {

	private GUITexture homeBtn;	
	private GUITexture ScoreBG;
	private GUITexture moregameBtn;
	private GUITexture Btn_Share;
	private GUITexture levelCompletBg;
	private GUITexture rewards;
	private GUITexture bonus;
	private GUITexture total;
	private GUITexture boardBg;
	private GUITexture Btn_Continue;
	private GUITexture gPlusBtn;
	private GUITexture congratestxt;
	private GUITexture levelcomplete;
	private GUITexture greatjobtxt;
	

	//Position of the GUI Textures
	private Vector3 _missionPos;
	private Vector3 _bonusTextPos;
	private Vector3 _missionRewardtTextPos;
	private Vector3 _homePos;
	private Vector3 _nextBtnPos;
	private Vector3 _morePos;
	private Vector3 _retryPos;
	private Vector3 _CompletePos;
	private Vector3 _Star1Pos;
	private Vector3 _Star2Pos;
	private Vector3 _Star3Pos;
	private Vector3 _whatsAppPos;
	private Vector3 _faceBookPos;

	// GWBg
	public GameObject GWBg;

    //GUI STYLES
    public GUIStyle guiStyle;
    bool hidegui;
    void Awake()
    {
    }

	void SetToScaleController(GUITexture guiObject)
	{
		// Keeps the texture's current width and height, passes them through
		// ScaleController.scaledRect with a zero origin, and writes the result back as its
		// pixelInset.
		guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}

	void Start () 
    {
		// The ad request comes before any lookup, so it is made even if a later Find fails.
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);

		// GameObject.Find returns null when no active object has this name, and reading guiTexture
		// would then throw, so each named object must exist and be active when Start runs.
		levelcomplete = GameObject.Find("levelcomplete").guiTexture;
		SetToScaleController (levelcomplete);
		
		homeBtn = GameObject.Find ("HomeBtn").guiTexture;
		SetToScaleController (homeBtn);
		
		moregameBtn = GameObject.Find ("MoreGameBtn").guiTexture;
		SetToScaleController (moregameBtn);
		
		rewards = GameObject.Find ("rewards").guiTexture;
		SetToScaleController (rewards);
		
		bonus = GameObject.Find ("bonus").guiTexture;
		SetToScaleController (bonus);
		
		total = GameObject.Find ("total").guiTexture;
		SetToScaleController (total);
		
		ScoreBG = GameObject.Find("ScoreBG").guiTexture;
		SetToScaleController (ScoreBG);
		
		Btn_Share = GameObject.Find ("Btn_Share").guiTexture;
		SetToScaleController (Btn_Share);
		
		Btn_Continue = GameObject.Find ("Btn_Continue").guiTexture;
		SetToScaleController (Btn_Continue);
		
		// Delays stagger the entrances: Share at 0.7s, Home at 0.9s, Continue at 1s and More Games
		// at 1.1s. rewards, bonus and total pass no time or delay, so they use iTween's defaults.
		iTween.FadeTo(homeBtn.gameObject, iTween.Hash("alpha",0.5, "time",0.5, "delay",0.9, "easetype","easeInQuad"));
		iTween.ScaleTo(homeBtn.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0.9, "easetype","easeOutBounce"));

		iTween.FadeTo(moregameBtn.gameObject, iTween.Hash("alpha",0.5, "time",0.5, "delay",1.1, "easetype","easeInQuad"));
		iTween.ScaleTo(moregameBtn.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",1.1, "easetype","easeOutBounce"));

		iTween.FadeTo(rewards.gameObject, iTween.Hash("alpha",0.5, "easetype","easeInQuad"));
		iTween.ScaleTo(rewards.gameObject,iTween.Hash("x",0,"y",0,"easetype","easeOutBounce"));

		iTween.FadeTo(bonus.gameObject, iTween.Hash("alpha",0.5, "easetype","easeInQuad"));
		iTween.ScaleTo(bonus.gameObject,iTween.Hash("x",0,"y",0,"easetype","easeOutBounce"));

		iTween.FadeTo(total.gameObject, iTween.Hash("alpha",0.5, "easetype","easeInQuad"));
		iTween.ScaleTo(total.gameObject,iTween.Hash("x",0,"y",0,"easetype","easeOutBounce"));

		iTween.FadeTo(Btn_Share.gameObject, iTween.Hash("alpha",0.5, "time",0.5, "delay",0.7, "easetype","easeInQuad"));
		iTween.ScaleTo(Btn_Share.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0.7, "easetype","easeOutBounce"));

		iTween.FadeTo(Btn_Continue.gameObject, iTween.Hash("alpha",0.5, "time",0.5, "delay",1, "easetype","easeInQuad"));
		iTween.ScaleTo(Btn_Continue.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",1, "easetype","easeOutBounce"));

        iTween.FadeTo(levelcomplete.gameObject, iTween.Hash("alpha", 0.5, "time", 1.1, "delay", 0.2, "easetype", "easeInOutBounce"));
        // Schedules foradd to run 0.7 seconds later.
        Invoke("foradd", 0.7f);
	}

	//Update is called one per frame
	void Update () 
	{
		// Handling mouse click
		if (Input.GetMouseButtonDown(0)) 
		{
			// Input.mousePosition is in screen pixels with the origin at the bottom left, the same
			// space as GetScreenRect.
			MovingControls(Input.mousePosition);
		}
	}

    void foradd()
    {
        // Cancels any further pending invokes of foradd on this component.
        CancelInvoke("foradd");
    }
	
	//Moving Controller 
	void MovingControls(Vector2 position) 
	{
		//Next Screen
		if(Btn_Continue.GetScreenRect().Contains(position))
		{
			// Sets the static target name first, then switches to the Loading scene.
			Loading.levelName="UpgradePage";
			Application.LoadLevel("Loading");
		}
		// Each button check is a separate if, so a click inside overlapping rectangles triggers
		// every matching action.
		if(Btn_Share.GetScreenRect().Contains(position)) // share score
		{		
			IntegerMoreGames.Share();
		}
		
		if(homeBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("MenuPage");
		}	
		
		if(moregameBtn.GetScreenRect().Contains(position))
		{
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		
		else 
			return;
	}


     void OnGUI()
    {
        ScaleController.setGUIScale();


        // Text is placed at fixed coordinates in the scaled GUI space set by setGUIScale. The
        // empty-string concatenation turns each number into text.
        GUI.Label(new Rect(730,220,0,0), "" + Status.levelScore,guiStyle);
        GUI.Label(new Rect(785,375,0,0), "" + Status.bonus,guiStyle);
        GUI.Label(new Rect(820,540,0,0), "" + Status.totalScore,guiStyle);
        
    }
	
	/// <summary>
	/// Coroutine that sets the GUI content color to white, then after five seconds of scaled game
	/// time sets hidegui.
	/// </summary>
	IEnumerator wait()
    {
        GUI.contentColor = Color.white;
         
        yield return new WaitForSeconds(5f);
        hidegui = true;
    }

}
