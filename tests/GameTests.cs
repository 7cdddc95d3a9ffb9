/*
 * Drives the game's scripts through short scenarios and checks the numbers they produce: movement
 * and energy, food, pickups and coin rewards, attacks and spells, death and respawn, saving,
 * shooting, the radar, the shop and the menu decorations. Each test gets a fresh scene from the
 * constructor and steers it by setting fields or calling the scripts' public methods. It then
 * moves time forward through Wait and asserts on the resulting state, so most expected values are
 * a rate multiplied by the seconds waited. Checks across scenes build a second GameScene once
 * PlayerPrefs hold what the first one wrote.
 */
using System;
using System.IO;
using System.Linq;
using uCPf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh game scene, built by the start's own scene class, with fresh PlayerPrefs.
/// </summary>
public class GameTests {
	readonly GameScene scene;
	readonly PlayerController pc;
	readonly GameManager gm;

	public GameTests() {
		// Prefs are cleared before the scene is built, so the scene loads from empty prefs rather
		// than from the saves or purchases of the previous test.
		PlayerPrefs.DeleteAll();
		scene = new GameScene();
		pc = scene.pc;
		gm = scene.gm;
	}

	/// <summary>
	/// Every timed expectation goes through this call, and the icon test fixes the frame length:
	/// 0.2 of a degree a frame, over 0.2 s, gives 2 degrees, so 0.02 s is one frame.
	/// </summary>
	static void Wait(float seconds) {
		Host.Run(seconds);
	}

	/// <summary>Puts the item in the player's front trigger for a physics step and a frame.</summary>
	static void Hold(GameObject item) {
		// The player starts at the origin, so z = 2 lies in the trigger in front of it.
		item.transform.position = new Vector3(0, 0, 2);
		Wait(0.04f);
	}

	/// <summary>
	/// Returns everything written to Console while play runs.
	/// </summary>
	static string Logged(Action play) {
		TextWriter stdout = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			play();
		} finally {
			Console.SetOut(stdout);
		}
		return log.ToString();
	}

	static bool Playing(string name) {
		return GameObject.Find(name).GetComponent<AudioSource>().isPlaying;
	}

	[Fact]
	public void JoystickTurnsAndMovesThePlayerAtASpeedThatFollowsEnergy() {
		GUITexture joyBack = GameObject.Find("SingleJoyBack").GetComponent<GUITexture>();
		// Full forward. After 1.1 s the player has moved more than 10 units, earned 5 XP and spent
		// 2 energy, and the joystick background shows at alpha 0.1.
		gm.JoyPos = new Vector2(0, 1);
		Wait(1.1f);
		float full = scene.player.transform.position.z;
		Assert.True(full > 10);
		Assert.Equal(5, gm.playerInfo.XP);
		Assert.Equal(98, pc.energyCurrent);
		Assert.Equal(0.1f, joyBack.color.a);

		scene.player.transform.position = Vector3.zero;
		// With no energy the same 1.1 s must still cover at least one unit, and at least two units
		// less than before.
		pc.energyCurrent = 0;
		Wait(1.1f);
		Assert.InRange(scene.player.transform.position.z, 1, full - 2);

		gm.JoyPos = new Vector2(1, 0);
		Wait(0.2f);
		// Holding right for 0.2 s gives a yaw of 40 degrees, so the turn rate is 200 degrees a
		// second.
		Assert.Equal(40, scene.player.transform.rotation.eulerAngles.y, 1);
		gm.JoyPos = new Vector2(0, 0);
		Wait(1);
		// Energy is 0 after the slow run. One second at rest brings it back to at least 12, and
		// the background fades to alpha 0.
		Assert.True(pc.energyCurrent >= 12);
		Assert.Equal(0, joyBack.color.a);
	}

	[Fact]
	public void FoodRunsDownAndStarvationCostsHealthOnlyOnceFoodIsGone() {
		pc.foodCurrent = 4;
		// About 4 s drain 2 food: 4 falls to 2, then to 0, and health starts falling only on the
		// second interval.
		Wait(4.2f);
		Assert.Equal(2, pc.foodCurrent);
		Assert.Equal(100, pc.healthCurrent);
		Wait(4.2f);
		Assert.Equal(0, pc.foodCurrent);
		Assert.Equal(99, pc.healthCurrent);
		Assert.True(scene.fadeRed.GetComponent<Image>().enabled);
		Assert.True(pc.inFd.flashes > 0);
		// The health bar reads 0.99 at 99 health, so the maximum health is 100.
		Assert.Equal(0.99f, pc.barHealth.fillAmount, 3);
		Assert.Equal(0, pc.barFood.fillAmount);

		// At 20 health the health indicator starts 3 flashes, and they run out within 1.6 s.
		pc.healthCurrent = 20;
		Wait(0.02f);
		Assert.Equal(3, pc.inHp.flashes);
		Wait(1.6f);
		Assert.Equal(0, pc.inHp.flashes);
		Assert.Equal("1", pc.counterLEVEL.text);
	}

	[Fact]
	public void PickupsInTheFrontTriggerAreEatenInTurn() {
		pc.healthCurrent = 50;
		pc.energyCurrent = 50;
		// Each pickup is tested from empty food, so the 10 food gained is its own. Every pickup
		// gives 20 XP, at least 10 health and at least 3 energy.
		foreach (GameObject item in new[] { scene.food, scene.nektar, scene.extraction }) {
			pc.foodCurrent = 0;
			int health = pc.healthCurrent, energy = pc.energyCurrent, xp = gm.playerInfo.XP;
			Hold(item);
			Assert.True(pc.btnFood.activeSelf && pc.btnXP.activeSelf);
			pc.PlayerFood();
			Wait(0.04f);
			Assert.True(item == null);
			Assert.True(pc.foodCurrent >= 10 && pc.healthCurrent >= health + 10 && pc.energyCurrent >= energy + 3);
			Assert.Equal(xp + 20, gm.playerInfo.XP);
		}
		Assert.True(Playing("soundEat"));
	}

	[Fact]
	public void APickupTakenForCoinsIsPaidByAddGold() {
		Hold(scene.nektar);
		pc.PlayerXP();
		Wait(0.04f);
		Assert.True(scene.nektar == null);
		// Taking nektar for coins keeps it pending, with the gold button shown, until AddGold pays
		// 75.
		Assert.True(pc.isNektar && pc.Nektar.activeSelf && gm.bntGold.activeSelf);
		Assert.False(pc.btnXP.activeSelf);

		pc.AddGold();
		Wait(0.02f);
		Assert.Equal(75, gm.playerInfo.xpCurrency);
		Assert.False(pc.Nektar.activeSelf || gm.bntGold.activeSelf);
	}

	[Fact]
	public void AddGoldPaysEveryPendingRewardOnce() {
		pc.isDew = true;
		pc.isExtraction = true;
		// Two pending rewards pay 150 together, and the second call adds nothing because the first
		// one clears them.
		pc.AddGold();
		pc.AddGold();
		Assert.Equal(150, gm.playerInfo.xpCurrency);
	}

	[Fact]
	public void AttacksHurtOnlyTheAnimalInTheirTriggerAndCostEnergy() {
		GameObject wolf = scene.animals[0], deer = scene.animals[1];
		BotController wolfBot = wolf.GetComponent<BotController>(), deerBot = deer.GetComponent<BotController>();
		// The deer is put behind the player, at z = -2, and the wolf in front.
		deer.transform.position = new Vector3(0, 0, -2);
		Hold(wolf);
		pc.PlayerAttack();
		// A plain attack costs 10 energy and leaves the wolf at 30. The full attack that follows
		// takes it down to 10.
		Assert.Equal(30, wolfBot.healthCurrent);
		Assert.Equal(90, pc.energyCurrent);
		Wait(0.9f);
		pc.PlayerFullAttack();
		Assert.Equal(10, wolfBot.healthCurrent);
		Wait(0.9f);
		int energy = pc.energyCurrent;
		// This spell costs 25 energy and hits only the animal behind: the deer falls to 20 while
		// the wolf stays at 10.
		pc.SpellBeckAttack();
		Assert.Equal(20, deerBot.healthCurrent);
		Assert.Equal(10, wolfBot.healthCurrent);
		Assert.Equal(energy - 25, pc.energyCurrent);
		Wait(0.9f);
		energy = pc.energyCurrent;
		// The swipe costs 45 energy, and the wolf it finishes off is destroyed by the next frame.
		pc.SpellSwipe();
		Assert.Equal(energy - 45, pc.energyCurrent);
		Wait(0.02f);
		Assert.True(wolf == null);
		Assert.True(deer != null);
	}

	[Fact]
	public void RageCostsHealthAndDoublesDamageForFiveSeconds() {
		// Rage costs 5 health and doubles Damage from 10 to 20.
		pc.PlayerAngry();
		Assert.Equal(95, pc.healthCurrent);
		Assert.Equal(20, pc.Damage);
		Wait(4.9f);
		Assert.Equal(20, pc.Damage);
		// At 4.9 s Damage is still doubled and at 5.1 s it is back to 10, so the rage lasts 5
		// seconds.
		Wait(0.2f);
		Assert.Equal(10, pc.Damage);

		pc.healthCurrent = 9;
		// At 9 health rage is refused: neither health nor Damage changes.
		pc.PlayerAngry();
		Assert.Equal(9, pc.healthCurrent);
		Assert.Equal(10, pc.Damage);
	}

	[Fact]
	public void HealTurnsEightyEnergyIntoHalfOfMaximumHealth() {
		pc.healthCurrent = 30;
		// Heal costs 80 energy and adds 50 health: 30 + 50 = 80, and 100 - 80 leaves 20 energy. A
		// second cast with only 20 energy does nothing.
		pc.SpellHeal();
		Assert.Equal(80, pc.healthCurrent);
		Assert.Equal(20, pc.energyCurrent);
		pc.SpellHeal();
		Assert.Equal(80, pc.healthCurrent);

		pc.energyCurrent = 100;
		pc.healthCurrent = 70;
		// 70 + 50 is capped at the maximum of 100.
		pc.SpellHeal();
		Assert.Equal(100, pc.healthCurrent);
	}

	[Fact]
	public void DeathStopsPlayAndANewLifeRespawnsForCoins() {
		gm.JoyPos = new Vector2(0, 1);
		Wait(0.5f);
		pc.healthCurrent = 0;
		Wait(0.02f);
		Assert.Equal(GameManager.GameState.Lose, gm.gameState);
		Assert.True(gm.screenLose.activeSelf);
		Assert.False(gm.screenGame.activeSelf);
		Vector3 at = scene.player.transform.position;
		Wait(0.5f);
		// After death the held joystick no longer moves the player.
		Assert.True(scene.player.transform.position == at);

		gm.JoyPos = new Vector2(0, 0);
		gm.playerInfo.xpCurrency = 10;
		// 10 coins are not enough for a new life, so nothing is charged and the state stays Lose.
		pc.NewLife();
		Wait(2);
		Assert.Equal(GameManager.GameState.Lose, gm.gameState);
		Assert.Equal(10, gm.playerInfo.xpCurrency);

		gm.playerInfo.xpCurrency = 60;
		// 60 coins fall to 10, so a new life costs 50.
		pc.NewLife();
		Assert.Equal(10, gm.playerInfo.xpCurrency);
		Wait(1.1f);
		Assert.Equal(GameManager.GameState.Lose, gm.gameState);
		// The respawn comes between 1.1 s and 1.4 s after the purchase. It puts the player back at
		// the origin with 100 health, 100 energy and 20 food.
		string log = Logged(() => Wait(0.3f));
		Assert.Equal(GameManager.GameState.Play, gm.gameState);
		Assert.True(scene.player.transform.position == Vector3.zero);
		Assert.True(pc.healthCurrent == 100 && pc.energyCurrent == 100 && pc.foodCurrent == 20);
		Assert.True(gm.screenGame.activeSelf && !gm.screenLose.activeSelf);
		Assert.Contains("soundRespawn", log);
		// The death report is written within the next 3.6 s.
		Assert.Contains("Player died at level", Logged(() => Wait(3.6f)));
	}

	[Fact]
	public void WinPlaysItsSoundHidesTheGameMenuAndEndsPlay() {
		pc.WINWIN();
		Assert.True(Playing("soundWin"));
		// Find returns null here because winning destroys the game menu.
		Assert.True(GameObject.Find("GameMenu") == null);
		Assert.Equal(GameManager.GameState.Win, gm.gameState);
	}

	[Fact]
	public void LevelAndProgressSavedAtQuitAreLoadedByTheNextScene() {
		pc.SetPLEVEL(4);
		Assert.Equal(4, pc.GetPLEVEL());
		gm.playerInfo.XP = 40;
		gm.playerInfo.xpCurrency = 120;
		gm.playerInfo.PENERGY = 7;
		// Quitting is what writes the level and progress, and the second scene reads them back.
		Application.Quit();

		PlayerInfo loaded = new GameScene().gm.playerInfo;
		Assert.Equal(new[] { 4, 40, 120, 7 }, new[] { loaded.PLEVEL, loaded.XP, loaded.xpCurrency, loaded.PENERGY });
	}

	[Fact]
	public void AShotHurtsTheAnimalItHitsAndItsBulletShowsHalfASecondOfUnscaledTime() {
		scene.animals[0].transform.position = new Vector3(0, 0, 3);
		scene.spider.GetComponent<Shot>().SpiderShot();
		Assert.Equal(25, scene.animals[0].GetComponent<BotController>().healthCurrent);
		Assert.True(scene.bullet.activeSelf);
		// With the time scale at zero, the bullet still hides between 0.4 s and 0.6 s, so its
		// timer runs on unscaled time.
		Time.timeScale = 0;
		Wait(0.4f);
		Assert.True(scene.bullet.activeSelf);
		Wait(0.2f);
		Assert.False(scene.bullet.activeSelf);
	}

	[Fact]
	public void RadarColoursNearAnimalsByTemperAndTurnsWithThePlayer() {
		Image[] blips = scene.radar.gr.Select(g => g.GetComponent<Image>()).ToArray();
		// The blips of the first three animals take red, yellow and green, and the fourth blip
		// stays transparent.
		Assert.True(blips[0].color == Color.red && blips[1].color == Color.yellow && blips[2].color == Color.green);
		Assert.Equal(0, blips[3].color.a);

		// Once its animal is gone, a blip fades to alpha 0. The radar's z rotation follows the
		// player's yaw.
		UnityEngine.Object.Destroy(scene.animals[0]);
		scene.player.transform.rotation = Quaternion.Euler(0, 90, 0);
		Wait(0.02f);
		Assert.Equal(0, blips[0].color.a);
		Assert.Equal(90, scene.radar.transform.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void ASkinIsChargedOnceAndAColourIsBoughtAndReset() {
		gm.playerInfo.xpCurrency = 100;
		// The skin costs 60 coins (100 to 40). The purchase is saved in prefs, which is why the
		// next scene sees it as bought.
		scene.shop[1].buyTexture();
		Assert.Equal(40, gm.playerInfo.xpCurrency);
		Assert.Same(scene.skins[1], scene.horseView.mainTexture);
		Assert.False(scene.shop[1].MyCoin.activeSelf);

		scene.colorPicker.color = Color.green;
		// A colour costs 20 coins. Resetting returns both pickers to the last bought colour,
		// green, rather than to red.
		scene.shop[0].buyColor();
		Assert.Equal(20, gm.playerInfo.xpCurrency);
		Assert.True(scene.horseView.color == Color.green);
		scene.colorPicker.color = Color.red;
		scene.shop[0].resetColor();
		Assert.True(scene.colorPicker.color == Color.green && scene.picker.color == Color.green);

		viewBuy next = new GameScene().shop[1];
		Assert.True(next.bought[1]);
		Assert.False(next.MyCoin.activeSelf);
	}

	[Fact]
	public void TooFewCoinsBuyNothingAndAnOwnedSkinIsFree() {
		gm.playerInfo.xpCurrency = 30;
		scene.shop[1].buyTexture();
		// With 30 coins the 60-coin skin is refused. The first colour brings the coins to 10, and
		// the second colour is refused.
		scene.shop[0].buyColor();
		scene.shop[0].buyColor();
		Assert.Equal(10, gm.playerInfo.xpCurrency);
		Assert.Null(scene.horseView.mainTexture);

		// A skin recorded as owned in prefs is applied without charging any coins.
		PlayerPrefs.SetInt("CustomSkinCoin1", 1);
		GameScene next = new GameScene();
		next.gm.playerInfo.xpCurrency = 20;
		next.shop[1].buyTexture();
		Assert.Equal(20, next.gm.playerInfo.xpCurrency);
		Assert.Same(next.skins[1], next.horseView.mainTexture);
	}

	[Fact]
	public void RenderColorSetsTheSharedMaterialOrTheRenderersOwn() {
		RenderColor logo = scene.logo.GetComponent<RenderColor>();
		Material shared = scene.logo.GetComponent<Renderer>().sharedMaterial;
		logo.color = Color.red;
		Assert.True(shared.color == Color.red);
		logo.useSharedMaterial = false;
		logo.color = Color.green;
		Assert.True(logo.color == Color.green && shared.color == Color.red);
	}

	[Fact]
	public void BackgroundGradientDriftsOneOfItsFirstThreeColoursOverFiveSeconds() {
		Color[] colors = scene.background.GetComponent<GradationUI>().colors, start = (Color[])colors.Clone();
		Wait(2.5f);
		// Halfway through the 5-second drift, exactly one of the first three colours has changed,
		// and its alpha is near 0.5.
		int[] moving = Enumerable.Range(0, 4).Where(i => colors[i] != start[i]).ToArray();
		Assert.Single(moving);
		Assert.InRange(moving[0], 0, 2);
		Assert.InRange(colors[moving[0]].a, 0.45f, 0.55f);
	}

	[Fact]
	public void IconTurnsAFifthOfADegreeAFrame() {
		float z = scene.icon.transform.rotation.eulerAngles.z;
		Wait(0.2f);
		Assert.Equal(z + 2, scene.icon.transform.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void MascotStartsARandomIdleClipWheneverNoneIsPlaying() {
		Animation anim = scene.mascot.GetComponent<Animation>();
		string[] idles = { "idle0", "brrrr", "kopito", "idle" };
		Assert.Contains(idles, anim.IsPlaying);
		foreach (string clip in idles) {
			// Within one frame of stopping every idle clip, the mascot has started one of them
			// again.
			anim.Stop(clip);
		}
		Wait(0.02f);
		Assert.Contains(idles, anim.IsPlaying);
	}

	[Fact]
	public void LevelLoaderAsksTheEngineToLoadTheScene() {
		scene.menu.SendMessage("LoadLevel", "Forest");
		Assert.Equal("Forest", Application.loadedLevelName);
	}

	[Fact]
	public void OpenBrowserAsksThePlatformToOpenTheAddress() {
		scene.menu.SendMessage("OpenHTML", "https://example.com/help");
		Assert.Equal("https://example.com/help", Application.openedURL);
	}

	[Fact]
	public void APickupThatLeavesTheFrontTriggerIsForgottenAndTheButtonsHide() {
		Hold(scene.food);
		Assert.True(pc.btnFood.activeSelf);
		// Moving the food out of the trigger clears the remembered object and hides both buttons.
		scene.food.transform.position = new Vector3(0, 0, 5);
		Wait(0.02f);
		Assert.True(pc.PTC.colobj == null);
		Assert.False(pc.btnFood.activeSelf || pc.btnXP.activeSelf);
	}
}
