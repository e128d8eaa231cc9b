/*
 * Shows a loading screen, then loads the scene named in the static levelName once Unity reports it
 * fully streamed. Start stretches the background texture to the screen and fades it in. Update
 * polls GetStreamProgressForLevel each frame and, when it reaches 1, starts the wait coroutine.
 * That coroutine pauses two seconds before calling LoadLevel. Other scenes set levelName before
 * they load this one.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
    public static int getLevelName;
    GUITexture bgtexture;
    public static string levelName = "Loading";
    
    Rect wheelPosition;
    Vector2 wheelCenter;
    float angle = 10.0f;
    float min;
    Vector2 deltaPivot = Vector2.zero;
    GUITexture loadingtext;
	GUITexture title;
    GUITexture TxtThree;
    GUITexture backBtn, homeBtn, continueBtn, moregameBtn, bloodTitlePage, menuBg, menuScreenButtonStrip, downStrip;
	
	Vector3 _homePos = new Vector3(0f, 0.9f, 6);
	Vector3 _backPos = new Vector3(0f, 0f, 5);
	Vector3 _moreGamesPos = new Vector3(0.865f, 0.91f, 10);
	Vector3 _continuePos = new Vector3(0.82f, 0f, 5);
    Vector3 _wheelPos = new Vector3(0.4f, 1.2f, 6);
	
    void Start()
    {
        
        menuBg = GameObject.Find("menuBg").guiTexture;
        // The inset is sized in pixels to cover the whole screen; scaling the transform to zero
        // below leaves that inset as the only size.
        menuBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        iTween.FadeTo(menuBg.gameObject, iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint"));
        iTween.ScaleTo(menuBg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint"));

    }
    void Update()
    {
        angle += 100 * Time.deltaTime;
        float a = Application.GetStreamProgressForLevel(Loading.levelName);
        if (min <= a)
        {
            min = min + 1;              
            
        }
        // Stream progress runs from 0 to 1, and 1 means the scene's data is available, so the
        // delayed load starts only at that point.
        if (Application.GetStreamProgressForLevel(Loading.levelName) == 1)
        {
            StartCoroutine(wait());
        }
		
		  if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
		
    }

	void MovingControls(Vector2 position){
	}


    void OnGUI()
    {       
        Matrix4x4 saveMatrix = GUI.matrix;
        GUI.matrix = saveMatrix;
    }
    IEnumerator wait()
    {
        
        // The two-second pause keeps the loading screen visible even when the scene is already
        // available.
        yield return new WaitForSeconds(2.0f);    
        Application.LoadLevel(levelName);
    }
}
