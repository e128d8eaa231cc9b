using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared/jobs.md, through the host's scenes and clicks. The engine's state is
/// static, so the tests of this one class run one at a time.
/// </summary>
public class JobTests {
	StringWriter output = new StringWriter();

	public JobTests () {
		Console.SetOut(output);
		Host.Register();
		// Engine, PlayerPrefs, billing and Status are static and outlive a test, so these lines
		// undo whatever an earlier test changed, such as a 1920x1080 screen or a paid product.
		PlayerPrefs.DeleteAll();
		GoogleIAB.paid.Clear();
		Screen.width = 1280;
		Screen.height = 800;
		Status.zombieCount = 0;
	}

	/// <summary>
	/// Unlike GameObject.Find, this also returns inactive objects, so tests can read hidden parts
	/// and Tap where a hidden button sits.
	/// </summary>
	static GameObject Object (string name) { return Engine.objects.Find(o => o.name == name); }

	static void Tap (string name, int frames = 1) {
		// Host's zero localScale makes the rect the position times the screen plus the inset:
		// PlayBtn at (0.4, 0.3) with a 200x100 inset on 1280x800 spans 512 to 712 and 240 to 340,
		// so the press lands at (612, 290).
		Rect r = Object(name).guiTexture.GetScreenRect();
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2, frames);
	}

	/// <summary>Opens a scene and waits out its entrance animations.</summary>
	static void Open (string scene, float seconds = 2.5f) {
		Engine.Load(scene);
		Engine.Wait(seconds);
	}

	/// <summary>Chooses a mission on the mission screen and waits through Loading into it.</summary>
	static void Play (int mission) {
		Open("NewMission", 0.1f);
		Tap("Mission" + mission);
		// 2.1 seconds lets Loading's two-second hold pass, which
		// LoadingOpensTheSceneTwoSecondsAfterItHasStreamed checks.
		Engine.Wait(2.1f);
	}

	[Fact]
	public void MainMenuKeepsProgressAndOpensUpgradePage () {
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 3);
		PlayerPrefs.SetFloat(GameEnums.playerHealth, 40);
		Open("MenuPage");
		Assert.Equal(3, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		Assert.Equal(100, PlayerPrefs.GetFloat(GameEnums.playerHealth));
		Assert.Contains("ad: MENU", output.ToString());
		// (5, 795) is near the top-left corner, where no menu button lies, so the scene must not
		// change.
		Engine.Click(5, 795);
		Assert.Equal("MenuPage", Engine.scene);
		// The press is held for five frames, yet the more-games page must open only once.
		Tap("MGames", 5);
		Assert.Single(Regex.Matches(output.ToString(), "more games page"));
		Tap("PlayBtn");
		Assert.Equal("UpgradePage", Engine.scene);
	}

	[Fact]
	public void MenuSizesTitleAndButtonsByScreenWidth () {
		Screen.width = 1920;
		Screen.height = 1080;
		Open("MenuPage", 0.1f);
		Rect play = Object("PlayBtn").guiTexture.pixelInset, title = Object("Title_1").guiTexture.pixelInset;
		// 1920/1280 is 1.5, so the 200x100 button becomes 300x150 and the 500x150 title becomes
		// 750x225; both sides follow the width factor, not 1080/800.
		Assert.Equal(300, play.width, 3);
		Assert.Equal(150, play.height, 3);
		Assert.Equal(750, title.width, 3);
		Assert.Equal(225, title.height, 3);
	}

	[Fact]
	public void AlternateMenuOpensEachScreen () {
		Open("MenuScript");
		Assert.Contains("ad: MENU", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		Tap("menuMGames");
		Assert.Contains("more games page", output.ToString());
		foreach (var (button, scene) in new[] { ("menuPlay", "UpgradePage"), ("menuSettings", "SettingPage"), ("menuStore", "Store") }) {
			Open("MenuScript");
			Tap(button);
			Assert.Equal(scene, Engine.scene);
		}
	}

	[Fact]
	public void SettingsSoundMoreGamesAndHome () {
		Open("SettingPage");
		Tap("soundBtn");
		Tap("moregameBtn");
		Assert.Contains("sett sound", output.ToString());
		Assert.Contains("more games page", output.ToString());
		Tap("homeBtn");
		Assert.Equal("MenuPage", Engine.scene);
	}

	[Fact]
	public void UpgradePageLocksAGunBeyondTheUnlockedOnes () {
		PlayerPrefs.SetInt(GameEnums.unlockdGuns, 1);
		Open("UpgradePage");
		Tap("ScrollNextBtn");
		Engine.Wait(0.3f);
		// Each scroll step moves Guns 20 to the left; the four steps in the next test reach -80.
		Assert.Equal(-20, Object("Guns").transform.position.x);
		Assert.True(Object("Lock2").activeInHierarchy);
		Assert.True(Object("UnlockMessage").guiTexture.enabled);
		Assert.Equal("gunUnlockMessage1", Object("UnlockMessage").guiTexture.texture.name);
		Assert.False(Object("NextBtn").activeInHierarchy);
		Tap("ScrollPrewBtn");
		Engine.Wait(0.3f);
		Assert.Equal(0, Object("Guns").transform.position.x);
		Assert.False(Object("Lock2").activeInHierarchy);
		Assert.False(Object("UnlockMessage").guiTexture.enabled);
		Assert.True(Object("NextBtn").activeInHierarchy);
	}

	[Fact]
	public void UpgradePageScrollsToTheLastUnlockedGunAndGoesOn () {
		PlayerPrefs.SetInt(GameEnums.unlockdGuns, 5);
		Open("UpgradePage");
		for (int i = 0; i < 4; i++) {
			Tap("ScrollNextBtn");
			Engine.Wait(0.3f);
		}
		Assert.Equal(-80, Object("Guns").transform.position.x);
		Assert.Equal(4, PlayerPrefs.GetInt(GameEnums.currentGunActive));
		Assert.Equal("gunTitle5", Object("GunTitle").guiTexture.texture.name);
		Assert.True(Object("gun5Info").activeInHierarchy);
		Assert.False(Object("ScrollNextBtn").activeInHierarchy);
		Tap("moreGames2");
		Assert.Contains("more games page", output.ToString());
		Tap("NextBtn");
		Assert.Equal("NewMission", Engine.scene);
		Open("UpgradePage");
		Tap("HomeBtn");
		Assert.Equal("MenuPage", Engine.scene);
	}

	[Fact]
	public void MissionPickerOpensOnlyUnlockedMissions () {
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 3);
		Open("NewMission", 0.1f);
		Assert.Equal(new[] { true, true, true, false, false, false, false, false }, Enumerable.Range(1, 8).Select(i => Object("Mission" + i).activeInHierarchy));
		// Mission4 is inactive, so a press where it sits must leave the picker open.
		Tap("Mission4");
		Assert.Equal("NewMission", Engine.scene);
		Tap("Mission3");
		Assert.Equal("Loading", Engine.scene);
		Assert.Equal("Level3", Loading.levelName);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel"));
		Open("NewMission", 0.1f);
		Tap("Back");
		Assert.Equal("MenuPage", Engine.scene);
	}

	[Fact]
	public void LoadingOpensTheSceneTwoSecondsAfterItHasStreamed () {
		Loading.levelName = "Level2";
		// 1.9 seconds is 114 frames of 1/60 s, short of two seconds; the 12 frames of the next 0.2
		// seconds pass that mark.
		Open("Loading", 1.9f);
		Assert.Equal("Loading", Engine.scene);
		Engine.Wait(0.2f);
		Assert.Equal("Level2", Engine.scene);
	}

	[Fact]
	public void LevelTargetOpensLevelCompleteAndOnTheLastMissionGameWin () {
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 8);
		Play(3);
		Status.zombieCount = 14;
		// Level3's target is 5 × 3 = 15 in Host's Register, so 14 zombies must not end it over 2.5
		// seconds while 15 must; Level8's target is 40.
		Engine.Wait(2.5f);
		Assert.Equal("Level3", Engine.scene);
		Status.zombieCount = 15;
		Engine.Wait(2.1f);
		Assert.Equal("LevelCompletePage", Engine.scene);
		Play(8);
		Status.zombieCount = 40;
		Engine.Wait(2.1f);
		Assert.Equal("GameWinPage", Engine.scene);
	}

	[Fact]
	public void LevelCompleteShowsScoresSharesAndContinues () {
		Status.levelScore = 120;
		Status.bonus = 30;
		Status.totalScore = 150;
		PlayerPrefs.SetInt(GameEnums.unlockdGuns, 1);
		Screen.width = 1920;
		Screen.height = 1200;
		Open("LevelCompletePage");
		Assert.Contains("ad: LEVEL_COMPLETE", output.ToString());
		// At 1920x1200 both factors are 1.5, so these rects are 1.5 times (730, 220), (785, 375)
		// and (820, 540) on the 1280x800 page, holding levelScore, bonus and totalScore.
		Assert.Equal(new[] { "120 (x:1095.00, y:330.00, width:0.00, height:0.00)", "30 (x:1177.50, y:562.50, width:0.00, height:0.00)", "150 (x:1230.00, y:810.00, width:0.00, height:0.00)" }, Engine.labels);
		Tap("Btn_Share");
		Assert.Contains("share: score shared", output.ToString());
		Tap("MoreGameBtn");
		Assert.Contains("more games page", output.ToString());
		Tap("Btn_Continue");
		Assert.Equal("Loading", Engine.scene);
		Engine.Wait(2.1f);
		Assert.Equal("UpgradePage", Engine.scene);
		Open("GameWinPage");
		Tap("HomeBtn");
		Assert.Equal("MenuPage", Engine.scene);
	}

	[Theory]
	[InlineData("LevelFailPage")]
	[InlineData("TimeUpPage")]
	public void FailScreensRetryTheChosenMission (string page) {
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 8);
		Play(5);
		Open(page);
		Assert.Contains("ad: LEVEL_FAIL", output.ToString());
		Tap("moregameBtn");
		Assert.Contains("more games page", output.ToString());
		Tap("retryBtn");
		// Retry reuses the SelectedLevel of 5 stored by Play, so Loading leads on to Level5.
		Assert.Equal("Loading", Engine.scene);
		Engine.Wait(2.1f);
		Assert.Equal("Level5", Engine.scene);
		Open(page);
		Tap("homeBtn");
		Assert.Equal("MenuPage", Engine.scene);
	}

	[Fact]
	public void WheelTurnsTenDegreesEachFrame () {
		Open("Level1", 0);
		// Wait(0) runs no frame, so these two frames give Start and two Updates; 20 degrees means
		// 10 per Update.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(20, Object("wheel").transform.eulerAngles.x);
	}

	[Fact]
	public void PlaneIsScaledOnceToTheScreensShape () {
		Screen.width = 1600;
		Open("Level1", 0.1f);
		// 1 × 1600/800 × 800/1280 gives 1.25; the six frames of 0.1 seconds must not apply the
		// factor again, which would give 1.5625.
		Assert.Equal(1.25f, Object("plane").transform.localScale.x, 3);
		Assert.Equal(1, Object("plane").transform.localScale.y);
	}

	[Fact]
	public void StoreUnpaidPurchasesChangeNothing () {
		Open("Store");
		Tap("NAdsBuyBtn");
		Tap("unlockGunsBuyBtn");
		Tap("levelandGunUnlockBuyBtn");
		Assert.Equal(3, Regex.Matches(output.ToString(), "purchase failed").Count);
		Assert.False(PlayerPrefs.HasKey(GameEnums.NoAdsDone));
		Assert.False(PlayerPrefs.HasKey(GameEnums.unlockdGuns));
		Assert.False(PlayerPrefs.HasKey(GameEnums.TotalUnlockedMissions));
		Assert.True(Object("NAdsBuyBtn").activeInHierarchy);
		Tap("moregameBtn");
		Assert.Contains("more games page", output.ToString());
		Tap("backBtn");
		Assert.Equal("MenuPage", Engine.scene);
		Open("Store");
		Tap("homeBtn");
		Assert.Equal("MenuPage", Engine.scene);
	}

	[Fact]
	public void StorePaidPurchasesStopAdsAndUnlockGuns () {
		Open("Store");
		// Products are paid only after opening, so the inventory query at opening restores nothing
		// and only the taps count; Take(2) leaves the levels-and-guns product unpaid.
		GoogleIAB.paid.AddRange(IntegerInApps.Instance.allSkus.Take(2));
		Tap("NAdsBuyBtn");
		Tap("unlockGunsBuyBtn");
		Assert.False(Object("NAdsBuyBtn").activeInHierarchy);
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		Tap("homeBtn");
		// Tap's last frame loads MenuPage, and this extra frame runs its Start before the check
		// that no menu ad was printed.
		Engine.Frame();
		Assert.Equal("MenuPage", Engine.scene);
		Assert.DoesNotContain("ad: MENU", output.ToString());
	}

	[Fact]
	public void StoreRestoresLevelsAndGunsOnOpening () {
		// The product is paid before opening, so the inventory query at opening is what sets 5
		// guns and 8 missions.
		GoogleIAB.paid.Add(IntegerInApps.Instance.allSkus[2]);
		Open("Store", 0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		Assert.Equal(8, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		Open("NewMission", 0.1f);
		Assert.All(Enumerable.Range(1, 8), i => Assert.True(Object("Mission" + i).activeInHierarchy));
	}
}
