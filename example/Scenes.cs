// The host's part that Unity's scene files play: builds each scene by name from the game's
// scripts, with their fields wired as the editor would, and runs frames.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    public static class Scenes
    {
        public const float FrameTime = 1f / 60;
        static readonly string[] levels = { "level1", "level2", "level3", "level4", "level5" };

        // A fresh start of the game in the named scene.
        public static void Start(string scene)
        {
            Host.Reset();
            Host.buildList = new[] { "start_scene", "level_scene", "level1", "level2", "level3", "level4", "level5", "score_scene", "rule_scene", "fight_scene" };
            Host.buildScene = Build;
            Host.Load(scene);
        }

        public static void Run(float seconds)
        {
            // The 1e-4 margin absorbs float drift in t, so Run(0.1f) gives 6 frames and Run(3)
            // 180, not one more.
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Host.Frame(FrameTime);
        }

        /// <summary>
        /// A name that matches no branch builds an empty scene.
        /// </summary>
        static void Build(string scene)
        {
            if (scene == "fight_scene") Fight();
            else if (scene == "start_scene")
            {
                var loader = Make("startpage");
                loader.AddComponent<ProgressSceneLoader>();
                loader.AddComponent<startpage>();
            }
            else if (scene == "level_scene")
            {
                var menu = Make("menu");
                menu.AddComponent<mainmenu>();
                menu.AddComponent<LevelLoader>();
                menu.AddComponent<backtomenu>();
                menu.AddComponent<backtomenu2>();
                Make("ads").AddComponent<admobmanager>().banner_ID = "banner";
            }
            else if (System.Array.IndexOf(levels, scene) >= 0) FishLevel(scene[scene.Length - 1] - '0');
        }

        static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
        {
            var go = new GameObject(name);
            // Parent is set before position, so x and y are world coordinates; the position setter
            // turns them into local ones.
            if (parent != null) go.transform.parent = parent.transform;
            go.transform.position = new Vector3(x, y, 0);
            go.SetActive(active);
            return go;
        }

        static T Sized<T>(GameObject go, float width, float height) where T : Collider2D, new()
        {
            var c = go.AddComponent<T>();
            c.size = new Vector2(width, height);
            return c;
        }

        static SpriteRenderer Sprite(GameObject go, float width = 1, float height = 1)
        {
            var s = go.AddComponent<SpriteRenderer>();
            s.size = new Vector2(width, height);
            return s;
        }

        static Text Label(string name, GameObject parent)
        {
            return Make(name, parent).AddComponent<Text>();
        }

        // Private fields marked [SerializeField] are set in the editor too.
        static void Set(object target, string field, object value)
        {
            // Only non-public instance fields are searched; a public or misspelt name makes
            // GetField return null and SetValue throw.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        // ---- the fight game ----

        static void Fight()
        {
            var game = Make("game");
            var control = game.AddComponent<control_ipman_game>();
            var ad = Make("ads").AddComponent<admanager_2>();
            ad.banner_ID = "banner";
            ad.interstitial_ID = "interstitial";
            control.ad = ad;
            var sound = Make("sound");
            sound.AddComponent<soundmanager>().efxSource = sound.AddComponent<AudioSource>();

            var canvas = Make("canvas");
            // Only the start canvas shows at first; the others start hidden.
            control.start_c = Make("start_c", canvas);
            control.level_c = Make("level_c", canvas, active: false);
            control.character_c = Make("character_c", canvas, active: false);
            control.control_c = Make("control_c", canvas, active: false);
            control.joystick_c = Make("joystick_c", canvas, active: false);
            control.pause_c = Make("pause_c", canvas, active: false);
            control.gameover_c = Make("gameover_c", canvas, active: false);
            control.pass_c = Make("pass_c", canvas, active: false);
            control.KOtext = Label("KOtext", canvas);
            control.playername = Label("playername", canvas);
            control.textmessage = Label("textmessage", canvas);

            // Templates sit under this inactive object, so FindObjectsOfType and GameObject.Find
            // skip them as long as they stay under it.
            var prefabs = Make("prefabs", active: false);
            var attackwave = Make("attackwave", prefabs);
            Sprite(attackwave);
            attackwave.AddComponent<self_destroy2>();
            // One clip serves as the hit sound of every fighter.
            var clip = new AudioClip { name = "hit" };

            // The player, on the always-shown canvas.
            var player = Character("player_character", canvas, 92, 100, canvas, attackwave, clip);
            control.player_character = player;

            var lockscreen = control.character_c.AddComponent<character_lock>();
            // Eight slots so index i is character i; slot 0 stays empty, and character 1 gets no
            // lock field.
            var buttons = new GameObject[8];
            for (int i = 1; i <= 7; i++) buttons[i] = Make("character" + i, control.character_c);
            lockscreen.b2 = buttons[2]; lockscreen.b3 = buttons[3]; lockscreen.b4 = buttons[4];
            lockscreen.b5 = buttons[5]; lockscreen.b6 = buttons[6]; lockscreen.b7 = buttons[7];

            Make("block1", control.control_c).AddComponent<block1button>().controled_character = player;
            Make("block2", control.control_c).AddComponent<block2button>().controled_character = player;
            var special = Make("attacksp", control.control_c);
            var hold = special.AddComponent<attacksp_icon>();
            hold.controled_character = player;
            // Private serialized fields, set by reflection; the special attack needs a one-second
            // hold.
            Set(hold, "requiredHoldTime", 1f);
            Set(hold, "fillImage", special.AddComponent<Image>());
            var walk = Make("walk", control.joystick_c).AddComponent<block_icon>();
            walk.button_is_down = new UnityEvent();
            walk.button_is_up = new UnityEvent();
            walk.button_is_down.AddListener(player.GetComponent<control_character>().walk_stick_down);
            walk.button_is_up.AddListener(player.GetComponent<control_character>().walk_stick_up);

            var camera = Make("Main Camera", x: 97, y: 79);
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            var follow = camera.AddComponent<ip_camera>();
            follow.thecontrol = game;
            follow.xminenabled = follow.xmaxenabled = follow.yminenabled = follow.ymaxenabled = true;

            // Each level canvas holds as many opponents as its KO target.
            var canvases = new GameObject[27];
            for (int level = 1; level <= 26; level++)
            {
                var c = canvases[level] = Make("c" + level, canvas, active: false);
                // Fills the public fields c1 to c26 by name; a missing field would make GetField
                // return null and SetValue throw.
                typeof(control_ipman_game).GetField("c" + level).SetValue(control, c);
                // Levels 25 and 26 get the boss and the spawner below instead of fixed opponents.
                if (level > 24) continue;
                // KO target: 10 for levels 5, 11, 12 and 22; 20 for 13 and 18; 3 for 9, 14, 19, 23
                // and 24; 1 otherwise.
                int target = level == 5 || level == 11 || level == 12 || level == 22 ? 10 : level == 13 || level == 18 ? 20 : level == 9 || level == 14 || level == 19 || level == 23 || level == 24 ? 3 : 1;
                // Opponents stand 1.5 apart from x 100, and their AI kind cycles through 1 to 7:
                // level 8 uses kind 1 again, level 24 kind 3.
                for (int k = 0; k < target; k++) Opponent("opponent", c, 100 + 1.5f * k, 1 + (level - 1) % 7, game, attackwave, clip);
                // Added after the opponents, so child 0 of the canvas is the first opponent, which
                // the bar follows.
                Make("lifebar", c).AddComponent<enemy_lifebar>().character = c.transform.GetChild(0).gameObject;
            }

            // Level 25: the boss, who sends waves of minions and hearts over the background.
            var background = Make("background", canvases[25], 97, 79);
            Sprite(background, 24, 10);
            var minion = Opponent("minion", prefabs, 0, 1, game, attackwave, clip);
            var boss = Opponent("boss", canvases[25], 102, 8, game, attackwave, clip);
            // The boss's 200 life points replace the 30 that Opponent gives.
            boss.GetComponent<control_character>().life_point = 200;
            Sprite(Make("aura", boss, 102, 76));
            var generators = Make("generators", boss, 102, 76);
            var waves = generators.AddComponent<boss_ip_generate>();
            waves.Enemy1 = minion;
            waves.background_picture = background;
            waves.boss_gameobject = boss;
            waves.max_instance = 3;
            waves.AI_type = 4;
            waves.lifepoint = 20;
            waves.attack1pt = 5; waves.attack2pt = 5; waves.attack3pt = 10;
            waves.characterspeed = 3;
            var hearts = generators.AddComponent<heart_generate>();
            hearts.Enemy1 = Heart("heart", prefabs, 5);
            hearts.Enemy2 = Heart("bigheart", prefabs, 10);
            hearts.background_picture = background;
            hearts.boss_gameobject = boss;
            hearts.max_instance = 3;

            // Level 26: a spawner of challengers that are not counted as KOs.
            var arena = Make("background", canvases[26], 97, 79);
            Sprite(arena, 24, 10);
            var spawner = Make("lvl26_spawner1", canvases[26]).AddComponent<enemy_spawn>();
            // Opponent made the prefabs object kana's parent canvas; the spawned copies belong to
            // the level 26 canvas.
            spawner.Enemy = Opponent("kana", prefabs, 0, 9, game, attackwave, clip);
            spawner.Enemy.GetComponent<control_character>().parentcanvas = canvases[26];
            spawner.background_picture = arena;
            spawner.max_instance = 5;
            control.lvl26_spawner1 = spawner.gameObject;
        }

        // A fighter: the body (child 0) takes hits; the fist (child 1, a circle) and the sword
        // (child 2, a box) rest inside it, touching nothing until an attack swings them.
        static GameObject Character(string name, GameObject parent, float x, int life, GameObject canvas, GameObject attackwave, AudioClip clip)
        {
            // Body, fist and sword share the root's position, so their local positions are zero;
            // Program.Swing puts a weapon back by zeroing it.
            var root = Make(name, parent, x, 76);
            var state = root.AddComponent<control_character>();
            state.life_point = life;
            state.parentcanvas = canvas;
            Sprite(root);
            root.AddComponent<Animator>();
            // Order matters: body, fist and sword become children 0, 1 and 2.
            var body = Make("body", root, x, 76);
            Sized<CapsuleCollider2D>(body, 1, 2);
            var hurt = body.AddComponent<character_body>();
            hurt.character = root;
            hurt.attackwave = attackwave;
            hurt.fisheatenemy_sound = clip;
            var fist = Make("fist", root, x, 76);
            // Weapons start with their colliders off and touch nothing until a swing turns them
            // on.
            Weapon<CircleCollider2D>(fist, 1, 15, canvas).enabled = false;
            fist.AddComponent<fire>();
            var sword = Make("sword", root, x, 76);
            Weapon<BoxCollider2D>(sword, 2, 20, canvas).enabled = false;
            sword.AddComponent<fire_type_2>();
            return root;
        }

        static Collider2D Weapon<T>(GameObject weapon, int type, int points, GameObject canvas) where T : Collider2D, new()
        {
            Sprite(weapon);
            weapon.AddComponent<Animator>();
            var state = weapon.AddComponent<control_character>();
            state.attack_type = type;
            // All three attack strengths equal the weapon's points: 15 for the fist, 20 for the
            // sword.
            state.attack_point1 = state.attack_point2 = state.attack_point3 = points;
            state.parentcanvas = canvas;
            return Sized<T>(weapon, 0.4f, 0.4f);
        }

        static GameObject Opponent(string name, GameObject canvas, float x, int kind, GameObject game, GameObject attackwave, AudioClip clip)
        {
            // The canvas is both the parent and the parent canvas.
            var opponent = Character(name, canvas, x, 30, canvas, attackwave, clip);
            var ai = opponent.AddComponent<The_AI>();
            ai.AI_number = kind;
            ai.thecontrol = game;
            return opponent;
        }

        static GameObject Heart(string name, GameObject parent, int points)
        {
            var heart = Make(name, parent);
            // Hearts get no parent canvas.
            Weapon<CircleCollider2D>(heart, 1, points, null);
            return heart;
        }

        // ---- the fish game ----

        static void FishLevel(int level)
        {
            var background = Make("background");
            Sprite(background, 60, 40);
            // Four walls tagged "wall" box in a 50 by 40 area around the origin: x from -25 to 25,
            // y from -20 to 20.
            foreach (var (x, y, w, h) in new[] { (-25f, 0f, 1f, 40f), (25f, 0f, 1f, 40f), (0f, 20f, 50f, 1f), (0f, -20f, 50f, 1f) })
            {
                var wall = Make("wall", x: x, y: y);
                wall.tag = "wall";
                Sized<BoxCollider2D>(wall, w, h);
            }

            var hud = Make("hud");
            hud.AddComponent<CanvasGroup>();
            var score = Label("score", hud);
            var gameoverUI = Make("gameover_menu", active: false);
            var nextlvlmenu = Make("nextlvlmenu", active: false);
            var pausemenu = Make("pausemenu", active: false);
            var animationscreen = Make("animationscreen", active: false);
            var fish_anim = Make("fish_anim", animationscreen);

            var player = Make("player");
            player.tag = "Player";
            Sprite(player);
            Sized<BoxCollider2D>(player, 1, 1);
            var eat = player.AddComponent<player_eat_enemy>();
            eat.max_size = 8;
            eat.scorebox = score;
            eat.gameoverMenuUI = gameoverUI;
            var move = player.AddComponent<fishmove>();
            move.moveSpeed = 8;
            move.joystick = Make("Joystick", hud).AddComponent<Joystick>();

            var camera = Make("Main Camera");
            camera.transform.position = new Vector3(0, 0, -10);
            camera.tag = "MainCamera";
            var follow = camera.AddComponent<camera_follow>();
            follow.player = player;
            follow.OrthographicCamera = camera.AddComponent<Camera>();
            follow.scorebox = score;
            follow.score1 = 3; follow.score2 = 6;
            follow.targetcamerasize1 = 25; follow.targetcamerasize2 = 30;

            var menus = Make("menus");
            var endmenu = menus.AddComponent<gameover_menu>();
            endmenu.gameoverMenuUI = gameoverUI;
            endmenu.animationscreen = animationscreen;
            endmenu.mainscreen = hud;
            // The HUD serves as both the main screen and the pause screen.
            endmenu.pausescreen = hud;
            endmenu.fish = player;
            endmenu.player_object = player;
            endmenu.fish_anim = fish_anim;
            endmenu.the_camera = camera;
            endmenu.startlevel_anim = animationscreen.AddComponent<Animator>();
            endmenu.anim = new AnimationClip { name = "end", length = 2 };
            menus.AddComponent<open_pause_menu>().pauseMenuUI = pausemenu;

            // Spawners of ever bigger fish, each patrolling its own way.
            var prefabs = Make("prefabs", active: false);
            // The two points the shark patrols between.
            var spots = new[] { Make("spot", x: -15, y: 5).transform, Make("spot", x: 15, y: -5).transform };
            var control = Make("level_control").AddComponent<LevelControlScript>();
            control.nextlvlmenu = nextlvlmenu;
            control.sizetarget1 = -1; control.sizetarget2 = 2; control.sizetarget3 = 4; control.sizetarget4 = 6;
            // Every spawner starts inactive; Program reports each one as it turns on.
            control.spawner1 = Spawner(Fish<enemy_movement_1>("minnow", prefabs).gameObject, background, 0.5f, 0.8f);
            control.spawner2 = Spawner(Fish<enemy_movement1b>("carp", prefabs).gameObject, background, 0.6f, 0.9f);
            control.spawner3 = Spawner(Fish<enemy_movement_3>("eel", prefabs).gameObject, background, 0.8f, 1.1f);
            var shark = Fish<Enemy_movement_2>("shark", prefabs);
            shark.speed = 2;
            shark.startWaitTime = 2;
            shark.moveSpots = spots;
            control.spawner4 = Spawner(shark.gameObject, background, 1f, 1.4f);

            // Up in the sky: a bird to eat and a jet too big to eat.
            Fish<normalbirdmove>("bird", null, -5, 17, 0.8f).gameObject.tag = "bird_enemy";
            Fish<normaljetmove>("jet", null, 5, 17, 2.5f).gameObject.tag = "jet_enemy";

            // The level's targets, eaten once the fish is at its max size.
            if (level == 1)
                for (int i = 1; i <= 3; i++) Target<officebuildingscript>("officebuilding" + i, -20 + 10 * i, -12);
            else if (level == 2) Target<officebird>("officebird", 0, 8).gameObject.AddComponent<officebirdmove>().Tag = "wall";
            else if (level == 3) Target<officebuildingscript>("tallbuilding", 0, -12);
            else if (level == 4) Target<officebuildingscript>("rock", 0, -12);
            else
            {
                var bullet = Make("bullet", prefabs);
                Sprite(bullet, 0.3f, 0.3f);
                bullet.AddComponent<EnemyBullet>();
                Target<officebuildingscript>("mothership", 0, 10).gameObject.AddComponent<bulletshoot>().EnemyBulletGo = bullet;
            }
        }

        static T Fish<T>(string name, GameObject parent, float x = 0, float y = 0, float scale = 1) where T : MonoBehaviour, new()
        {
            var fish = Make(name, parent, x, y);
            fish.transform.localScale = new Vector3(scale, scale, 1);
            Sprite(fish);
            Sized<CapsuleCollider2D>(fish, 1, 1);
            var mover = fish.AddComponent<T>();
            // Sets the public Tag field to "wall" only where the mover has one; the ?. skips
            // movers without it.
            mover.GetType().GetField("Tag")?.SetValue(mover, "wall");
            return mover;
        }

        static GameObject Spawner(GameObject enemy, GameObject background, float min, float max)
        {
            // Named after its template, as in "minnow_spawner".
            var spawner = Make(enemy.name + "_spawner", active: false);
            var spawn = spawner.AddComponent<enemy_spawn>();
            spawn.Enemy = enemy;
            spawn.background_picture = background;
            spawn.size_min = min;
            spawn.size_max = max;
            spawn.max_instance = 5;
            return spawner;
        }

        static T Target<T>(string tag, float x, float y) where T : MonoBehaviour, new()
        {
            var target = Make(tag, x: x, y: y);
            // The tag is the object's name, so each level 1 building carries its own tag,
            // officebuilding1 to officebuilding3.
            target.tag = tag;
            Sprite(target, 2, 4);
            Sized<BoxCollider2D>(target, 2, 4);
            return target.AddComponent<T>();
        }
    }
}
