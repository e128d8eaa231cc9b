/*
 * Runs the in-app store screen. Start scales the buttons, staggers their fade and slide-in
 * animations, asks GoogleIAB for the inventory of the SKUs in IntegerInApps.Instance.allSkus, and
 * hides the no-ads button if PlayerPrefs already records that purchase. Update reads taps and
 * passes them to MovingControls, which starts a purchase by SKU index or leaves the scene.
 * Purchase and inventory results come back as static GoogleIABManager events, which are attached
 * in OnEnable and removed in OnDisable. Their handlers write the unlocks into PlayerPrefs, where
 * other screens read them.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using System;

public class StorePage : MonoBehaviour {
	/// <summary>
	/// Start and MovingControls use all six buttons directly, so each must be assigned in the
	/// Inspector.
	/// </summary>
	public GUITexture backBtn,homeBtn,moregameBtn,NAdsBuyBtn,unlockGunsBuyBtn,levelandGunUnlockBuyBtn;
	public GameObject _storeBg, _title;
	public  Texture [] gunTitlesArray;
	/// <summary>
	/// A purchase can start only while this is false, and both purchase result handlers set it back
	/// to false.
	/// </summary>
	private bool onTimeclick ;
	private bool mgamesclicked;
	// Use this for initialization
	void Start() {
		
		Screen.fullScreen = true;
		
		// Each button's pixel inset is rescaled once here, before any animation or hit test uses
		// it.
		SetToScaleController(backBtn);
		SetToScaleController(homeBtn);
		SetToScaleController(moregameBtn);
		SetToScaleController(NAdsBuyBtn);
		SetToScaleController(unlockGunsBuyBtn);
		SetToScaleController(levelandGunUnlockBuyBtn);
		
		// FadeFrom and MoveFrom animate from the given value back to the object's current one, so
		// the delays set the entrance order: background at 0.1 s, title at 0.5 s, then the no-ads,
		// unlock-guns, level-and-gun, home and more-games buttons at 0.6, 0.9, 1.2, 1.4 and 1.6 s.
		iTween.FadeFrom(_storeBg.gameObject,iTween.Hash("alpha",0,"time",1,"delay",0.1,"easetype","easeOutExpo"));
		iTween.MoveFrom(_title.gameObject,iTween.Hash("y",10,"time",0.5,"delay",0.5,"easetype","easeOutExpo"));
		
		iTween.FadeFrom(moregameBtn.gameObject,iTween.Hash("alpha",0,"time",0.09,"delay",1.6,"easetype","easeInQuad"));
		iTween.MoveFrom(moregameBtn.gameObject,iTween.Hash("y",-10,"time",0.5,"delay",1.6,"easetype","easeOutExpo"));

		iTween.FadeFrom(homeBtn.gameObject,iTween.Hash("alpha",0,"time",0.09,"delay",1.4,"easetype","easeInQuad"));
		iTween.MoveFrom(homeBtn.gameObject,iTween.Hash("y",-10,"time",0.5,"delay",1.4,"easetype","easeOutExpo"));
		
		iTween.FadeFrom(NAdsBuyBtn.gameObject,iTween.Hash("alpha",0,"time",0.09,"delay",0.6,"easetype","easeInQuad"));
		iTween.MoveFrom(NAdsBuyBtn.gameObject,iTween.Hash("x",-10,"time",0.5,"delay",0.6,"easetype","easeOutExpo"));
	
		iTween.FadeFrom(unlockGunsBuyBtn.gameObject,iTween.Hash("alpha",0,"time",0.9,"delay",0.9,"easetype","easeOutBounce"));
		iTween.MoveFrom(unlockGunsBuyBtn.gameObject,iTween.Hash("x",10,"time",0.5,"delay",0.9,"easetype","easeOutExpo"));
		
		iTween.FadeFrom(levelandGunUnlockBuyBtn.gameObject,iTween.Hash("alpha",0,"time",0.09,"delay",1.2,"easetype","easeInQuad"));
		iTween.MoveFrom(levelandGunUnlockBuyBtn.gameObject,iTween.Hash("x",-10,"time",0.5,"delay",1.2,"easetype","easeOutExpo"));
		
		// Unity calls OnEnable before Start, so the inventory handlers are already attached when
		// this query goes out. Its result arrives later through queryInventorySucceededEvent or
		// queryInventoryFailedEvent.
		GoogleIAB.queryInventory(IntegerInApps.Instance.allSkus);
		// Hides the no-ads button at once from the stored flag, without waiting for the inventory
		// reply.
		checkLocks();
		
		onTimeclick = false;
	}

	void OnEnable(){
		// These manager events are static, so each += here is paired with a -= in OnDisable.
		// Without that, a disabled or destroyed store page would keep receiving callbacks after
		// the scene changes.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	}

	void OnDisable(){
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}


	/// <summary>
	/// Only the no-ads button is handled here, and only when the stored string is exactly "true".
	/// </summary>
	void checkLocks(){
		//No Ads buy button
		if(PlayerPrefs.GetString(GameEnums.NoAdsDone) == "true" ){
			NAdsBuyBtn.gameObject.SetActive(false);
		}
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick = false;
		// Product ids are matched as exact strings, and each bought item is written to PlayerPrefs
		// at once so other scenes see it.
		if(purchase.productId == "com.norvatec.trafficsnipershooting.noads"){
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			NAdsBuyBtn.gameObject.SetActive(false);
		}	
		
		if(purchase.productId == "com.norvatec.trafficsnipershooting.unlockallbows"){
			// A stored count of 5 passes the unlock test on the upgrade screen for all five guns,
			// because that screen checks gun index + 1 against this value.
			PlayerPrefs.SetInt(GameEnums.unlockdGuns,5);
		}
		
		if(purchase.productId == "com.norvatec.trafficsnipershooting.unlockalllevelsandguns"){
			// The combined pack sets both the mission count and the gun count, and hides its own
			// button.
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions,8);
			PlayerPrefs.SetInt(GameEnums.unlockdGuns,5);
			levelandGunUnlockBuyBtn.gameObject.SetActive(false);
		}
		
		checkLocks();
	}
	
	
	/// <summary>
	/// A failed purchase only allows taps again; nothing in PlayerPrefs changes.
	/// </summary>
	void purchaseFailedEvent( string error, int errorCode )
	{
		onTimeclick = false;
	}
	
	
	/// <summary>
	/// A failed query changes nothing, so the screen keeps whatever PlayerPrefs already holds.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Replays every owned purchase into PlayerPrefs. Each write sets a fixed value, so running
		// the query again gives the same result.
		foreach(GooglePurchase purchase in purchases ){
			
			if(purchase.productId == "com.norvatec.trafficsnipershooting.noads"){
				PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			}
			
			
			
			if(purchase.productId == "com.norvatec.trafficsnipershooting.unlockallbows"){
				PlayerPrefs.SetInt(GameEnums.unlockdGuns,5);
			}
			
			if(purchase.productId == "com.norvatec.trafficsnipershooting.unlockalllevelsandguns"){
				PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions,8);
				PlayerPrefs.SetInt(GameEnums.unlockdGuns,5);
			}
		}
				
		checkLocks();
	}

	// Update is called once per frame
	void Update () {
		// GetMouseButtonDown fires once per press, and that press position is then tested against
		// each button's screen rectangle.
		if(Input.GetMouseButtonDown(0)){
			MovingControls(Input.mousePosition);
		}	
	}
	
	void MovingControls(Vector2 position){
		// These checks are separate ifs, so one click inside overlapping rectangles can trigger
		// several actions. LoadLevel takes effect only after this frame, so the rest of the method
		// still runs.
		if(backBtn.GetScreenRect().Contains(position) || homeBtn.GetScreenRect().Contains(position) ){
			
			Application.LoadLevel("MenuPage");
			
		}	
		
		if(NAdsBuyBtn.GetScreenRect().Contains(position) && !onTimeclick && NAdsBuyBtn.gameObject.activeInHierarchy ){
			// The buttons map to fixed positions in allSkus: 0 for no ads, 1 for the gun unlock
			// and 2 for levels and guns, so that array's order must match.
			GoogleIAB.purchaseProduct( IntegerInApps.Instance.allSkus[0] );
			
		}
		
		if(unlockGunsBuyBtn.GetScreenRect().Contains(position) && !onTimeclick && levelandGunUnlockBuyBtn.gameObject.activeInHierarchy){
			GoogleIAB.purchaseProduct( IntegerInApps.Instance.allSkus[1] );
		
		}
		
		if(levelandGunUnlockBuyBtn.GetScreenRect().Contains(position) && !onTimeclick && levelandGunUnlockBuyBtn.gameObject.activeInHierarchy){
			GoogleIAB.purchaseProduct( IntegerInApps.Instance.allSkus[2] );
		}
		
		if(moregameBtn.GetScreenRect().Contains(position)){
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		

	}

	
	
	/// <summary>
	/// Replaces the inset with ScaleController.scaledRect at origin 0,0, using the inset's current
	/// width and height.
	/// </summary>
	private void SetToScaleController(GUITexture guiObject){
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
	}	
}
