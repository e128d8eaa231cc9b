/*
 * Runs a menu whose play, settings, store and more-games buttons are assigned in the Inspector.
 * Start shows the menu ad, forces full screen and rescales each button through ScaleController. It
 * also makes sure at least one gun is recorded as unlocked, then animates the title and buttons
 * in. Update tests each left click against every button's screen rect. A hit loads UpgradePage,
 * SettingPage or Store, or opens the more-games listing.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
    public GUITexture menuSettings, menuMGames, menuStore, menuPlay;
    public GameObject menuTitle;
    Vector3 homeBtnPos, menuPlayPos, menuSettingsPos, menuStorePos, moregameBtnPos;

    // Use this for initialization
    void Start()
    {
		PromiseAdsManager.Instance.ShowAd(GameState.MENU);
        Screen.fullScreen = true;
        SetToScaleController(menuMGames);
        SetToScaleController(menuStore);
        SetToScaleController(menuSettings);
        SetToScaleController(menuPlay);  
        // GetInt returns 0 for a missing key, so this branch covers both a first run and a stored
        // zero.
        if (PlayerPrefs.GetInt(GameEnums.unlockdGuns) == 0)
        {
            PlayerPrefs.SetInt(GameEnums.unlockdGuns, 1);
        }
        print(PlayerPrefs.GetInt(GameEnums.unlockdGuns) + "       Guns");
        // The From variants start the title at zero alpha and half scale, then animate it back to
        // its current values.
        iTween.FadeFrom(menuTitle.gameObject, iTween.Hash("alpha", 0, "time", 0.2, "delay", 0.1, "easetype", "easeOutBounce"));
        iTween.ScaleFrom(menuTitle.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5, "delay", 0.1, "easetype", "easeOutBounce"));

        // The buttons slide to y 0.17 with start delays of 0.5, 0.9, 1.3 and 1.7 seconds. They
        // arrive left to right, 0.4 seconds apart, at x 0.1, 0.34, 0.55 and 0.75.
        iTween.FadeTo(menuSettings.gameObject,iTween.Hash("alpha",0.5,"time",0.09,"delay",0.5,"easetype","easeInQuad"));
        iTween.MoveTo(menuSettings.gameObject,iTween.Hash("x",0.1,"y",0.17,"time",0.5,"delay",0.5,"easetype","easeOutExpo"));

        iTween.FadeTo(menuPlay.gameObject, iTween.Hash("alpha", 0.5, "time", 0.09, "delay", 0.9, "easetype", "easeInQuad"));
        iTween.MoveTo(menuPlay.gameObject, iTween.Hash("x", 0.34, "y", 0.17, "time", 0.5, "delay", 0.9, "easetype", "easeOutExpo"));

        iTween.FadeTo(menuStore.gameObject, iTween.Hash("alpha", 0.5, "time", 0.09, "delay", 1.3, "easetype", "easeInQuad"));
        iTween.MoveTo(menuStore.gameObject, iTween.Hash("x", 0.55, "y", 0.17, "time", 0.5, "delay", 1.3, "easetype", "easeOutExpo"));
        
        iTween.FadeTo(menuMGames.gameObject, iTween.Hash("alpha", 0.5, "time", 0.09, "delay", 1.7f, "easetype", "easeInQuad"));
        iTween.MoveTo(menuMGames.gameObject, iTween.Hash("x", 0.75, "y", 0.17, "time", 0.5, "delay", 1.7, "easetype", "easeOutExpo"));
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // Each rect is tested separately rather than as an else chain, so one click can match
            // more than one button if their rects overlap.
            if (menuPlay.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("UpgradePage");
            }
            if (menuSettings.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("SettingPage");
            }
            if (menuStore.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("Store");
            }
            if (menuMGames.GetScreenRect().Contains(Input.mousePosition))
            {
                PromiseAdsManager.Instance.ShowMoreGamesNew();
            }  
        }
    }
    void SetToScaleController(GUITexture guiObject)
    {
        // Reads the current width and height and passes them to ScaleController with a zero
        // origin; the scaled result replaces the inset.
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width, guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
    }
}
