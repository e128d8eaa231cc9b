/*
 * Drives the level-failed screen. On start it shows an ad for the fail state, finds the home,
 * more-games, retry and title textures by name, and resizes each one through ScaleController. It
 * then plays staggered fade, move and scale tweens. Each frame, a left click goes to
 * MovingControls, which tests it against each button's screen rect. Retry reloads the current
 * level through the Loading scene, home returns to MenuPage, and more-games opens the ad manager's
 * listing.
 */
using UnityEngine;

public class LevelFailPage : MonoBehaviour {
	GUITexture homeBtn;
	GUITexture moregameBtn;
	GUITexture retryBtn;
	GUITexture title;
	GUITexture boardBg;
	GUITexture mainBg;
	GUITexture text;
	bool levelFailBool;
	Vector3 _homePos, _quitPos, _retryPos, _morePos, _borderBg;
	 Vector3 _textPos = new Vector3(0.3f, 0.47f, 3);
    
	
	void Awake(){
	}
	
	void SetToScaleController(GUITexture guiObject)
    {
        // Keeps the texture's current width and height and passes them to ScaleController with a
        // zero origin, so the scaled size replaces the authored one.
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }
	
	// Use this for initialization
	void Start () {
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		homeBtn = GameObject.Find("homeBtn").guiTexture;
		SetToScaleController(homeBtn);
		moregameBtn = GameObject.Find("moregameBtn").guiTexture;
		SetToScaleController(moregameBtn);
		retryBtn = GameObject.Find("retryBtn").guiTexture;
		SetToScaleController(retryBtn);
		title = GameObject.Find("title").guiTexture;
		SetToScaleController(title);
		
		// GUITexture positions are viewport fractions, so home and more-games settle at 25% and
		// 65% of the screen width, both at 24% height. The title starts at 0.1s, retry at 0.3s and
		// these two buttons at 0.6s.
		iTween.FadeTo(homeBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.2,"delay",0.6,"easetype","easeOutBounce"));
		iTween.MoveTo(homeBtn.gameObject,iTween.Hash("x",0.25,"y",0.24,"time",0.2,"delay",0.6,"easetype","easeOutBounce"));
		
		iTween.FadeTo(moregameBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.09,"delay",0.6,"easetype","easeInQuad"));
		iTween.MoveTo(moregameBtn.gameObject,iTween.Hash("x",0.65,"y",0.24,"time",0.2,"delay",0.6,"easetype","easeOutBounce"));
		
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",0.5,"time",0.2,"delay",0.1,"easetype","easeOutBounce"));
		// Scaling the transform to zero leaves the texture's on-screen size set by its pixelInset
		// alone.
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0.1,"easetype","easeOutBounce"));
		
		iTween.FadeTo(retryBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.2,"delay",0.3,"easetype","easeOutBounce"));
		iTween.ScaleTo(retryBtn.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0.3,"easetype","easeOutBounce"));
		
		Invoke("foradd",0.8f);
	}
	void foradd(){
		CancelInvoke("foradd");
		
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
            MovingControls(Input.mousePosition);
        }
	}
	
	void bgVisible(){
	}
	void MovingControls(Vector2 position)
	{
		// The flag is set and tested in the same call, so retry acts on the click that hit it. It
		// is cleared before loading, so it never carries over.
		if (retryBtn.GetScreenRect().Contains(position))
        {
			levelFailBool = true;
		}
		 if (levelFailBool)
        {
			
				
				levelFailBool = false;
				// Loading reads this static name before it loads a scene; for a current level of 3
				// the name becomes "level3".
				Loading.levelName ="level" + Status.currentlevel;
            	
     		Application.LoadLevel("Loading");
        }
		
		if (homeBtn.GetScreenRect().Contains(position))
        {
						Application.LoadLevel("MenuPage");
        }
		
		
		if(moregameBtn.GetScreenRect().Contains(position))
		{
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
	}

}
