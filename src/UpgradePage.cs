/*
 * Drives the gun selection screen: a strip of five guns that slides sideways, with one info panel
 * and title per gun, a lock overlay and an unlock message. Start finds each widget by its scene
 * object name, scales it and animates the buttons in. The scroll arrows in MovingControls change
 * clickCount and gunPosIndex together. Each frame, Update checks the viewed gun against the
 * unlocked count in PlayerPrefs: an unlocked gun is stored as the active one, and a locked gun
 * shows the lock and turns off Next, which is what loads the mission scene.
 */
using UnityEngine;

public class UpgradePage : MonoBehaviour {
	
	private GUITexture nextBtn,homeBtn,lUnlockBtn,lUnlockBuyBtn,moregameBtn,storebtn,soundBtn,storeBg,boardBg,lock2,gunTitle;
	public Texture[] gunTitlesArray;
	public Texture[] gunUnlockMessage;
	private GUITexture Gun1,Gun2,Gun3,Gun4,Gun5;
	private GUITexture  gun1Info,gun2Info,gun3Info,gun4Info,gun5Info;
	private GUITexture ScrollNextBtn,ScrollPrewBtn,settingsBtn,achieveMentsBtn;
	private GameObject Guns;
 	/// <summary>
 	/// Sizes gunInfoArray and sets the last index the right arrow can reach, totalGuns - 1 = 4.
 	/// </summary>
 	private int totalGuns = 5;
	/// <summary>
	/// X positions for the Guns strip, one per gun: with increase at 20 they are 0, -20, -40, -60
	/// and -80.
	/// </summary>
	private float[] gunsPosArray;
	private GUITexture gunMessage;
	private GameObject[] gunInfoArray;
	private bool onTimeclick ;
	/// <summary>
	/// Holds the arrow taps as a value of zero or less: each right tap subtracts one and each left
	/// tap adds one, so -clickCount is the viewed gun's index, 0 to 4. Update and the title both
	/// read it.
	/// </summary>
	private int clickCount;
	/// <summary>
	/// Index into gunsPosArray and gunInfoArray, moved in step with clickCount but with the
	/// opposite sign. For example, after two right taps clickCount is -2 and gunPosIndex is 2.
	/// </summary>
	private int gunPosIndex;
	private int increase = 20;
	private Vector3 _GunsPos ;
	private Vector3 _settingsPos,_Storepos,_soundPos,_morePos,_backPos,_GunTitlePos,_achievementsPos,_healthBarPos,_healthProgBarPos,_ScrollNextBtnPos,_ScrollPrewBtnPos,_nextBtnPos;
	private Vector3 _menuPos = new Vector3(0f,0f,1);
	private Vector3 _titlePos = new Vector3(0.39f,0.8f , 2);
	private Vector3 _noAdsPos = new Vector3(0.27f,0.22f,6.0f);
	private Vector3 _uLockPos= new Vector3(0.495f,0.22f,6.0f);
	private Vector3 _noAdsBuyPos = new Vector3(0.3f,0.16f,7.0f);
	private Vector3 _uLockBuyPos= new Vector3(0.522f,0.16f,7.0f);
	private Vector3 _homePos = new Vector3(0f,0.9f,5);
	private Vector3 _boardPos = new Vector3(0.2f,0.2f,1f);
	
	
	// Use this for initialization
	void Start () {
		// Every widget is looked up by exact object name, so the scene must contain Guns, Lock2,
		// GunTitle, UnlockMessage, gun1Info to gun5Info, NextBtn, HomeBtn, moreGames2,
		// ScrollNextBtn and ScrollPrewBtn.
		Guns = GameObject.Find("Guns");
		_GunsPos = Guns.transform.position;
		// A field initializer cannot read another instance field, so the array is built here;
		// element i is -i * increase.
		gunsPosArray = new float[]{0,0-increase,0-(increase*2),0-(increase*3),0-(increase*4)};
		gunInfoArray = new GameObject[totalGuns];
		
		lock2 = GameObject.Find("Lock2").guiTexture;
		SetToScaleController(lock2);
		
		gunTitle = GameObject.Find("GunTitle").guiTexture;
		SetToScaleController(gunTitle);
		
		gunMessage = GameObject.Find("UnlockMessage").guiTexture;
		SetToScaleController(gunMessage);
		
		
		
		// Each info panel goes into gunInfoArray at its gun's index, in the same order as
		// gunsPosArray.
		gun1Info = GameObject.Find("gun1Info").guiTexture;
		gunInfoArray[0] = gun1Info.gameObject;
		SetToScaleController(gun1Info);
		
		gun2Info = GameObject.Find("gun2Info").guiTexture;
		gunInfoArray[1] = gun2Info.gameObject;
		SetToScaleController(gun2Info);
		
		gun3Info = GameObject.Find("gun3Info").guiTexture;
		gunInfoArray[2] = gun3Info.gameObject;
		SetToScaleController(gun3Info);
	
		gun4Info = GameObject.Find("gun4Info").guiTexture;
		gunInfoArray[3] = gun4Info.gameObject;
		SetToScaleController(gun4Info);
		
		gun5Info = GameObject.Find("gun5Info").guiTexture;
		gunInfoArray[4] = gun5Info.gameObject;
		SetToScaleController(gun5Info);
		
		
		//next Button
		nextBtn = GameObject.Find("NextBtn").guiTexture;
		SetToScaleController(nextBtn);
		
		
		//HomeBtn 
		homeBtn = GameObject.Find("HomeBtn").guiTexture;
		SetToScaleController(homeBtn);
		
		moregameBtn = GameObject.Find("moreGames2").guiTexture;
		SetToScaleController(moregameBtn);
		
		
		ScrollNextBtn = GameObject.Find("ScrollNextBtn").guiTexture;
		SetToScaleController(ScrollNextBtn);
		_ScrollNextBtnPos = ScrollNextBtn.transform.position;
		ScrollPrewBtn = GameObject.Find("ScrollPrewBtn").guiTexture;
		SetToScaleController(ScrollPrewBtn);
		_ScrollPrewBtnPos = ScrollPrewBtn.transform.position;
		// The left arrow starts hidden because the first gun is shown and nothing lies to its
		// left.
		ScrollPrewBtn.gameObject.SetActive(false);
		
		// The tweens are staggered so Home, More Games, the strip and the right arrow arrive at
		// 0.8 s, and Next arrives at 1.2 s.
		iTween.MoveTo(homeBtn.gameObject,iTween.Hash("x",0,"y",0.909,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(moregameBtn.gameObject,iTween.Hash("x",0.85,"y",0.909,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(nextBtn.gameObject,iTween.Hash("x",0.43,"y",0.3,"time",0.4,"delay",1.2,"easetype","easeOutQuint"));
		iTween.MoveTo(Guns.gameObject,iTween.Hash("x",_GunsPos.x,"y",_GunsPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		
		iTween.MoveTo(ScrollNextBtn.gameObject,iTween.Hash("x",_ScrollNextBtnPos.x,"y",_ScrollNextBtnPos.y ,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		
		// Only the first gun's panel starts visible, matching gunPosIndex 0.
		for(int i=0;i<gunInfoArray.Length;i++){
			if(i==0){
				gunInfoArray[i].SetActive(true);
			}else{
				gunInfoArray[i].SetActive(false);
			}
		}
		
	
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			print(PlayerPrefs.GetInt(GameEnums.unlockdGuns)+"Guns");
			MovingControls(Input.mousePosition);
		}	
		
		// Gun index -clickCount counts as unlocked when the stored count is at least index + 1;
		// with 3 unlocked, indexes 0 to 2 pass. The viewed gun is written as currentGunActive
		// every frame while it is unlocked, so leaving through Next keeps the last unlocked gun
		// viewed.
		if(-clickCount == 0 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 1 ){
			lock2.gameObject.SetActive(false);
			gunMessage.enabled= false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,0);
		}else if(-clickCount == 1 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 2 ){
			lock2.gameObject.SetActive(false);
			gunMessage.enabled= false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,1);
		}else if(-clickCount == 2 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 3 ){
			lock2.gameObject.SetActive(false);
			gunMessage.enabled= false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,2);
		}else if(-clickCount == 3 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 4 ){
			lock2.gameObject.SetActive(false);
			gunMessage.enabled= false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,3);
		}else if(-clickCount == 4 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) >= 5 ){
			lock2.gameObject.SetActive(false);
			gunMessage.enabled= false;
			PlayerPrefs.SetInt(GameEnums.currentGunActive,4);
		}
		else{
			lock2.gameObject.SetActive(true);
			// A locked gun's message comes from gunUnlockMessage at index - 1, so viewing gun 2
			// uses element 1.
			gunMessage.guiTexture.texture = gunUnlockMessage[-clickCount-1];
			gunMessage.enabled= true;
			
		}
		
		// While the lock shows, Next is dimmed to alpha 0.2 and deactivated; otherwise it is set
		// back to alpha 1 and activated. MovingControls checks that alpha before loading the
		// mission.
		if(lock2.gameObject.activeInHierarchy){
			Color tempColor = nextBtn.guiTexture.color;
			tempColor.a=0.2f;
			nextBtn.guiTexture.color = tempColor;
			nextBtn.gameObject.SetActive(false);
		}else{
			Color tempColor = nextBtn.guiTexture.color;
			tempColor.a=1f;
			nextBtn.guiTexture.color = tempColor;
			nextBtn.gameObject.SetActive(true);
		}
		
	}
	
	void MovingControls(Vector2 position){
		if(homeBtn.GetScreenRect().Contains(position)){
			Application.LoadLevel("MenuPage");
		}	
		
		if(moregameBtn.GetScreenRect().Contains(position)){
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}	
		
		
			
		//MOVE_LEFT arrow
		if(ScrollPrewBtn.GetScreenRect().Contains(position) && ScrollPrewBtn.gameObject.activeInHierarchy){
			clickCount += 1;
			// Moving left brings the right arrow back. Unless the strip already sits at x 0, it
			// also steps gunPosIndex back by one and tweens the strip there over 0.2 s.
			ScrollNextBtn.gameObject.SetActive(true);
			Vector3 G_pos = Guns.transform.position;
			
			if(G_pos.x != 0){
				
				// At clickCount 0 the first gun is in view, so the left arrow hides.
				if(clickCount == 0){
					ScrollPrewBtn.gameObject.SetActive(false);
				}
				
				// The pre-decrement changes gunPosIndex before it is used as an index; from index
				// 3 the strip moves to gunsPosArray[2], which is -40.
				iTween.MoveTo(Guns,iTween.Hash("x",gunsPosArray[gunPosIndex-=1],"time",0.2));
				// Shows only the info panel for the new index.
				for(int i=0;i<gunInfoArray.Length;i++){
					if(i==gunPosIndex){
						gunInfoArray[i].SetActive(true);
					}else{
						gunInfoArray[i].SetActive(false);
					}
				}
				
			
			}
			
		}
		
		//MOVE_RIGHT arrow
		if(ScrollNextBtn.GetScreenRect().Contains(position) && ScrollNextBtn.gameObject.activeInHierarchy){
			// A right tap lowers clickCount. At -(totalGuns - 1), which is -4, the last gun is
			// reached and the right arrow hides.
			clickCount--;
			
			if(clickCount < (totalGuns-1)){
				ScrollPrewBtn.gameObject.SetActive(true);
				
				if(clickCount == -(totalGuns -1) ){
					ScrollNextBtn.gameObject.SetActive(false);
				}
				if(Guns.transform.position.x != -30){
					// The pre-increment is applied before the array is read; from index 1 the
					// strip moves to gunsPosArray[2], which is -40.
					iTween.MoveTo(Guns,iTween.Hash("x",gunsPosArray[gunPosIndex+=1],"time",0.2));
					for(int i=0;i<gunInfoArray.Length;i++){
						if(i==gunPosIndex){
							gunInfoArray[i].SetActive(true);
						}else{
							gunInfoArray[i].SetActive(false);
						}
					}
				}
			
				print("next Level ....");
			}
			
		}
		
		
		//NExt Button
		if(nextBtn.GetScreenRect().Contains(position)){
			// Next loads the mission scene only when fully opaque, and Update sets that opacity
			// only while the viewed gun is unlocked.
			if(nextBtn.guiTexture.color.a == 1){
				Application.LoadLevel("NewMission");
			}
		}
		
		// The title is set from -clickCount after every click, including clicks that hit no arrow.
		gunTitle.guiTexture.texture = gunTitlesArray[-clickCount];
	}
	/// <summary>
	/// Sets the inset to ScaleController.scaledRect at 0,0 with the inset's own current size.
	/// </summary>
	private void SetToScaleController(GUITexture guiObject){
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
	}	
}
