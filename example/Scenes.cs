// lays out the scenes' objects as the Inspector holds them; art and sounds are blank named placeholders
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code: each Layout delegate creates root objects, wires their components
/// and fields, and hides what must start off; Program registers one delegate per name.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The index here is the scene index: 0 is the menu, 1 to 5 the areas; enemy groups drop the
	/// digit prefix, so 1Forest gives Forest Enemies.
	/// </summary>
	public static readonly string[] names = { "0Main", "1Forest", "2Desert", "3Snow", "4Rock", "5Hell" };
	/// <summary>
	/// The language index used throughout: each Strings call and each Names row lists its 11 texts
	/// in this order, 0 English to 10 Italian.
	/// </summary>
	public static readonly string[] languages = { "English", "Spanish", "Portuguese", "Russian", "Japanese", "Korean", "Chinese", "German", "Turkish", "French", "Italian" };

	public static Action Layout(string name) {
		// Any name other than 0Main gets the Area layout, so every area holds the same objects.
		if (name == "0Main") return Menu;
		return Area;
	}

	private static void Menu() {
		GameObject menu = Add("Menu", null);
		MainMenu main = menu.AddComponent<MainMenu>();
		Localizer localizer = menu.AddComponent<Localizer>();
		menu.AddComponent<AudioSource>().clip = new AudioClip("Loading");
		main.tab = new AudioClip("Tab");
		// Names makes a new root object holding the table each time a scene is built.
		main.enemyLocalize = Names();
		Transform canvas = Add("Canvas", null).transform;
		// The title is the only menu text the Localizer switches.
		localizer.objects = new Localizer.Obje[] {
			Strings(Label("Title", canvas, "Choose an area"), "Choose an area", "Elige un área", "Escolha uma área", "Выберите область", "エリアを選択", "지역 선택", "选择区域", "Wähle ein Gebiet", "Bir bölge seç", "Choisissez une zone", "Scegli una zona")
		};
		main.area1 = Label("Area 1 Text", canvas, "");
		// Area 1 is always open; the other four start locked below.
		Button(canvas, "Area 1", () => main.GoLevel(names[1]));
		main.areas = new Button[4];
		main.areasUnlocked = new Sprite[4];
		main.questTexts = new Text[4];
		for (int i = 0; i < 4; i++) {
			// Copied each pass: a lambda capturing i would read it after the loop ends at 4 and
			// index names[6]; i = 0 gives 2Desert for the button Area 2.
			string scene = names[i + 2];
			main.areas[i] = Button(canvas, "Area " + (i + 2), () => main.GoLevel(scene));
			main.areas[i].interactable = false;
			// Each locked area shows the Locked sprite; areasUnlocked holds a sprite named after
			// the scene, such as 2Desert, at the same index.
			main.areas[i].image.sprite = new Sprite("Locked");
			main.areasUnlocked[i] = new Sprite(scene);
			main.questTexts[i] = Label("Area " + (i + 2) + " Text", canvas, "");
		}
		// One boss per locked area, in the same order as areas; each name is also a row of Names.
		main.bossNames = new string[] { "Goblin King", "Frost Giant", "Rock Troll", "Demon Lord" };
		main.loadingPanel = Add("Loading Panel", canvas);
		main.loadingSlider = Add("Loading Slider", main.loadingPanel.transform).AddComponent<Slider>();
		main.areaEnemies = new GameObject[5];
		// One hidden group per area under the loading panel, index 0 Forest to 4 Hell.
		for (int i = 0; i < 5; i++) main.areaEnemies[i] = Hidden(Add(names[i + 1].Substring(1) + " Enemies", main.loadingPanel.transform));
		// The panel is hidden only after its children are made, so they sit under an inactive
		// parent.
		Hidden(main.loadingPanel);
		main.scrollview = Add("Scroll View", canvas).AddComponent<RectTransform>();
		Button(canvas, "Sound", main.ChangeSound);
		main.soundImage = Add("Sound Icon", canvas).AddComponent<Image>();
		// Index 0 is Sound Off, 1 Sound On.
		main.soundSprites = new Sprite[] { new Sprite("Sound Off"), new Sprite("Sound On") };
		for (int i = 0; i < 11; i++) {
			// Copied each pass for the same capture reason as scene above.
			int language = i;
			Button(canvas, languages[i], () => main.SetLanguage(language));
		}
		Button(canvas, "Quit", main.QuitGame);
		GameObject music = Add("BackMusic", null);
		music.AddComponent<AudioSource>();
		music.AddComponent<BackMusic>().sounds = new AudioClip[] { new AudioClip("Music 1"), new AudioClip("Music 2"), new AudioClip("Music 3") };
		HudTween credits = Add("Credits Panel", canvas).AddComponent<RectTransform>().gameObject.AddComponent<HudTween>();
		credits.closePos = new Vector2(0, -600);
		// The panel is placed at closePos, (0, -600), so it starts closed as well as hidden.
		credits.GetComponent<RectTransform>().anchoredPosition = credits.closePos;
		Label("Credits Text", credits.transform, "Made with the scripts in src/");
		Hidden(credits.gameObject);
		Button(canvas, "Credits", credits.ChangePos);
	}

	private static void Area() {
		GameObject controller = Add("GameController", null);
		// Tagged because scripts look objects up by tag, as Enemy.Awake does for Player;
		// Camera.main finds the camera below by its MainCamera tag.
		controller.tag = "GameController";
		GameManager manager = controller.AddComponent<GameManager>();
		EnemyDisabler disabler = controller.AddComponent<EnemyDisabler>();
		CollectLocalizer collects = controller.AddComponent<CollectLocalizer>();
		QuestManager quests = controller.AddComponent<QuestManager>();
		Localizer localizer = controller.AddComponent<Localizer>();
		localizer.game = true;
		controller.AddComponent<AudioSource>();
		manager.looseSound = new AudioClip("Lose");
		// Both read one shared names table.
		disabler.localizer = quests.localizer = Names();

		GameObject hero = Add("Player", null);
		hero.tag = "Player";
		hero.AddComponent<CharacterController>();
		Stats stats = hero.AddComponent<Stats>();
		Player player = hero.AddComponent<Player>();
		hero.AddComponent<AudioSource>().clip = new AudioClip("Level Up");
		// The model carries the Animator and its AttackClip, which sends the e, s and d events to
		// the model, the object PlayerAttackEnabler is added to.
		GameObject model = Add("Model", hero.transform);
		model.AddComponent<Animator>();
		model.AddComponent<AttackClip>();
		GameObject sphere = Add("Attack Sphere", model.transform);
		sphere.transform.position = new Vector3(0, 1, 1.5f);
		SphereCollider attacker = Collider(sphere, 1, true);
		// Starts off: Engine's trigger pass skips disabled colliders, so the sphere hits nothing
		// until it is turned on.
		attacker.enabled = false;
		sphere.AddComponent<PlayerAttacker>();
		model.AddComponent<PlayerAttackEnabler>().attackers = new SphereCollider[] { attacker };
		player.attackSounds = new AudioClip[] { new AudioClip("Attack 1"), new AudioClip("Attack 2"), new AudioClip("Attack 3"), new AudioClip("Attack 4") };
		player.getDamageSound = new AudioClip[] { new AudioClip("Hurt") };
		player.dieSound = new AudioClip("Die");
		player.roarSound = new AudioClip("Roar");
		player.collectSound = new AudioClip("Collect");
		// Sounds(Goblin, 3, 3, 3) makes 9 clips: 0 to 2 Goblin Run, 3 to 5 Goblin Attack, 6 to 8
		// Goblin Die; the zombie set has 2 run clips, so its attack clips start at index 2.
		player.goblin = Sounds("Goblin", 3, 3, 3);
		player.zombie = Sounds("Zombie", 2, 3, 3);
		player.collect = Hidden(Add("Collect Effect", null));

		GameObject cam = Add("Main Camera", null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		RpgCamera rpg = cam.AddComponent<RpgCamera>();
		rpg.distance = 6;
		rpg.minDistance = 2;
		rpg.maxDistance = 10;
		rpg.zoomSmoothing = 5;
		// 1 << 8 is 256, a mask of layer 8 only, the layer the Rock below is put on.
		rpg.collisionLayers = 1 << 8;
		GameObject minimap = Add("Minimap Camera", null);
		// Zoom In and Zoom Out below pass -5 and 5 to CameraMinimap.ChangeCamera.
		minimap.AddComponent<Camera>().orthographicSize = 60;
		CameraMinimap mini = minimap.AddComponent<CameraMinimap>();

		Transform canvas = Add("Canvas", null).transform;
		// A popup number: each time it is shown, its ClipTimer with the default length 1 waits one
		// second at animator speed 1, that is 50 frames, then sends DisableObject to the Disabler
		// on it.
		GameObject number = Add("Number", canvas);
		Label("Number Text", number.transform, "");
		number.AddComponent<Animator>();
		number.AddComponent<Disabler>();
		number.AddComponent<AnimatorTimer>().speed = 1;
		number.AddComponent<ClipTimer>();
		manager.number = Hidden(number);
		manager.health = Add("Health Bar", canvas).AddComponent<Image>();
		manager.healthText = Label("Health Text", canvas, "");
		manager.stamina = Add("Stamina Bar", canvas).AddComponent<Image>();
		manager.staminaText = Label("Stamina Text", canvas, "");
		manager.experience = Add("Experience Bar", canvas).AddComponent<Image>();
		manager.level = Label("Level Text", canvas, "");
		Label("Slider Name", canvas, "");
		quests.questText = Label("Quest Text", canvas, "");
		// Skill buttons 1 to 5, each with a hidden cooldown; while a cooldown is active, its
		// ClipTimer runs 1.5 s, or 75 frames, and Program.Click refuses the button.
		player.skillButtons = new Button[5];
		player.cooldowns = new Animator[5];
		for (int i = 0; i < 5; i++) {
			// Copied each pass for the closure, as scene is in Menu.
			int skill = i + 1;
			player.skillButtons[i] = Button(canvas, "Skill " + skill, () => player.UseSkill(skill));
			GameObject cooldown = Add("Cooldown " + skill, player.skillButtons[i].transform);
			player.cooldowns[i] = cooldown.AddComponent<Animator>();
			cooldown.AddComponent<Disabler>();
			cooldown.AddComponent<ClipTimer>().length = 1.5f;
			Hidden(cooldown);
		}
		// runSprites index 0 is Walk and 1 is Running; the button starts on Walk.
		manager.runImage = Button(canvas, "Run", player.SwitchRun).image;
		manager.runSprites = new Sprite[] { new Sprite("Walk"), new Sprite("Running") };
		manager.runImage.sprite = manager.runSprites[0];
		Button(canvas, "Fly", player.FlyLand);
		Button(canvas, "Camera Mode", manager.SetCameraMode);
		Button(canvas, "Pause", manager.PausePanel);
		Button(canvas, "Zoom In", () => mini.ChangeCamera(-5));
		Button(canvas, "Zoom Out", () => mini.ChangeCamera(5));

		HudTween panel = Add("Stats Panel", canvas).AddComponent<RectTransform>().gameObject.AddComponent<HudTween>();
		panel.closePos = new Vector2(-600, 0);
		panel.GetComponent<RectTransform>().anchoredPosition = panel.closePos;
		// The Point Marker is a child of the Stats button, the button that opens and closes the
		// panel.
		stats.statisticsPoint = Add("Point Marker", Button(canvas, "Stats", panel.ChangePos).transform);
		stats.statisticsGeneral = Label("Stats General", panel.transform, "");
		stats.statisticsAttritubes = Label("Stats Attributes", panel.transform, "");
		stats.statisticsStatPoint = Label("Stats Points", panel.transform, "");
		Transform upgrades = Add("Upgrades", panel.transform).transform;
		string[] upgradeNames = { "Strength", "Attack Speed", "Move Speed", "Health", "Stamina", "Critical", "Avoid" };
		for (int i = 0; i < 7; i++) {
			int stat = i;
			// The array is filled here, not created, so Stats must already give it at least 7
			// slots, indexed as upgradeNames.
			stats.statisticsUpgradeButtons[i] = Button(upgrades, "Upgrade " + upgradeNames[i], () => stats.UpdgradeStat(stat)).gameObject;
		}
		Hidden(panel.gameObject);
		stats.levelUp = Hidden(Label("Level Up", canvas, "LEVEL UP!").gameObject);
		stats.upgradeSound = new AudioClip("Upgrade");

		manager.pausePanel = Add("Pause Panel", canvas);
		Transform pause = manager.pausePanel.transform;
		manager.pauseText = Label("Pause Text", pause, "PAUSED");
		// In an area the Localizer switches only the pause title; localizer.game is set above.
		localizer.objects = new Localizer.Obje[] {
			Strings(manager.pauseText, "PAUSED", "PAUSA", "PAUSADO", "ПАУЗА", "一時停止", "일시 정지", "暂停", "PAUSE", "DURAKLATILDI", "PAUSE", "PAUSA")
		};
		manager.resumeButton = Button(pause, "Resume", manager.PausePanel).gameObject;
		manager.restartButton = Button(pause, "Restart", manager.RestartLevel).gameObject;
		Button(pause, "Main Menu", manager.LoadLevel);
		Button(pause, "More Games", manager.MoreGames);
		// The controls text names the Program commands that move the player and the camera.
		manager.controls = Label("Controls", pause, "axis Vertical/Horizontal: walk, axis Mouse X/Mouse Y: look, key esc: pause").gameObject;
		Hidden(manager.pausePanel);
		manager.enemyPanel = Add("Enemy Panel", canvas);
		manager.enemySlider = Add("Enemy Bar", manager.enemyPanel.transform).AddComponent<Image>();
		manager.enemyName = Label("Enemy Name", manager.enemyPanel.transform, "");
		manager.enemyLevel = Label("Enemy Level", manager.enemyPanel.transform, "");
		// The enemy panel, the killed text and the camera text all start hidden, like the pause
		// panel.
		Hidden(manager.enemyPanel);
		manager.killedText = Label("Killed Text", canvas, "");
		manager.kameraText = Label("Camera Text", canvas, "");
		Hidden(manager.killedText.gameObject);
		Hidden(manager.kameraText.gameObject);
		player.buffObject = Label("Buff", canvas, "").gameObject;
		player.buffObject.AddComponent<Countdown>().number = 30;
		Hidden(player.buffObject);

		// Two goblins and two zombies; the zombie at z -95 stands far from the rest. An enemy's
		// trigger radius of 4 plus the player's collider radius, 0.5 by default in these stubs,
		// means Engine reports an overlap within 4.5 units.
		disabler.enemies = new Enemy[] {
			Enemy("Goblin", new Vector3(0, 0, 12), 1, 20, 5, "Goblin"),
			Enemy("Goblin", new Vector3(14, 0, 16), 1, 20, 5, "Goblin"),
			Enemy("Zombie", new Vector3(-14, 0, 16), 2, 40, 8, "Zombie"),
			Enemy("Zombie", new Vector3(0, 0, -95), 2, 40, 8, "Zombie")
		};
		// A Collect-tagged trigger of radius 1 at x 8; its name, Mushroom, matches a quest and a
		// Names row.
		GameObject item = Add("Mushroom", null);
		item.tag = "Collect";
		item.transform.position = new Vector3(8, 0, 0);
		Collider(item, 1, true);
		collects.questObjects = new GameObject[] { item };
		// Solid, not a trigger, so Engine's trigger pass pairs it only with a trigger; it sits on
		// layer 8, inside the camera's collision mask.
		GameObject rock = Add("Rock", null);
		rock.layer = 8;
		rock.transform.position = new Vector3(0, 2.5f, -3.5f);
		Collider(rock, 1, false);
		// Quests run in order: 2 Goblins for 100 experience, then 1 Mushroom for 50, then 1 Zombie
		// for 150; each name must equal the first text of a Names row so QuestManager can compare
		// it in the chosen language.
		quests.quests = new QuestManager.Quest[] {
			new QuestManager.Quest { name = "Goblin", count = 2, experience = 100 },
			new QuestManager.Quest { name = "Mushroom", count = 1, experience = 50 },
			new QuestManager.Quest { name = "Zombie", count = 1, experience = 150 }
		};
	}

	/// <summary>
	/// bonusExperience is 50 per level, so a level 1 goblin gives 50 and a level 2 zombie 100; the
	/// Animator sits on the enemy itself, where GetComponentInChildren also looks.
	/// </summary>
	private static Enemy Enemy(string name, Vector3 position, int level, float health, float damage, string sounds) {
		GameObject g = Add(name, null);
		g.tag = "Enemy";
		g.transform.position = position;
		g.AddComponent<Animator>();
		Collider(g, 4, true);
		Enemy e = g.AddComponent<Enemy>();
		e.level = level;
		e.health = health;
		e.damage = damage;
		e.bonusExperience = 50 * level;
		e.bonusHealth = 10;
		e.bonusStamina = 5;
		e.soundName = sounds;
		return e;
	}

	// the names of the enemies, the item, the bosses and the player's bar in the 11 languages
	private static EnemyLocalize Names() {
		EnemyLocalize table = Add("Enemy Localize", null).AddComponent<EnemyLocalize>();
		// Every row has 11 texts in languages order with the English one first, since
		// EnemyLocalize.SetName matches on index 0 and returns the chosen index.
		string[][] names = {
			new string[] { "name", "nombre", "nome", "имя", "名前", "이름", "名字", "Name", "isim", "nom", "nome" },
			new string[] { "Goblin", "Duende", "Duende", "Гоблин", "ゴブリン", "고블린", "哥布林", "Kobold", "Cin", "Gobelin", "Folletto" },
			new string[] { "Zombie", "Zombi", "Zumbi", "Зомби", "ゾンビ", "좀비", "僵尸", "Untoter", "Zombi", "Mort-vivant", "Zombi" },
			new string[] { "Mushroom", "Seta", "Cogumelo", "Гриб", "キノコ", "버섯", "蘑菇", "Pilz", "Mantar", "Champignon", "Fungo" },
			new string[] { "Goblin King", "Rey Duende", "Rei Duende", "Король гоблинов", "ゴブリンの王", "고블린 왕", "哥布林王", "Koboldkönig", "Cin Kral", "Roi Gobelin", "Re Folletto" },
			new string[] { "Frost Giant", "Gigante de Hielo", "Gigante de Gelo", "Ледяной великан", "霜の巨人", "서리 거인", "冰霜巨人", "Frostriese", "Buz Devi", "Géant de Givre", "Gigante di Ghiaccio" },
			new string[] { "Rock Troll", "Trol de Roca", "Troll de Pedra", "Каменный тролль", "岩のトロール", "바위 트롤", "岩石巨魔", "Felstroll", "Kaya Trolü", "Troll de Roche", "Troll di Roccia" },
			new string[] { "Demon Lord", "Señor Demonio", "Senhor Demônio", "Повелитель демонов", "魔王", "마왕", "魔王", "Dämonenfürst", "İblis Lordu", "Seigneur Démon", "Signore dei Demoni" }
		};
		// Each row becomes one Entry, replacing the Entry's default empty 11-slot array.
		table.names = Array.ConvertAll(names, n => new EnemyLocalize.Entry { strings = n });
		return table;
	}

	// clips named by what they are for, in the order Player.PlayEnemySound picks them
	private static AudioClip[] Sounds(string set, int run, int attack, int die) {
		AudioClip[] clips = new AudioClip[run + attack + die];
		// Clip i is Run while i is below run, Attack below run + attack, and Die after that.
		for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip(set + ((i < run) ? " Run" : (i < run + attack) ? " Attack" : " Die"));
		return clips;
	}

	private static GameObject Add(string name, Transform parent) {
		GameObject g = new GameObject(name);
		// With a null parent the object stays a root of the scene.
		if (parent != null) g.transform.SetParent(parent);
		return g;
	}

	/// <summary>
	/// Returns its argument so a call can be wrapped in place, as in player.collect = Hidden(...).
	/// </summary>
	private static GameObject Hidden(GameObject g) {
		g.SetActive(false);
		return g;
	}

	private static Text Label(string name, Transform parent, string text) {
		Text t = Add(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// Every button gets an Image on its own object; onClick is a plain Action, which Program.Click
	/// calls directly.
	/// </summary>
	private static Button Button(Transform parent, string name, Action onClick) {
		GameObject g = Add(name, parent);
		g.AddComponent<Image>();
		Button b = g.AddComponent<Button>();
		b.onClick = onClick;
		return b;
	}

	private static SphereCollider Collider(GameObject g, float radius, bool trigger) {
		SphereCollider c = g.AddComponent<SphereCollider>();
		c.radius = radius;
		// Every collider here is a sphere; the trigger flag decides whether Engine pairs it for
		// trigger messages.
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// The params array is read in languages order, so the first text is English.
	/// </summary>
	private static Localizer.Obje Strings(Text txt, params string[] strings) {
		return new Localizer.Obje { txt = txt, strings = strings };
	}

}
