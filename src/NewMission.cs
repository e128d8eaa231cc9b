using UnityEngine;

/// <summary>
/// Mission picker: only the first TotalUnlockedMissions entries of Level stay active and clickable.
/// The loops index Level, Unlocked and FadeUnlocked up to 7, so each needs at least 8 entries.
/// </summary>
public class NewMission : MonoBehaviour {

    public GUITexture BG;

    public GUITexture Back;
 
    public GUITexture[] Level; //Give label to all level texture which you have created
 
    public Texture2D[] Unlocked; //Unlocked level textures
 
    public Texture2D[] FadeUnlocked; //Fades textures of unlocked level
 
    public Texture Locked; //Locked texture
 

    public Texture Selected; //When level is selected this texture will load on it.
    //textures will be controlled from inspector

    private float buildTexPageWidth = 1280; //original texture size
    private float buildTexPageHeight = 800; // original texture size
    //-> these values are used for making sizing ratios


    private Color color_fade;

    void Start () {
        GuiTextureSizer (BG, buildTexPageWidth, buildTexPageHeight);
        for (var a=0;a<Level.Length;a++)
        {
            GuiTextureSizer (Level[a], 80, 90);
        }
        GuiTextureSizer (Back, 136, 72);
		// A stored 0, which is also what an unsaved key returns, becomes 1, so the first mission
		// is always open.
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedMissions) == 0) {
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 1);
				}

        // With 3 unlocked, Level[3] to Level[7] are deactivated; a count of 8 or more hides none.
        for (var i = PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions); i < 8; i++)
        {
            Level[i].gameObject.SetActive(false);
        }
        Debug.Log(" >>" + PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
	}


 
 
    void Update()
    {

        if (Input.GetMouseButtonUp(0))
        {
            // Only unlocked missions react. Index a loads the Loading scene for "Level" + (a + 1),
            // so index 0 gives "Level1".
            for (var a = 0; a < PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions); a++)
            {
                if (Level[a].GetScreenRect().Contains(Input.mousePosition)) //checking above all level textures if its touched
                {
                    Level[a].texture = Selected;
                    Loading.levelName = "Level" + (a + 1);
                    Application.LoadLevel("Loading");
                    PlayerPrefs.SetInt("SelectedLevel", a + 1);
                }
            }
            if (Back.GetScreenRect().Contains(Input.mousePosition)) 
            {
                Application.LoadLevel("MenuPage");
            }
        }


        // Index count - 1 is the newest unlocked mission and shows its Unlocked texture; higher
        // indexes show Locked.
        for (int i = 0; i < 8; i++)
        {
            if (i < PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions)-1)
            {
                Level[i].texture = Unlocked[i];
                Level[i].texture = FadeUnlocked[i];
            }
            else if(i> PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions) - 1)
            {
                Level[i].texture = Locked;
            }

            if(i==PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions) - 1)
            {
                Level[i].texture = Unlocked[i];
            }
        }
    }




    /// <summary>
    /// Scales a size authored for 1280x800 to the screen; 80x90 on 1920x1080 becomes 120x121.5
    /// pixels.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        //this fuction is created to give proper size according to the device screen size
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
