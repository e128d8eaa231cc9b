/*
 * Builds the level-fail screen: it shows a fail ad, finds the home, more-games, retry and title
 * textures by object name, rescales each, animates them in, and handles taps. Start must run
 * before Update, because MovingControls reads the button fields that Start assigns. A press on
 * retry reloads the current level through the Loading scene, home loads MenuPage, and more-games
 * opens the ads manager's more-games view.
 */
using System;
using System.Linq;
using UnityEngine;
public class timeUpPage : MonoBehaviour
{
    GUITexture homeBtn;
    GUITexture titleBG;
    GUITexture moregameBtn;
    GUITexture retryBtn;
    GUITexture title;
    GUITexture boardBg;
    GUITexture mainBg;
    GUITexture text;
    
    bool levelFailBool = false;
    
    Vector3 _homePos,_quitPos,_retryPos,_morePos,_borderBg,_textPos = new Vector3(0.3f,0.47f,3);
    void Awake()
    {
    }
    /// <summary>
    /// Replaces the inset with a rect at offset 0,0 from ScaleController.scaledRect, passing the
    /// texture's current width and height.
    /// </summary>
    void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }
    void Start()
    {
        PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
        homeBtn = GameObject.Find("homeBtn").guiTexture;
        SetToScaleController(homeBtn);

        moregameBtn = GameObject.Find("moregameBtn").guiTexture;
        SetToScaleController(moregameBtn);
        retryBtn = GameObject.Find("retryBtn").guiTexture;
        SetToScaleController(retryBtn);
        title = GameObject.Find("title").guiTexture;
        SetToScaleController(title);



        // Title and retry animate first (delays 0.1 and 0.3); home and more-games follow at 0.6,
        // sliding to viewport heights of 0.24.
        iTween.FadeTo(homeBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.6, "easetype", "easeOutBounce"));
        iTween.MoveTo(homeBtn.gameObject, iTween.Hash("x", 0.25, "y", 0.24, "time", 0.2, "delay", 0.6, "easetype", "easeOutBounce"));

        iTween.FadeTo(moregameBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.09, "delay", 0.6, "easetype", "easeInQuad"));
        iTween.MoveTo(moregameBtn.gameObject, iTween.Hash("x", 0.65, "y", 0.24, "time", 0.2, "delay", 0.6, "easetype", "easeOutBounce"));

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.1, "easetype", "easeOutBounce"));
        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 0.1, "easetype", "easeOutBounce"));

        iTween.FadeTo(retryBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.3, "easetype", "easeOutBounce"));
        iTween.ScaleTo(retryBtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 0.3, "easetype", "easeOutBounce"));

        // foradd only cancels its own pending call.
        Invoke("foradd", 0.8f);
    }
    void foradd()
    {
        CancelInvoke("foradd");
    }
     void Update()
    {
        // Fires only on the frame the button goes down, so holding does not repeat actions.
        if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }


    }
    void bgVisible()
    {
    }

    void MovingControls(Vector2 position)
    {
        // The checks are not exclusive, so a point inside overlapping rects triggers each matching
        // action in this order.
        if (retryBtn.GetScreenRect().Contains(position))
        {
            levelFailBool = true;
        }
        if (levelFailBool)
        {
            levelFailBool = false;
            // The scene name is built from the level number, e.g. currentlevel 3 gives "level3".
            Loading.levelName = "level"+Status.currentlevel;
            Application.LoadLevel("Loading");
        }
        if (homeBtn.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("MenuPage");
        }
        if (moregameBtn.GetScreenRect().Contains(position))
        {
            PromiseAdsManager.Instance.ShowMoreGamesNew();
        }
    }

   
}
