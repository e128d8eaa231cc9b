/*
 * Runs a settings screen: on start it rescales three GUITexture buttons through ScaleController
 * and staggers fade and slide-in tweens for the background, title and buttons. Each frame, a mouse
 * press is hit-tested against the buttons' screen rects, opening more games, printing for sound,
 * or loading MenuPage for home.
 */
using UnityEngine;

public class SettingPage : MonoBehaviour {

	public GUITexture homeBtn;
	public GUITexture moregameBtn;
	public GUITexture soundBtn;
	public GameObject _settingBg;
	public GameObject _title;
	private Vector3 _homePos;
	private Vector3 _soundPos;
	private Vector3 _moreGamesPos;
	void Start()
	{
		SetToScaleController (homeBtn);
		SetToScaleController (moregameBtn);
		SetToScaleController (soundBtn);

		// FadeFrom and MoveFrom animate from the given alpha or y offset back to the current
		// value; rising delays (0.1 to 1.1 seconds) make the elements appear one after another.
		iTween.FadeFrom(_settingBg.gameObject,iTween.Hash("alpha",0 , "time", 1, "delay",0.1,"easetype","easeOutExpo"));
		iTween.MoveFrom(_title.gameObject, iTween.Hash("y",10, "time", 0.5, "delay",0.5,"easetype","easeOutExpo"));

		iTween.FadeFrom(homeBtn.gameObject, iTween.Hash("alpha",0 , "time", 0.2, "delay",0.7,"easetype","easeOutExpo"));
		iTween.MoveFrom(homeBtn.gameObject, iTween.Hash("y",-10, "time", 0.5, "delay",0.7,"easetype","easeOutExpo"));

		iTween.FadeFrom(moregameBtn.gameObject, iTween.Hash("alpha",0 , "time", 0.09, "delay",0.9,"easetype","easeOutExpo"));
		iTween.MoveFrom(moregameBtn.gameObject, iTween.Hash("y",-10, "time", 0.5, "delay",0.9,"easetype","easeOutExpo"));

		iTween.FadeFrom(soundBtn.gameObject, iTween.Hash("alpha",0 , "time", 0.09, "delay",1.1,"easetype","easeOutExpo"));
		iTween.MoveFrom(soundBtn.gameObject, iTween.Hash("y",-10, "time", 0.5, "delay",1.1,"easetype","easeOutExpo"));

	}

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			MovingControls(Input.mousePosition);
		}
	}

	/// <summary>
	/// The checks are independent ifs, so a press over overlapping rects triggers each matching
	/// button.
	/// </summary>
	private void MovingControls(Vector2 position){
		if(moregameBtn.GetScreenRect().Contains(position)){
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		if(soundBtn.GetScreenRect().Contains(position)){
			print ("sett sound");
		}
		if(homeBtn.GetScreenRect().Contains(position)){
			print ("sett home");
			Application.LoadLevel ("MenuPage");
		}
	}

	private void SetToScaleController(GUITexture guiObject){
		guiObject.pixelInset = ScaleController.scaledRect (0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}

}
