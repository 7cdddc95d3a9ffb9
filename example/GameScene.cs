/*
 * Builds the whole scene in code: it clears what Host still holds, then creates the player, the
 * GameManager object carrying both GameManager and PlayerController, the HUD, animals, pickups,
 * radar, shop and menu, and wires each script's public fields to the objects it needs. Every
 * GameObject registers itself with Host when constructed. The helpers Trigger and Bar read the
 * player and gm.screenGame fields, so they run only after those are set. The closing Host.Frame
 * then wakes the scripts.
 */
using uCPf;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code where Unity would load it: every script of src/ on the object
/// where the game needs it. Building it destroys the last scene and runs the first frame. Art is
/// left blank.
/// </summary>
public class GameScene {
	// The scene's speeds, maxima and prices.
	const float RunSpeed = 10, SpeedFocus = 1, TurnSpeed = 2, AttackSpeed = 5, ShotOffset = 0.05f, ShotDamage = 15, AnimalHealth = 40;
	const int HealthMax = 100, EnergyMax = 100, FoodMax = 20, Damage = 10, NewLifePrice = 50, ColorPrice = 20;
	static readonly int[] SkinPrices = { 30, 60 };

	public readonly GameManager gm;
	public readonly PlayerController pc;
	public readonly GameObject player, spider, bullet, food, nektar, extraction, fadeRed, fadeDeath;
	public readonly GameObject[] animals;
	public readonly Radar radar;
	public readonly viewBuy[] shop = new viewBuy[2];
	public readonly Material horseView = new Material { name = "Horse" };
	public readonly Texture[] skins = { new Texture { name = "Skin0" }, new Texture { name = "Skin1" } };
	public readonly Image colorPicker;
	public readonly ColorPicker picker;
	public readonly GameObject menu, icon, mascot, background, logo;

	public GameScene() {
		// Host keeps every object in one list and GameObject.Find returns the first live match, so
		// without this a second GameScene would find the old scene's objects first; it also resets
		// Time to 0.
		Host.Clear();
		GameObject stPos = Make("StartPosition");
		player = Make("Player");
		player.layer = 12;
		player.AddComponent<Rigidbody>();
		spider = Make("Spider", player);
		Animation anim = spider.AddComponent<Animation>();
		// Lengths are in seconds, and Animation.Tick stops a clip once its time reaches that
		// length, so at 0.02 s a frame Atack lasts 40 frames.
		anim.AddClip("Muve", 1);
		anim.AddClip("Atack", 0.8f);
		anim.AddClip("Die", 1.5f);
		anim.AddClip("NONE", 0.1f);
		bullet = Make("Bullet", spider);
		bullet.SetActive(false);
		Shot shot = spider.AddComponent<Shot>();
		shot.OFFSET = ShotOffset;
		shot.Damage = ShotDamage;
		shot.Bullet = bullet;

		GameObject go = Make("GameManager");
		gm = go.AddComponent<GameManager>();
		pc = go.AddComponent<PlayerController>();
		pc.player = player;
		pc.stPos = stPos.transform;
		pc.runSpeed = RunSpeed;
		pc.speedFocus = SpeedFocus;
		pc.turnSpeed = TurnSpeed;
		pc.attackSpeed = AttackSpeed;
		pc.scoresToNewLife = NewLifePrice;
		pc.healthMax = HealthMax;
		pc.energyMax = EnergyMax;
		pc.foodMax = FoodMax;
		pc.Damage = Damage;
		// Each trigger is an axis-aligned 2-unit box placed 1.5 ahead of or behind the player in
		// the player's own frame. With the player facing +z at depth z, the front box spans z+0.5
		// to z+2.5, so it first meets the Wolf's box (z 19 to 21) when the player reaches z 16.5.
		pc.PTC = Trigger("TriggerFront", 1.5f);
		pc.PTCBack = Trigger("TriggerBack", -1.5f);
		pc.trForward = Make("Forward", player, 0, 0, 1).transform;
		foreach (string sound in new[] { "soundPlayerAttack", "soundPunch", "soundEat", "soundAngry", "soundRespawn", "soundWin", "soundLvl" }) {
			Make(sound).AddComponent<AudioSource>();
		}
		fadeRed = Make("FadeRed");
		// The Image is hidden at start, but FadeRed's Update still lowers its alpha from 1 by 0.02
		// a frame, so it fades out in about 50 frames until StartFade sets the alpha back to 1.
		fadeRed.AddComponent<Image>().enabled = false;
		fadeRed.AddComponent<FadeRed>();
		fadeDeath = Make("FadeDeath");
		fadeDeath.AddComponent<Image>().enabled = false;
		fadeDeath.AddComponent<FadeRed>();
		pc.FadeDeath = fadeDeath;
		Make("SingleJoyBack").AddComponent<GUITexture>();
		Make("LANRIDORFlurry").AddComponent<LANRIDORFlurry>();

		GameObject gameMenu = Make("GameMenu");
		gm.screenGame = Make("ScreenGame", gameMenu);
		gm.screenLose = Make("ScreenLose", gameMenu);
		gm.screenLose.SetActive(false);
		pc.btnFood = Make("BtnFood", gm.screenGame);
		pc.btnXP = Make("BtnXP", gm.screenGame);
		gm.bntGold = Make("BtnGold", gm.screenGame);
		pc.Dew = Make("Dew", gm.screenGame);
		pc.Nektar = Make("NektarIcon", gm.screenGame);
		pc.Extraction = Make("ExtractionIcon", gm.screenGame);
		// These are hidden at start; GameManager.Update shows bntGold again once isDew, isNektar
		// or isExtraction is set on PlayerController.
		foreach (GameObject hidden in new[] { pc.btnFood, pc.btnXP, gm.bntGold, pc.Dew, pc.Nektar, pc.Extraction }) {
			hidden.SetActive(false);
		}
		pc.barHealth = Bar("BarHealth", out pc.inHp);
		pc.barEnergy = Bar("BarEnergy", out pc.ibEn);
		pc.barFood = Bar("BarFood", out pc.inFd);
		pc.counterLEVEL = Make("CounterLevel", gm.screenGame).AddComponent<Text>();

		// The Bird comes from Make, not Animal, so it has no BotController and only the default
		// 1-unit box added below. BotController destroys the other animals at 0 health or less,
		// which a health of 40 reaches after four subtractions of 10 or three of 15.
		animals = new[] { Animal("Wolf", 0, 20, true), Animal("Deer", 10, 20, false), Make("Bird", null, -10, 0, 20), Animal("Bear", 0, 100, false) };
		animals[2].tag = "Animal";
		animals[2].AddComponent<BoxCollider>();
		food = Pickup("Dewdrop", "food", 0, 5);
		nektar = Pickup("Flower", "Nektar", 0, 10);
		extraction = Pickup("Honeycomb", "Extraction", 0, 14);
		radar = Make("Radar", gm.screenGame).AddComponent<Radar>();
		radar.gr = new GameObject[animals.Length];
		for (int i = 0; i < animals.Length; i++) {
			radar.gr[i] = Make("Blip" + i, radar.gameObject);
			radar.gr[i].AddComponent<Image>();
		}

		GameObject shopPanel = Make("Shop", gameMenu);
		colorPicker = Make("ColorPickerImage", shopPanel).AddComponent<Image>();
		picker = Make("ColorPicker", shopPanel).AddComponent<ColorPicker>();
		// Both items share skins, SkinPrices and horseView, but each gets its own two-flag bought
		// array.
		for (int id = 0; id < shop.Length; id++) {
			GameObject item = Make("ShopSkin" + id, shopPanel);
			item.AddComponent<Image>();
			shop[id] = item.AddComponent<viewBuy>();
			shop[id].id = id;
			shop[id].spArray = new[] { new Sprite(), new Sprite() };
			shop[id].textureArray = skins;
			shop[id].horseView = horseView;
			shop[id].textureCount = SkinPrices;
			shop[id].bought = new bool[skins.Length];
			shop[id].colorPicker = colorPicker;
			shop[id].colorCount = ColorPrice;
			shop[id].gm = gm;
			shop[id].cP = picker;
			shop[id].MyCoin = Make("Coin", item);
		}

		menu = Make("Menu");
		menu.AddComponent<LevelLoader>();
		menu.AddComponent<OpenBrowser>();
		icon = Make("Icon", menu);
		icon.AddComponent<IconRotater>();
		mascot = Make("Mascot", menu);
		Animation idle = mascot.AddComponent<Animation>();
		string[] idles = { "idle0", "brrrr", "kopito", "idle" };
		foreach (string clip in idles) {
			idle.AddClip(clip, 2);
		}
		mascot.AddComponent<RandomIdle>().nameAnim = idles;
		background = Make("Background", menu);
		background.AddComponent<GradationUI>();
		background.AddComponent<BackGroundEffect>();
		logo = Make("Logo", menu);
		logo.AddComponent<Renderer>().sharedMaterial = new Material { name = "Logo" };
		logo.AddComponent<RenderColor>();
		// Awake and then Start run for scripts on objects active in the hierarchy, followed by the
		// first FixedUpdate and Update; scripts under inactive objects wait for a later frame.
		Host.Frame();
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are in the parent's frame: Forward at
	/// (0, 0, 1) under the player stays one unit ahead as the player turns.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	PlayerTriggerCollider Trigger(string name, float z) {
		GameObject go = Make(name, player, 0, 0, z);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 2);
		return go.AddComponent<PlayerTriggerCollider>();
	}

	Image Bar(string name, out fadeStats flash) {
		GameObject go = Make(name, gm.screenGame);
		Image image = go.AddComponent<Image>();
		flash = go.AddComponent<fadeStats>();
		return image;
	}

	static GameObject Animal(string name, float x, float z, bool agressive) {
		GameObject go = Make(name, null, x, 0, z);
		go.tag = "Animal";
		go.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		BotController bot = go.AddComponent<BotController>();
		bot.healthCurrent = AnimalHealth;
		bot.agressive = agressive;
		return go;
	}

	static GameObject Pickup(string name, string tag, float x, float z) {
		GameObject go = Make(name, null, x, 0, z);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		return go;
	}
}
