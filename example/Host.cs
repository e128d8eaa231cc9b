// The start: a console host that plays Unity's part for the screens in src/. Scene files are not part
// of the project, so each scene is built here in code, with the objects its script finds by name and
// the public fields it reads, as the inspector would fill them; textures are blank placeholders.
// It opens MenuPage on a 1280x800 screen and reads commands: click X Y, wait S, scene NAME, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {

	public static void Main () {
		Register();
		Engine.Load("MenuPage");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			float[] numbers = new float[words.Length - 1];
			bool numeric = words.Skip(1).Select((w, i) => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i])).All(ok => ok);
			if (words[0] == "click" && numbers.Length == 2 && numeric) Engine.Click(numbers[0], numbers[1]);
			else if (words[0] == "wait" && numbers.Length == 1 && numeric) Engine.Wait(numbers[0]);
			else if (words[0] == "scene" && words.Length == 2) Engine.Load(words[1]);
			else if (words[0] == "show" && words.Length == 1) Show();
			else Console.WriteLine("unknown command: " + line);
		}
	}

	static void Show () {
		Console.WriteLine("scene " + Engine.scene);
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && o.guiTexture != null && o.guiTexture.enabled)) {
			Console.WriteLine("  " + o.name + " " + o.guiTexture.GetScreenRect() + " " + o.guiTexture.texture.name + " alpha " + o.guiTexture.color.a.ToString(CultureInfo.InvariantCulture));
		}
		foreach (string label in Engine.labels) Console.WriteLine("  label " + label);
	}

	/// <summary>Every scene the code loads by name, and one each for the screens that the missing gameplay opens.</summary>
	public static void Register () {
		Scene<MenuPage>("MenuPage", page => {
			Tex("Title_1", 0.3f, 0.6f, 500, 150);
			Tex("PlayBtn", 0.4f, 0.3f, 200, 100);
			Tex("MGames", 0.7f, 0.1f, 200, 100);
		});
		Scene<MenuScript>("MenuScript", menu => {
			menu.menuTitle = Tex("menuTitle", 0.3f, 0.6f, 500, 150).gameObject;
			menu.menuSettings = Tex("menuSettings", 0.1f, 0.17f, 200, 100);
			menu.menuPlay = Tex("menuPlay", 0.34f, 0.17f, 200, 100);
			menu.menuStore = Tex("menuStore", 0.55f, 0.17f, 200, 100);
			menu.menuMGames = Tex("menuMGames", 0.75f, 0.17f, 200, 100);
		});
		Scene<SettingPage>("SettingPage", page => {
			page._settingBg = Tex("settingBg", 0, 0, 1280, 800).gameObject;
			page._title = Tex("settingTitle", 0.3f, 0.75f, 500, 120).gameObject;
			page.homeBtn = Tex("homeBtn", 0.05f, 0.3f, 160, 80);
			page.moregameBtn = Tex("moregameBtn", 0.4f, 0.3f, 160, 80);
			page.soundBtn = Tex("soundBtn", 0.7f, 0.3f, 160, 80);
		});
		Scene<StorePage>("Store", store => {
			store._storeBg = Tex("storeBg", 0, 0, 1280, 800).gameObject;
			store._title = Tex("storeTitle", 0.3f, 0.8f, 500, 120).gameObject;
			store.NAdsBuyBtn = Tex("NAdsBuyBtn", 0.1f, 0.5f, 250, 100);
			store.unlockGunsBuyBtn = Tex("unlockGunsBuyBtn", 0.4f, 0.5f, 250, 100);
			store.levelandGunUnlockBuyBtn = Tex("levelandGunUnlockBuyBtn", 0.7f, 0.5f, 250, 100);
			store.backBtn = Tex("backBtn", 0.02f, 0.02f, 160, 80);
			store.homeBtn = Tex("homeBtn", 0.4f, 0.02f, 160, 80);
			store.moregameBtn = Tex("moregameBtn", 0.8f, 0.02f, 160, 80);
		});
		Scene<UpgradePage>("UpgradePage", page => {
			page.gunTitlesArray = Blanks("gunTitle", 5);
			page.gunUnlockMessage = Blanks("gunUnlockMessage", 4);
			new GameObject("Guns");
			Tex("GunTitle", 0.35f, 0.75f, 400, 80);
			Tex("Lock2", 0.45f, 0.45f, 100, 100);
			Tex("UnlockMessage", 0.3f, 0.15f, 500, 60);
			for (int i = 1; i <= 5; i++) Tex("gun" + i + "Info", 0.6f, 0.45f, 300, 150);
			Tex("NextBtn", 0.43f, 0.3f, 160, 80);
			Tex("HomeBtn", 0, 0.909f, 160, 70);
			Tex("moreGames2", 0.85f, 0.909f, 160, 70);
			Tex("ScrollNextBtn", 0.88f, 0.5f, 100, 100);
			Tex("ScrollPrewBtn", 0.03f, 0.5f, 100, 100);
		});
		Scene<NewMission>("NewMission", missions => {
			missions.BG = Tex("BG", 0, 0, 1280, 800);
			missions.Back = Tex("Back", 0.02f, 0.02f, 136, 72);
			missions.Level = Enumerable.Range(1, 8).Select(i => Tex("Mission" + i, i * 0.11f - 0.05f, 0.5f, 80, 90)).ToArray();
			missions.Unlocked = Blanks("Unlocked", 8);
			missions.FadeUnlocked = Blanks("FadeUnlocked", 8);
			missions.Locked = Blanks("Locked", 1)[0];
			missions.Selected = Blanks("Selected", 1)[0];
		});
		Scene<Loading>("Loading", loading => Tex("menuBg", 0, 0, 1280, 800));
		for (int n = 1; n <= 8; n++) {
			int target = 5 * n;
			Scene<ZombieTarget>("Level" + n, level => {
				level.ZombiesTarget = target;
				new GameObject("wheel").AddComponent<wheelrotation>();
				new GameObject("plane").AddComponent<PlaneController>();
			});
		}
		foreach (string name in new[] { "LevelCompletePage", "GameWinPage" }) {
			Scene<gamewinPage>(name, page => {
				page.guiStyle = new GUIStyle();
				page.GWBg = Tex("GWBg", 0, 0, 1280, 800).gameObject;
				Tex("levelcomplete", 0.3f, 0.8f, 500, 120);
				Tex("ScoreBG", 0.25f, 0.2f, 640, 480);
				Tex("rewards", 0.3f, 0.65f, 300, 60);
				Tex("bonus", 0.3f, 0.45f, 300, 60);
				Tex("total", 0.3f, 0.25f, 300, 60);
				Tex("HomeBtn", 0.02f, 0.02f, 160, 80);
				Tex("MoreGameBtn", 0.25f, 0.02f, 160, 80);
				Tex("Btn_Share", 0.5f, 0.02f, 160, 80);
				Tex("Btn_Continue", 0.8f, 0.02f, 160, 80);
			});
		}
		Scene<LevelFailPage>("LevelFailPage", page => FailButtons());
		Scene<timeUpPage>("TimeUpPage", page => FailButtons());
	}

	static void FailButtons () {
		Tex("title", 0.3f, 0.7f, 500, 120);
		Tex("retryBtn", 0.45f, 0.45f, 160, 80);
		Tex("homeBtn", 0.25f, 0.24f, 160, 80);
		Tex("moregameBtn", 0.65f, 0.24f, 160, 80);
	}

	/// <summary>A scene whose script sits on an object of the scene's name.</summary>
	static void Scene<T> (string name, Action<T> build) where T : MonoBehaviour, new() {
		Engine.AddScene(name, () => build(new GameObject(name).AddComponent<T>()));
	}

	/// <summary>A GUITexture at a screen point (0 to 1), sized by its inset alone, as the scripts expect.</summary>
	static GUITexture Tex (string name, float x, float y, float width, float height) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = Vector3.zero;
		GUITexture texture = o.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, width, height);
		texture.texture = Blanks(name, 1)[0];
		return texture;
	}

	/// <summary>Blank placeholder textures named after their part.</summary>
	static Texture2D[] Blanks (string name, int count) {
		return Enumerable.Range(1, count).Select(i => new Texture2D { name = count == 1 ? name : name + i }).ToArray();
	}
}
