// The rules, branches and error paths that the jobs rest on.
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class RuleTests : GameTest {

	[Fact]
	public void ResultsCountKillsAndWholeHealth () {
		Level (2);
		// The results are expected to count the missile kill and the health left after these hits
		// as 850 coins and 3 ranks.
		Run ("hit Turret1 jetMhit", "hit Jet bighit", "hit Jet smallhit", "hit Jet smallhit", "hit Jet smallhit", "frames 1");
		JetMovement.curFuel = 0.001f;
		Run ("frames 60");
		Assert.Equal ("850", Named ("MoneyEarned").GetComponent<GUIText> ().text);
		Assert.Equal ("3", Named ("RanksEarned").GetComponent<GUIText> ().text);
	}

	[Fact]
	public void LockedLevelDoesNotLoad () {
		Run ("frames 1");
		MenuController.keyy = 1;
		Run ("tap selectM");
		// keyy 1 opens only levels 1 and 2, so tapping M3 stays on the menu while M2 loads with i
		// at 1.
		Assert.StartsWith ("Main_Menu ", Run ("tap M3"));
		Assert.Equal (0, MenuController.i);
		Assert.StartsWith ("Level_2 ", Run ("tap M2"));
		Assert.Equal (1, MenuController.i);
	}

	[Fact]
	public void OnlyWinningTheLatestLevelUnlocksOne () {
		Level (1);
		// Winning level 1 again after keyy has reached 1 leaves keyy, and the saved Keyy, at 1.
		Run ("hit Turret1 jetMhit", "frames 60");
		Assert.Equal (1, MenuController.keyy);
		Assert.StartsWith ("Level_1 ", Run ("tap playAgain_button"));
		Run ("frames 1", "hit Turret1 jetMhit", "frames 60");
		Assert.Equal (3, JetMovement.gamestat);
		Assert.Equal (1, MenuController.keyy);
		Assert.Equal (1, PlayerPrefs.GetInt ("Keyy", 0));
	}

	[Fact]
	public void WeaponsWaitForTheirCooldownAndFourMissilesAtMost () {
		JetMovement jet = Level (1);
		jet.transform.position = new Vector3 (0, 50, -1000);
		// The second tap falls within the bullet cooldown. After 12 frames, a new bullet is
		// allowed alongside a held left-half boost touch.
		Run ("tap BButton", "tap BButton");
		Assert.Single (Host.objects.FindAll (g => g.name == "Bullet(Clone)"));
		Run ("frames 12");
		Touches (At (100, 500, TouchPhase.Stationary), On ("BButton", TouchPhase.Began));
		Assert.Equal (2, Host.objects.FindAll (g => g.name == "Bullet(Clone)").Count);
		// Two quick taps fire only M1. After three waits of 61 frames, four missiles are out. The
		// fifth tap adds no missile and shows M5.
		Run ("tap MButton", "tap MButton");
		Assert.True (!jet.M1.activeSelf && jet.M2.activeSelf);
		Run ("frames 61", "tap MButton", "frames 61", "tap MButton", "frames 61", "tap MButton");
		Assert.False (jet.M4.activeSelf);
		Assert.Equal (4, Host.objects.FindAll (g => g.name == "Missile(Clone)").Count);
		Run ("frames 61");
		int missiles = Host.objects.FindAll (g => g.name == "Missile(Clone)").Count;
		Run ("tap MButton");
		Assert.True (jet.M5.activeSelf);
		Assert.Equal (missiles, Host.objects.FindAll (g => g.name == "Missile(Clone)").Count);
	}

	[Fact]
	public void RefillsNeedAStoredRefillAndAValueUnder50 () {
		JetMovement jet = Level (1);
		// At 60, above the limit of 50, a stored refill is not used. At 40 with no refill stored,
		// nothing is restored. Fuel keeps draining in both cases.
		JetMovement.curHealth = JetMovement.curFuel = 60;
		jet.HealthCounter = jet.FuelCounter = 1;
		Run ("tap restoreHB", "tap refuelB");
		Assert.Equal (60, JetMovement.curHealth);
		Assert.True (JetMovement.curFuel < 60);
		Assert.Equal (new[] { 1, 1 }, new[] { jet.HealthCounter, jet.FuelCounter });
		JetMovement.curHealth = JetMovement.curFuel = 40;
		jet.HealthCounter = jet.FuelCounter = 0;
		Run ("tap restoreHB", "tap refuelB");
		Assert.Equal (40, JetMovement.curHealth);
		Assert.True (JetMovement.curFuel < 40);
	}

	[Fact]
	public void OnlyHitTagsDamageAndGroundOrEnemyDestroyTheJet () {
		Level (1);
		// jetBhit and Untagged do no damage to the jet. Ground or Enemy contact zeroes health,
		// ends the mission and adds one blast sound per run.
		Run ("hit Jet jetBhit", "hit Jet Untagged", "frames 1");
		Assert.Equal (100, JetMovement.curHealth);
		Assert.Equal (0, JetMovement.gamestat);
		int blasts = 0;
		foreach (string tag in new[] { "Ground", "Enemy" }) {
			Level (1);
			Run ("hit Jet " + tag, "frames 60");
			Assert.Equal (0, JetMovement.curHealth);
			Assert.Equal (2, JetMovement.gamestat);
			Assert.True (Shown ("jetexplosion"));
			Assert.Equal (++blasts, Count ("PlayClipAtPoint JetBlastSound"));
		}
	}

	[Fact]
	public void TurretFacesTheJetAndFallsToOneMissileButNotTwoBullets () {
		Level (1);
		Transform turret = Named ("Turret1").transform, jet = Named ("Jet").transform;
		// The turret's yaw must match LookRotation from the turret to the jet.
		Assert.Equal (Quaternion.LookRotation (jet.position - turret.position).eulerAngles.y, turret.rotation.eulerAngles.y, 1);
		GameObject shell = Named ("EnemyBullet(Clone)");
		// A shell is destroyed when it hits the ground, and a shell left alone is gone within 181
		// frames.
		Run ("hit EnemyBullet(Clone) Ground", "frames 1");
		Assert.True (shell == null);
		shell = Named ("EnemyBullet(Clone)");
		Run ("frames 181");
		Assert.True (shell == null);
		// Two bullet hits leave the turret standing, and a single missile destroys it and counts
		// one kill.
		Run ("hit Turret1 jetBhit", "hit Turret1 jetBhit", "frames 1");
		Assert.NotNull (Named ("Turret1"));
		Run ("hit Turret1 jetMhit", "frames 1");
		Assert.Null (Named ("Turret1"));
		Assert.Equal (1, Enemygun.killedEnemy);
	}

	[Fact]
	public void ProcessPurchaseGrantsCoinsForGoldOnly () {
		Run ("frames 1");
		IAPManager manager = IAPManager.Instance;
		// The running totals show that the three gold products add 100000, 200000 and 500000
		// coins. noads, subscription and unknown ids add nothing, yet every purchase returns
		// Complete.
		foreach ((string id, int coins) in new[] { (" buy_4", 100000), (" buy_5", 300000), (" buy_6", 800000), ("noads", 800000), ("subscription", 800000), ("other", 800000) }) {
			Assert.Equal (PurchaseProcessingResult.Complete, manager.ProcessPurchase (new PurchaseEventArgs (new Product (id, id))));
			Assert.Equal (coins, JetMovement.tMoney);
			Assert.Equal (coins, PlayerPrefs.GetInt ("Money", 0));
		}
		Assert.Equal (1, Count ("ProcessPurchase: PASS. Product: 'noads'"));
		Assert.Equal (1, Count ("ProcessPurchase: PASS. Product: 'subscription'"));
		Assert.Equal (1, Count ("ProcessPurchase: FAIL. Unrecognized product: 'other'"));
		// Restoring purchases is expected to log that it is not supported on Android.
		manager.RestorePurchases ();
		Assert.Equal (1, Count ("RestorePurchases FAIL. Not supported on this platform. Current = Android"));
	}
}
