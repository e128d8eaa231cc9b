/*
 * Runs the main menu. On start it shows the menu ad and counts the visit. It sizes the title, play
 * and more-games textures from the screen width and staggers their fade and scale tweens. It also
 * seeds saved progress. Each click is passed to MovingControls, which opens UpgradePage from the
 * play button or the more-games listing from its own button.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour {
	
	GUITexture menuBg,menuBg1,title1,title2,playBtn,mGamesBtn,google,rateUs,menupath,dummymenu,TxtThree,bloodTitlePage;
	Vector3 _settingsPos;
    Vector3 _Title_Pos;

    /// <summary>
    /// Because it is static, this keeps counting menu visits across scene loads for the life of the
    /// app.
    /// </summary>
    public static int showedtimes = 0;

    void Awake()
    {

    }
	
	// Use this for initialization
	void Start () {
        PromiseAdsManager.Instance.ShowAd(GameState.MENU);
       showedtimes++;
					
		 title1 = GameObject.Find("Title_1").guiTexture;
        _Title_Pos = title1.transform.position;
        guiControl.buttoncalculations(title1.gameObject.guiTexture.pixelInset.width, title1.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
        // Both width and height divide Screen.width by values set in buttoncalculations, so the
        // texture's size follows screen width only and its proportions do not depend on screen
        // height.
        title1.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
	
		
		
		playBtn = GameObject.Find("PlayBtn").guiTexture;
		guiControl.buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width,playBtn.gameObject.guiTexture.pixelInset.height,1280.0f,352.0f);
		playBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval );
	
		mGamesBtn = GameObject.Find("MGames").guiTexture;
		guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width,mGamesBtn.gameObject.guiTexture.pixelInset.height,1280.0f,352.0f);
		mGamesBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval );
		
		iTween.FadeTo(mGamesBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.09,"delay",0.7,"easetype","easeInQuad"));
		iTween.ScaleTo(mGamesBtn.gameObject,iTween.Hash("x",0,"y",0,"time",0.2,"delay",0.7,"easetype","easeOutBounce"));
		
		iTween.FadeTo(title1.gameObject,iTween.Hash("alpha",0.5,"time",0.09,"delay",0.2,"easetype","easeInQuad"));
		iTween.ScaleTo(title1.gameObject,iTween.Hash("x",0,"y",0,"time",0.2,"delay",0.2,"easetype","easeOutBounce"));
		
		iTween.FadeTo(playBtn.gameObject,iTween.Hash("alpha",0.5,"time",0.1,"delay",0.4,"easetype","easeInQuad"));
		iTween.ScaleTo(playBtn.gameObject,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0.4,"easetype","easeOutBounce"));
	
	 // The first run stores 1 for unlocked missions and guns; later runs keep whatever value was
	 // saved.
	 if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedMissions))
        
        {
			
			
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 1);
		}
 if (!PlayerPrefs.HasKey(GameEnums.unlockdGuns))
        
        {
			
			
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 1);
		}
		
		
		// Unlike the keys above, health is reset to 100 on every menu visit.
		PlayerPrefs.SetFloat(GameEnums.playerHealth, 100);
	}
	
	
	// Update is called once per frame
	void Update () {
	 if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
	}
	void MovingControls(Vector2 position)
    {
		// Play also requires the button to be active in the hierarchy, so a hidden play texture
		// ignores clicks.
		if (playBtn.GetScreenRect().Contains(position) && playBtn.gameObject.activeInHierarchy)
        {
			

            Application.LoadLevel("UpgradePage");
		}
		 if (mGamesBtn.GetScreenRect().Contains(position))
        {
            PromiseAdsManager.Instance.ShowMoreGamesNew();
		}		
	}
	
}
