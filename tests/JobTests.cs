// One test for each job the game offers, played through the Player's scenes.
using System.IO;
using System.Reflection;
using Assets.Scripts;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact starts from GameTest's constructor: a new temporary persistentDataPath, the scripts'
/// static fields reset, a fresh Player, and all error output captured in log so Count can read it.
/// </summary>
public class JobTests : GameTest {

	[Fact]
	public void FirstLaunchShowsTheConsentBoxOnce () {
		// One frame runs the menu's startup. The GDP pref is expected to read 1, and no ads are
		// initialised before the player answers.
		Run ("frames 1");
		Assert.True (Shown ("GDPBox"));
		Assert.Equal (1, PlayerPrefs.GetInt ("GDP", 0));
		Assert.Equal (0, Count ("Ads initialized"));
		Run ("call MenuController IAgree");
		// A new Player replays a second launch over the same saved prefs. The box must stay
		// hidden, and the total of two initialisations covers both the IAgree answer and this
		// relaunch.
		player = new Player ();
		Run ("frames 1");
		Assert.False (Shown ("GDPBox"));
		Assert.Equal (2, Count ("Ads initialized"));
	}

	[Fact]
	public void OnlyTheFirstConsentAnswerCounts () {
		// Disagree answers first, so the later IAgree must not log a second initialisation with
		// consent 1.
		Run ("frames 1", "call MenuController Disagree", "call MenuController IAgree");
		Assert.Equal (1, Count ("Ads initialized, consent 0"));
		Assert.Equal (0, Count ("consent 1"));
	}

	[Fact]
	public void MissionListOpensWithItsUnlockedLevelsAndCloses () {
		Run ("frames 1");
		// With keyy at 2 the lock overlays ML2 and ML3 stay hidden while ML4 to ML20 show. So keyy
		// 2 opens levels 1 to 3. The status line that Run returns carries menuState and keyy.
		MenuController.keyy = 2;
		Assert.Equal ("Main_Menu menuState=1 keyy=2", Run ("tap selectM"));
		Assert.True (Shown ("MissionList") && Shown ("M1") && Shown ("M20") && Shown ("exit") && Shown ("ML4") && Shown ("ML20"));
		Assert.False (Shown ("selectM") || Shown ("rank") || Shown ("moreG") || Shown ("ML2") || Shown ("ML3"));
		Assert.Equal ("Main_Menu menuState=0 keyy=2", Run ("tap exit"));
		Assert.False (Shown ("MissionList") || Shown ("M1") || Shown ("ML4"));
		Assert.True (Shown ("selectM"));
	}

	[Fact]
	public void TouchingM1StartsLevel1WithItsInstructions () {
		Run ("tap selectM");
		// Entering through the menu, unlike Level, sets instruc to 1, so the level opens on its
		// instructions. i holds the level index counted from 0, so it is 0 here.
		Assert.StartsWith ("Level_1 ", Run ("tap M1"));
		Assert.Equal (0, MenuController.i);
		Assert.Equal (1, JetMovement.instruc);
	}

	[Fact]
	public void MenuLinksOpenTheirPagesAndKeysWork () {
		// Tapping moreG and calling MoreGames both open the developer page, which gives that count
		// of two.
		Run ("tap moreG", "call MenuController MoreGames", "call MenuController RateUs", "call MenuController PrivacyPolicy");
		Assert.Equal (2, Count ("OpenURL https://play.google.com/store/apps/developer?id=Game+Valley+Studios"));
		Assert.Equal (1, Count ("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Equal (1, Count ("privacy-policy.html"));
		MenuController menu = Player.Find<MenuController> ();
		// A touch that begins on rank swaps in the pressed texture, and its end puts back the
		// normal one. The test expects two ButtonClip plays in total.
		Touches (On ("rank", TouchPhase.Began));
		Assert.Same (menu.rank_down, menu.rank.texture);
		Touches (On ("rank", TouchPhase.Ended));
		Assert.Same (menu.rank_up, menu.rank.texture);
		Assert.Equal (2, Count ("PlayOneShot ButtonClip"));
		// Escape is expected to save keyy under Keyy before quitting.
		MenuController.keyy = 4;
		Run ("key escape");
		Assert.Equal (4, PlayerPrefs.GetInt ("Keyy", 0));
		Assert.True (Host.quit);
	}

	[Fact]
	public void MenuAdsShowOnceTheServiceHasThem () {
		// Without consent no ads service runs, so this banner call logs nothing. The counts below
		// are totals over the four calls made after IAgree.
		Run ("call MenuController BannerAd");
		Assert.Equal (0, Count ("Banner shown"));
		Run ("call MenuController IAgree", "call MenuController InterstitialAd", "call MenuController BannerAd", "call MenuController RewardedAd");
		Assert.Equal (2, Count ("Interstitial closed -> Resume Game"));
		Assert.Equal (1, Count ("Banner shown BOTTOM SmartBanner"));
		Assert.Equal (1, Count ("Completed True"));
	}

	[Fact]
	public void TiltSteersTheJetWhichClimbsNoHigherThan100 () {
		// The tilt is set before the level loads, so its first frame already steers.
		Run ("tilt 1 -0.6 0");
		JetMovement jet = Level (1);
		Run ("frames 9");
		float y = jet.transform.position.y;
		Run ("frames 1");
		float climb = jet.transform.position.y - y;
		Assert.True (y > 50 && climb > 1);
		// At height 100 the climb of one frame must fall more than half a unit below the free
		// climb measured just before.
		jet.transform.position = new Vector3 (0, 100, 0);
		Run ("frames 1");
		Assert.True (jet.transform.position.y - 100 < climb - 0.5f);
		Assert.True (jet.transform.position.z > 0);
		// The yaw of 12 degrees and the AxisZ.y of -0.21 are what the tilt of (1, -0.6, 0) is
		// expected to produce.
		Assert.Equal (12, jet.transform.rotation.eulerAngles.y, 0);
		Assert.Equal (-0.21f, jet.AxisZ.y, 3);
	}

	[Fact]
	public void LeftHalfTouchBoostsUntilReleased () {
		JetMovement jet = Level (1);
		ParticleSystem thruster = jet.ThursterLeft.GetComponent<ParticleSystem> ();
		// x = 100 lies in the left half of the screen. While the touch is held, jet, acceleration
		// and rotation speed and thruster emission go from 550, 550, 90 and 20 to 800, 800, 120
		// and 80.
		Touches (At (100, 500, TouchPhase.Began));
		Assert.Equal (new[] { 800f, 800, 120, 80 }, new[] { jet.SpeedJ, jet.SpeedA, jet.SpeedR, thruster.emissionRate });
		Touches (At (100, 500, TouchPhase.Ended));
		Assert.Equal (new[] { 550f, 550, 90, 20 }, new[] { jet.SpeedJ, jet.SpeedA, jet.SpeedR, thruster.emissionRate });
		// A stationary touch on the right half must not stop a new left-half touch from boosting.
		Touches (At (1500, 500, TouchPhase.Stationary), At (100, 500, TouchPhase.Began));
		Assert.Equal (800, jet.SpeedJ);
	}

	[Fact]
	public void InstructionsCloseAfterFourTapsAndHintsStayUntilPastTen () {
		Run ("tap selectM", "tap M1");
		Assert.True (Shown ("InstructionsScreen"));
		// The instruction screen freezes play: timeScale is 0 and the fire button stays hidden.
		Assert.False (Shown ("BButton"));
		Assert.Equal (0, Time.timeScale);
		Run ("boost 2", "boost 2", "boost 2", "boost 2");
		Assert.False (Shown ("InstructionsScreen"));
		Assert.True (Shown ("BButton") && Shown ("taptoBoost") && Shown ("healthFuelButonmsg"));
		Assert.Equal (1, Time.timeScale);
		Run ("tap pauseButton", "frames 1");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Shown ("BButton"));
		// The hints are expected to outlast these four boosts and to go with the next one, so
		// boosts counted before the pause still count.
		Run ("tap resume_Button", "boost 2", "boost 2", "boost 2", "boost 2");
		Assert.True (Shown ("taptoBoost"));
		Run ("boost 2");
		Assert.False (Shown ("taptoBoost") || Shown ("healthFuelButonmsg"));
	}

	[Fact]
	public void BButtonFiresABulletThatFliesUntilPastZ35 () {
		JetMovement jet = Level (1);
		// Starting at z = -100 gives the bullet room to fly. It is expected to be destroyed once
		// it passes z = 35, within 30 frames.
		jet.transform.position = new Vector3 (0, 50, -100);
		Run ("tap BButton");
		GameObject shot = Named ("Bullet(Clone)");
		Assert.Same (jet.clips[0], jet.Source.clip);
		float z = shot.transform.position.z;
		Run ("frames 1");
		Assert.True (shot.transform.position.z > z);
		Run ("frames 30");
		// Destroyed objects compare equal to null through the Object operator, so this checks the
		// destruction and not a removed reference.
		Assert.True (shot == null);
		// A mouse click fires as the button does.
		Run ("click");
		Assert.NotNull (Named ("Bullet(Clone)"));
	}

	[Fact]
	public void MButtonFiresAMissileThatIsDestroyedOnAnEnemy () {
		JetMovement jet = Level (1);
		Run ("tap MButton");
		GameObject missile = Named ("Missile(Clone)");
		Assert.False (jet.M1.activeSelf);
		Assert.Same (jet.clips[1], jet.Source.clip);
		float z = missile.transform.position.z;
		Run ("frames 1");
		Assert.True (missile.transform.position.z > z);
		// Destroy takes effect at the end of the frame, so one extra frame is run before checking
		// the missile.
		Run ("hit Missile(Clone) Enemy", "frames 1");
		Assert.True (missile == null);
	}

	[Fact]
	public void FuelDrainsCanBeRefilledAndRunsOut () {
		JetMovement jet = Level (1);
		// 59 frames drain about one unit of fuel. The bar height is 432 times the fraction left,
		// so 99 fuel gives about 427.7.
		Run ("frames 59");
		Assert.Equal (99, JetMovement.curFuel, 1);
		Assert.Equal (432 * JetMovement.curFuel / 100, jet.FFGI.pixelInset.height, 1);
		JetMovement.curFuel = 40;
		// One stored refill is spent, and fuel below 50 goes back above 99.
		jet.FuelCounter = 1;
		Run ("tap refuelB");
		Assert.Equal (0, jet.FuelCounter);
		Assert.True (JetMovement.curFuel > 99);
		// A near-empty tank runs dry within 60 frames. That ends the mission with gamestat 2, the
		// explosion shown and one blast sound.
		JetMovement.curFuel = 0.001f;
		Run ("frames 60");
		Assert.Equal (2, JetMovement.gamestat);
		Assert.True (Shown ("jetexplosion"));
		Assert.Equal (1, Count ("PlayClipAtPoint JetBlastSound"));
	}

	[Fact]
	public void HitsDamageTheJetAndARefillRestoresIt () {
		JetMovement jet = Level (1);
		// One small hit and one big hit take health from 100 to 70 and vibrate once. The bar width
		// is 480 times 0.7, which is 336.
		Run ("hit Jet smallhit", "hit Jet bighit", "frames 1");
		Assert.Equal (70, JetMovement.curHealth);
		Assert.Equal (1, Count ("Vibrate"));
		Assert.True (Shown ("DamageScreen"));
		Assert.Equal (480 * 0.7f, jet.FGHealth.pixelInset.width, 1);
		// Two more big hits are expected to show the damage explosion, and after 90 frames the
		// damage screen is hidden.
		Run ("hit Jet bighit", "hit Jet bighit", "frames 90");
		Assert.True (Shown ("DamageExplosion"));
		Assert.False (Shown ("DamageScreen"));
		// A health refill brings back 100 health, clears COL.hit and hides the explosion.
		jet.HealthCounter = 1;
		Run ("tap restoreHB");
		Assert.Equal (100, JetMovement.curHealth);
		Assert.Equal (0, jet.HealthCounter);
		Assert.Equal (0, COL.hit);
		Assert.False (Shown ("DamageExplosion"));
		// Twenty small hits from full health are expected to destroy the jet.
		for (int n = 0; n < 20; n++) {
			Run ("hit Jet smallhit");
		}
		Run ("frames 60");
		Assert.Equal (2, JetMovement.gamestat);
		Assert.True (Shown ("jetexplosion"));
		Assert.Equal (1, Count ("PlayClipAtPoint JetBlastSound"));
	}

	[Fact]
	public void TurretFiresAtTheJetAndThreeBulletsDestroyIt () {
		Level (1);
		GameObject turret = Named ("Turret1");
		// The turret fires as soon as the level starts, so a shell already exists after one frame.
		Assert.NotNull (Named ("EnemyBullet(Clone)"));
		Assert.InRange (Named ("Target1").transform.position.x, 0.5f, 1);
		float bar = Named ("greenBar").transform.localScale.x;
		// Two bullet hits only shorten the turret's green bar. The third destroys it, counts one
		// kill and shows the explosion, and Target1 is hidden one frame later.
		Run ("hit Turret1 jetBhit", "hit Turret1 jetBhit", "frames 2");
		Assert.True (Named ("greenBar").transform.localScale.x < bar);
		Run ("hit Turret1 jetBhit", "frames 1");
		Assert.True (turret == null);
		Assert.True (Shown ("EnemyExplosion"));
		Assert.Equal (1, Enemygun.killedEnemy);
		Run ("frames 1");
		Assert.False (Shown ("Target1"));
	}

	[Fact]
	public void PauseStopsPlayUntilResumeOrMainMenu () {
		// Consent is given first so that pausing can show an interstitial.
		Run ("call MenuController IAgree");
		Level (1);
		Run ("tap pauseButton");
		Assert.Equal (1, JetMovement.gamestat);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("pausedScrn") && !Shown ("BButton"));
		Assert.Equal (1, Count ("Interstitial shown"));
		Run ("tap resume_Button");
		Assert.Equal (0, JetMovement.gamestat);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("BButton") && !Shown ("pausedScrn"));
		Run ("tap pauseButton");
		Assert.StartsWith ("Main_Menu ", Run ("tap main_menu_Button"));
	}

	[Fact]
	public void StoreSellsRefillsForCoinsAndOpensThePurchasePanelWithout () {
		JetMovement jet = Level (1);
		// Buying a health refill with 150000 coins leaves 50000 saved, so one refill costs 100000.
		JetMovement.tMoney = 150000;
		Run ("tap pauseButton", "tap store_button");
		Assert.Equal (4, JetMovement.gamestat);
		Assert.True (Shown ("StoreScreen"));
		Run ("tap HealthP_button");
		Assert.Equal (1, jet.HealthCounter);
		Assert.Equal (50000, PlayerPrefs.GetInt ("Money", 0));
		Run ("tap ExitStore");
		Assert.Equal (1, JetMovement.gamestat);
		Assert.True (Shown ("pausedScrn") && !Shown ("StoreScreen"));
		// With 50000 coins left, a fuel purchase adds no refill. It opens the purchase panel
		// instead, which is gamestat 5.
		Run ("tap store_button", "tap FuelP_button");
		Assert.Equal (5, JetMovement.gamestat);
		Assert.Equal (0, jet.FuelCounter);
		Assert.True (Shown ("purchaseScren"));
	}

	[Fact]
	public void PurchasePanelAsksTheStoreWhichAnswersUnpaid () {
		Level (1);
		// Each buy button requests its product, each request logs one failure, and no coins are
		// added.
		Run ("tap pauseButton", "tap store_button", "tap HealthP_button", "tap buyButton_1", "tap buyButton_2", "tap buyButton_3");
		Assert.Equal (1, Count ("OnPurchaseFailed: FAIL. Product: ' buy_4'"));
		Assert.Equal (1, Count ("OnPurchaseFailed: FAIL. Product: ' buy_5'"));
		Assert.Equal (1, Count ("OnPurchaseFailed: FAIL. Product: ' buy_6'"));
		Assert.Equal (0, JetMovement.tMoney);
		// ExitStore backs out one panel at a time: from the purchase panel to the store (gamestat
		// 4), then from the store to the pause screen (gamestat 1).
		Run ("tap ExitStore");
		Assert.Equal (4, JetMovement.gamestat);
		Assert.True (Shown ("StoreScreen") && Shown ("ExitStore") && !Shown ("purchaseScren"));
		Run ("tap ExitStore");
		Assert.Equal (1, JetMovement.gamestat);
		Assert.True (Shown ("pausedScrn") && !Shown ("StoreScreen"));
	}

	[Fact]
	public void FailedMissionShowsResultsOnceAndReplays () {
		// The saved 500 coins and 3 ranks read 1500 and 5 on the results screen, so this failed
		// run adds 1000 coins and 2 ranks.
		PlayerPrefs.SetInt ("Money", 500);
		PlayerPrefs.SetInt ("Ranks", 3);
		Run ("call MenuController IAgree");
		Level (1);
		JetMovement.curFuel = 0.001f;
		Run ("frames 60");
		Assert.True (Shown ("gameovrscrn") && Shown ("replay_button"));
		Assert.Equal (1500, JetMovement.tMoney);
		Assert.Equal (5, JetMovement.TRanks);
		Assert.Equal (1, Count ("Interstitial shown"));
		Run ("tap replay_button");
		// Replay reloads Level_1 in play state, gamestat 0, with the results hidden.
		Assert.StartsWith ("Level_1 gamestat=0", Run ("frames 1"));
		Assert.False (Shown ("gameovrscrn"));
		JetMovement.curFuel = 0.001f;
		Run ("frames 60");
		Assert.StartsWith ("Main_Menu ", Run ("tap main_menu_Button"));
	}

	[Fact]
	public void WinningUnlocksTheNextLevel () {
		Level (1);
		// A missile hit on the turret wins the level. keyy becomes 1 and is saved, and the next
		// level button loads Level_2 with i at 1.
		Run ("hit Turret1 jetMhit", "frames 60");
		Assert.Equal (3, JetMovement.gamestat);
		Assert.True (Shown ("MissionCompScr") && Shown ("NextLevelButton"));
		Assert.Equal (1, MenuController.keyy);
		Assert.Equal (1, PlayerPrefs.GetInt ("Keyy", 0));
		Assert.StartsWith ("Level_2 ", Run ("tap NextLevelButton"));
		Assert.Equal (1, MenuController.i);
	}

	[Fact]
	public void MusicPlaysOnlyDuringPlay () {
		Level (1);
		AudioSource music = Named ("Music").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Run ("tap pauseButton");
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void RadarShowsTheEnemiesInRange () {
		JetMovement jet = Level (2);
		// Level 2 draws one radar dot. It sits at mapCenter plus the turret's x and z offsets from
		// the jet times mapScale, and pausing stops the drawing.
		Vector3 turret = Named ("Turret1").transform.position, centre = jet.transform.position;
		Assert.Single (GUI.drawn);
		Assert.Equal (jet.mapCenter.x + (turret.x - centre.x) * jet.mapScale, GUI.drawn[0].x, 2);
		Assert.Equal (jet.mapCenter.y + (turret.z - centre.z) * jet.mapScale, GUI.drawn[0].y, 2);
		Run ("tap pauseButton");
		Assert.Empty (GUI.drawn);
	}

	[Fact]
	public void FlightControlLogsTheDeviceRoll () {
		Level (1);
		// The quaternion (0, 0, 0.7071068, 0.7071068) is a 90-degree turn about z, and the last
		// log line shows that roll as 90.
		Run ("gyro 0 0 0.7071068 0.7071068", "frames 1");
		Assert.True (Input.gyro.enabled);
		Assert.EndsWith ("------     90", log.ToString ().TrimEnd ());
	}

	[Fact]
	public void StandAloneBarsFollowTheirValueAndClampIt () {
		Level (1);
		Healthbar health = Named ("HUD").GetComponent<Healthbar> ();
		Fuelbar fuel = Named ("HUD").GetComponent<Fuelbar> ();
		// The bars clamp their values: 50 health gives a width of 240, half of 480; -5 fuel
		// becomes 0 with height 0; and 150 health is cut back to 100.
		health.curHealth = 50;
		fuel.curHealth = -5;
		Run ("frames 2");
		Assert.Equal (240, health.FGI.pixelInset.width);
		Assert.Equal (0, fuel.curHealth);
		Assert.Equal (0, fuel.FGI.pixelInset.height);
		health.curHealth = 150;
		Run ("frames 1");
		Assert.Equal (100, health.curHealth);
	}

	[Fact]
	public void AddedCoinsAreKeptByTheResults () {
		Level (1);
		// AddCoins saves 700 at once. The failed-run reward of 1000 then gives 1700 on the
		// results.
		JetMovement.AddCoins (700);
		Assert.Equal (700, PlayerPrefs.GetInt ("Money", 0));
		JetMovement.curFuel = 0.001f;
		Run ("frames 60");
		Assert.Equal (1700, JetMovement.tMoney);
	}

	[Fact]
	public void SavedStatsRoundTripThroughTheFile () {
		// Clearing the private static instance makes getInstance build a new FileManager, which
		// creates the data file. A fresh file reads back as null and logs that there is nothing to
		// deserialize.
		typeof (FileManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		FileManager files = FileManager.getInstance ();
		Assert.True (File.Exists (Application.persistentDataPath + "/CarParking.dat"));
		Assert.Null (files.fetchStats ());
		Assert.Contains ("nothing to deserialize", log.ToString ());
		GameStats stats = new GameStats { totalNumberOfStars = 7, isInappDone = true };
		stats.levelStatus[3] = 2;
		files.InserToFile (stats);
		GameStats read = files.fetchStats ();
		Assert.Equal (7, read.totalNumberOfStars);
		Assert.True (read.isInappDone);
		Assert.Equal (2, read.levelStatus[3]);
	}

	[Fact]
	public void PurchasingStartsOnceAndLivesAcrossScenes () {
		// Clearing m_StoreController lets initialisation run again. Loading Main_Menu a second
		// time must not initialise twice, and the manager's object must survive loading a level.
		typeof (IAPManager).GetField ("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Run ("frames 1");
		Host.Load ("Main_Menu");
		Run ("frames 1");
		Assert.Equal (1, Count ("OnInitialized: PASS"));
		IAPManager manager = IAPManager.Instance;
		Level (1);
		Assert.Contains (manager.gameObject, Host.objects);
		manager.BuyNonConsumable_NoAds ();
		manager.BuySubscription ();
		Assert.Equal (1, Count ("Purchasing product asychronously: 'noads'"));
		Assert.Equal (1, Count ("Purchasing product asychronously: 'subscription'"));
	}
}
