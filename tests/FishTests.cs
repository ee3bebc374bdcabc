/*
 * Xunit tests that drive the fish game's scenes frame by frame and check positions, scales,
 * component fields, PlayerPrefs, the time scale and the active scene name. Every test starts a
 * scene through Play.Fish or Scenes.Start. It then moves the game with Frame, Scenes.Run and
 * Program.Steer, and reads results through FindObjectsOfType, GameObject.Find and
 * LevelControlScript.instance. The helpers Chase, Turns and Spawned all step through Frame, so any
 * per-frame expectation depends on Scenes.FrameTime. Play disables test parallelization, so these
 * tests run one at a time against the single active scene and shared static state.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FishTests
    {
        /// <summary>
        /// Advances the host by exactly one frame of Scenes.FrameTime; per-frame expectations below
        /// count in these steps.
        /// </summary>
        static void Frame() { Host.Frame(Scenes.FrameTime); }

        static GameObject First<T>() where T : Component
        {
            // Takes element 0 of FindObjectsOfType, so it throws IndexOutOfRangeException when no
            // such component exists; which object comes first is Unity's order, not nearness.
            return UnityEngine.Object.FindObjectsOfType<T>()[0].gameObject;
        }

        // Brings the fish to a spot beside the target, then steers it in until they touch.
        static void Chase(GameObject fish, GameObject target)
        {
            // Three units along x is well outside the 0.5 touch distance, so the loop always
            // steers at least once.
            fish.transform.position = target.transform.position + new Vector3(3, 0, 0);
            // Stops on the first of four conditions: 120 frames, the target destroyed (Unity's
            // overloaded == makes a destroyed object equal null), a game over that set timeScale
            // to 0, or the fish within 0.5 units; Chase never fails by itself, and the caller's
            // asserts decide.
            for (int i = 0; i < 120 && target != null && Time.timeScale > 0 && (target.transform.position - fish.transform.position).magnitude > 0.5f; i++)
            {
                // Steers at the target's current position each frame, since the target may move.
                Program.Steer(fish, target.transform.position);
                Frame();
            }
        }

        [Fact]
        public void Menus_load_their_scenes()
        {
            Scenes.Start("start_scene");
            Frame();
            // start_scene must hand over to level_scene by itself within one frame.
            Assert.Equal("level_scene", Play.Scene());
            // Each pair is a button handler on the level_scene object named menu and the scene it
            // must load; LoadLevel(4) is expected to open level3.
            foreach (var (tap, scene) in new (Action<GameObject>, string)[] {
                (menu => menu.GetComponent<mainmenu>().Playgame(), "level_scene"),
                (menu => menu.GetComponent<mainmenu>().Checkscore(), "score_scene"),
                (menu => menu.GetComponent<mainmenu>().Checkrule(), "rule_scene"),
                (menu => menu.GetComponent<backtomenu>().BackToMenu(), "start_scene"),
                (menu => menu.GetComponent<backtomenu2>().BackToMenu2(), "start_scene"),
                (menu => menu.GetComponent<LevelLoader>().LoadLevel(4), "level3") })
            {
                // A fresh load gives a new menu object, because the previous scene load destroyed
                // the old one.
                Scenes.Start("level_scene");
                var menu = GameObject.Find("menu");
                tap(menu);
                Frame();
                // A destroyed object compares equal to null, which shows the old scene was torn
                // down.
                Assert.True(menu == null);
                Assert.Equal(scene, Play.Scene());
            }
        }

        [Fact]
        public void The_fish_swims_by_the_joystick_and_eats_a_smaller_fish()
        {
            var fish = Play.Fish(1);
            var eat = fish.GetComponent<player_eat_enemy>();
            fish.transform.position = new Vector3(0, -17, 0);
            Program.Steer(fish, new Vector3(10, -17, 0));
            Scenes.Run(0.5f);
            // From x 0 toward x 10, the fish is at about x 4 after half a second (checked to one
            // decimal), roughly 8 units per second.
            Assert.Equal(4f, fish.transform.position.x, 1);
            Assert.Equal("0", eat.scorebox.text);

            var minnow = First<enemy_movement_1>();
            Chase(fish, minnow);
            // One minnow meal takes size from 0 to 1 and the score text to "1", and scale x reads
            // 1.1.
            Assert.True(minnow == null);
            Assert.Equal(1, eat.size);
            Assert.Equal("1", eat.scorebox.text);
            Assert.Equal(1.1f, fish.transform.localScale.x, 3);
        }

        [Fact]
        public void A_fish_as_big_eats_the_player_and_the_last_meal_reaches_max_size()
        {
            var fish = Play.Fish(1);
            var eat = fish.GetComponent<player_eat_enemy>();
            // Two seconds let the spawners place minnows before First looks for one.
            Scenes.Run(2);
            // One below max_size, so the next meal hits the cap and sets playerismax.
            eat.size = eat.max_size - 1;
            Chase(fish, First<enemy_movement_1>());
            Assert.True(LevelControlScript.instance.playerismax);

            var twin = First<enemy_movement_1>();
            // Copying the fish's scale makes the minnow as big as the player; the player is eaten
            // instead, so the twin survives, the game-over menu shows and timeScale 0 also ends
            // Chase.
            twin.transform.localScale = fish.transform.localScale;
            Chase(fish, twin);
            Assert.True(twin != null);
            Assert.True(eat.gameoverMenuUI.activeSelf);
            Assert.Equal(0, Time.timeScale);
        }

        [Fact]
        public void Spawners_turn_on_by_size_and_the_eaten_targets_win_the_level_a_second_later()
        {
            var fish = Play.Fish(1);
            Frame();
            var control = LevelControlScript.instance;
            // Only spawner1 runs at the start; spawner2 joins once size reaches 3, while spawner3
            // stays off at 3.
            Assert.True(control.spawner1.activeSelf);
            Assert.False(control.spawner2.activeSelf);
            fish.GetComponent<player_eat_enemy>().size = 3;
            Frame();
            Assert.True(control.spawner2.activeSelf);
            Assert.False(control.spawner3.activeSelf);

            // Clearing the building flags alone does not pass the level; playerismax must also be
            // true. LevelPassed then becomes 1 in that same frame.
            control.officebuilding1 = control.officebuilding2 = control.officebuilding3 = false;
            Frame();
            Assert.Equal(0, PlayerPrefs.GetInt("LevelPassed"));
            control.playerismax = true;
            Frame();
            Assert.Equal(1, PlayerPrefs.GetInt("LevelPassed"));
            // The next-level menu appears between 0.9 and 1.1 seconds after the win, and the game
            // is paused.
            Scenes.Run(0.9f);
            Assert.False(control.nextlvlmenu.activeSelf);
            Scenes.Run(0.2f);
            Assert.True(control.nextlvlmenu.activeSelf);
            Assert.Equal(0, Time.timeScale);
        }

        [Fact]
        public void LevelPassed_only_rises_and_stops_at_4()
        {
            // Pairs are (level, saved LevelPassed): on level 5 a saved 4 stays 4 at the cap, and
            // on level 2 a saved 3 is not lowered.
            foreach (var (level, saved) in new[] { (5, 4), (2, 3) })
            {
                Play.Fish(level);
                PlayerPrefs.SetInt("LevelPassed", saved);
                Frame();
                // Other tests show mothership on level 5 and officebird on level 2, so clearing
                // both covers either level.
                LevelControlScript.instance.mothership = LevelControlScript.instance.officebird = false;
                LevelControlScript.instance.playerismax = true;
                Scenes.Run(1.1f);
                Assert.True(LevelControlScript.instance.nextlvlmenu.activeSelf);
                Assert.Equal(saved, PlayerPrefs.GetInt("LevelPassed"));
            }
        }

        [Fact]
        public void Only_the_fish_at_max_size_eats_the_targets_which_shrink_and_go()
        {
            var fish = Play.Fish(1);
            var building = GameObject.Find("officebuilding1");
            Frame();
            var control = LevelControlScript.instance;
            // Below max size the touch does nothing: the flag stays set and scale stays 1 even
            // three seconds later.
            Chase(fish, building);
            Scenes.Run(3);
            Assert.True(control.officebuilding1);
            Assert.Equal(1, building.transform.localScale.x);

            // A frame away from the building ends the earlier touch before the next chase.
            fish.transform.position = new Vector3(0, -17, 0);
            Frame();
            control.playerismax = true;
            Chase(fish, building);
            // Eating clears only officebuilding1's flag. The building shrinks to between 0.2 and
            // 0.9 within a second and is gone after 2.1 seconds.
            Assert.False(control.officebuilding1);
            Assert.True(control.officebuilding2);
            Scenes.Run(1);
            Assert.InRange(building.transform.localScale.x, 0.2f, 0.9f);
            Scenes.Run(1.1f);
            Assert.True(building == null);

            fish = Play.Fish(2);
            var bird = GameObject.Find("officebird");
            Frame();
            LevelControlScript.instance.playerismax = true;
            Chase(fish, bird);
            // The bird's flag still reads true right after the touch and clears only once the bird
            // is destroyed, about 2.1 seconds later.
            Assert.True(LevelControlScript.instance.officebird);
            Scenes.Run(2.1f);
            Assert.True(bird == null);
            Assert.False(LevelControlScript.instance.officebird);
        }

        [Fact]
        public void Each_target_clears_the_flag_its_tag_names()
        {
            // Each tag is also the name of a LevelControlScript bool field, read by reflection.
            // officebuilding1 staying true shows a meal clears only its own flag.
            foreach (var (level, tag) in new[] { (3, "tallbuilding"), (4, "rock"), (5, "mothership") })
            {
                var fish = Play.Fish(level);
                Frame();
                LevelControlScript.instance.playerismax = true;
                Chase(fish, GameObject.Find(tag));
                // GetField returns null for a tag with no matching public field, and GetValue then
                // throws NullReferenceException.
                Assert.False((bool)typeof(LevelControlScript).GetField(tag).GetValue(LevelControlScript.instance));
                Assert.True(LevelControlScript.instance.officebuilding1);
            }
        }

        [Fact]
        public void A_spawner_places_up_to_its_max_tagged_and_sized_inside_the_background()
        {
            var fish = Play.Fish(1);
            fish.transform.position = new Vector3(0, -17, 0);
            Frame();
            // Two frames are enough for spawner1 to place its first minnow, inside x ±21 and y
            // ±14.
            Frame();
            var first = First<enemy_movement_1>().transform.position;
            Assert.InRange(first.x, -21, 21);
            Assert.InRange(first.y, -14, 14);
            // After six seconds the count stays at 5, equal to enemy_count. Scale is checked
            // through Math.Abs because facing flips the sign of scale x.
            Scenes.Run(6);
            var minnows = UnityEngine.Object.FindObjectsOfType<enemy_movement_1>();
            Assert.Equal(5, minnows.Length);
            Assert.Equal(5, LevelControlScript.instance.spawner1.GetComponent<enemy_spawn>().enemy_count);
            Assert.All(minnows, m => Assert.Equal("minnow_enemy", m.tag));
            Assert.All(minnows, m => Assert.InRange(Math.Abs(m.transform.localScale.x), 0.5f, 0.8f));
        }

        // Moves a wall onto the first mover of a kind: it must turn back and face its new way.
        static void Turns<T>(Func<GameObject, float, bool> facing, bool vertical = false) where T : Component
        {
            var mover = First<T>();
            // Binds the chosen mover so each caller's predicate gets it with the signed step.
            Func<float, bool> faces = way => facing(mover, way);
            var wall = GameObject.Find("wall").transform;
            // One frame's displacement along x, or y when vertical; its sign is the direction of
            // travel.
            Func<float> step = () =>
            {
                var from = mover.transform.position;
                Frame();
                return vertical ? mover.transform.position.y - from.y : mover.transform.position.x - from.x;
            };
            float before = step();
            Assert.True(faces(before));
            // The wall sits on the mover for one frame only, then goes to x -25 so it cannot
            // trigger again; the mover must reverse and face the new way.
            wall.position = mover.transform.position;
            Frame();
            wall.position = new Vector3(-25, 0, 0);
            float after = step();
            Assert.Equal(-Math.Sign(before), Math.Sign(after));
            Assert.True(faces(after));
        }

        // The fish waits in a corner no patrol reaches while the spawners up to its size fill the sea.
        static void Spawned(int level, int size, float seconds)
        {
            var fish = Play.Fish(level);
            fish.transform.position = new Vector3(-23.5f, -17, 0);
            // Size is set before running so every spawner up to that size is switched on.
            fish.GetComponent<player_eat_enemy>().size = size;
            Scenes.Run(seconds);
        }

        [Fact]
        public void Movers_patrol_and_turn_at_walls_each_flipping_its_own_way()
        {
            // Level 2 at size 5 for two seconds spawns every mover kind tried below. They show
            // facing differently: scale sign with or against motion, flipX true when moving right,
            // or, for the vertical mover, only the reversal is checked.
            Spawned(2, 5, 2);
            Turns<enemy_movement_1>((m, dx) => Math.Sign(m.transform.localScale.x) == Math.Sign(dx));
            Turns<enemy_movement1b>((m, dx) => Math.Sign(m.transform.localScale.x) == -Math.Sign(dx));
            Turns<enemy_movement_3>((m, dy) => true, vertical: true);
            Turns<normaljetmove>((m, dx) => Math.Sign(m.transform.localScale.x) == Math.Sign(dx));
            Turns<normalbirdmove>((m, dx) => m.GetComponent<SpriteRenderer>().flipX == dx > 0);
            Turns<officebirdmove>((m, dx) => Math.Sign(m.transform.localScale.x) == -Math.Sign(dx));
        }

        [Fact]
        public void The_shark_goes_from_spot_to_spot_and_waits_at_each()
        {
            // Size 7 on level 1 for one second brings out the shark.
            Spawned(1, 7, 1);
            var shark = First<Enemy_movement_2>().transform;
            var spots = shark.GetComponent<Enemy_movement_2>().moveSpots;
            // The spot within 0.01 units of the shark, or null while it is between spots.
            Func<Transform> at = () => spots.FirstOrDefault(s => (s.position - shark.position).magnitude < 0.01f);
            // Waits up to 1800 frames for the shark to arrive at any spot.
            for (int i = 0; i < 60 * 30 && at() == null; i++) Frame();
            var first = at();
            Assert.NotNull(first);
            Scenes.Run(0.5f);
            // Still at the same spot half a second later, which is the wait.
            Assert.Same(first, at());
            // Single requires exactly two spots and throws otherwise; the loop runs until the
            // shark reaches the other one.
            for (int i = 0; i < 60 * 30 && at() != spots.Single(s => s != first); i++)
            {
                float x = shark.position.x;
                Frame();
                // Whenever the shark moves in x, its scale x sign must match the direction.
                if (shark.position.x != x) Assert.Equal(Math.Sign(shark.position.x - x), Math.Sign(shark.localScale.x));
            }
            Assert.NotSame(first, at());
        }

        [Fact]
        public void The_camera_keeps_its_offset_and_widens_past_each_score()
        {
            var fish = Play.Fish(1);
            var eat = fish.GetComponent<player_eat_enemy>();
            var camera = Camera.main;
            var follow = camera.GetComponent<camera_follow>();
            Frame();
            // The offset is taken after one frame. Moving right must keep it to three decimals,
            // and the starting size is 20.
            var offset = camera.transform.position - fish.transform.position;
            Program.Steer(fish, new Vector3(10, 0, 0));
            Scenes.Run(0.5f);
            Assert.Equal(offset.x, camera.transform.position.x - fish.transform.position.x, 3);
            Assert.Equal(20, camera.orthographicSize);

            // A meal at size 3 widens to targetcamerasize1 and one at size 6 to targetcamerasize2;
            // the runs give each resize time to finish.
            eat.size = 3;
            Chase(fish, First<enemy_movement_1>());
            Scenes.Run(2);
            Assert.Equal(follow.targetcamerasize1, camera.orthographicSize);
            eat.size = 6;
            Chase(fish, First<enemy_movement_1>());
            Scenes.Run(3);
            Assert.Equal(follow.targetcamerasize2, camera.orthographicSize);
        }

        [Fact]
        public void The_end_menu_restarts_exits_or_plays_the_end_animation_into_the_next_level()
        {
            var fish = Play.Fish(1);
            Frame();
            // Touching the jet ends the game in one frame. Resume reloads level1 (the old fish is
            // destroyed) and restores timeScale 1, while ExitGame leaves for level_scene.
            fish.transform.position = GameObject.Find("jet").transform.position;
            Frame();
            Assert.Equal(0, Time.timeScale);
            UnityEngine.Object.FindObjectOfType<gameover_menu>().Resume();
            Frame();
            Assert.True(fish == null);
            Assert.Equal("level1", Play.Scene());
            Assert.Equal(1, Time.timeScale);

            UnityEngine.Object.FindObjectOfType<gameover_menu>().ExitGame();
            Frame();
            Assert.Equal("level_scene", Play.Scene());

            Play.Fish(1);
            Frame();
            var control = LevelControlScript.instance;
            control.officebuilding1 = control.officebuilding2 = control.officebuilding3 = false;
            control.playerismax = true;
            Scenes.Run(1.1f);
            var menu = UnityEngine.Object.FindObjectOfType<gameover_menu>();
            // Nextlvl switches to the animation screen and fires the "end" trigger; the scene is
            // still level1 at 1.9 seconds and is level2 by 2.1 seconds.
            menu.Nextlvl();
            Assert.True(menu.animationscreen.activeSelf);
            Assert.False(menu.mainscreen.activeSelf);
            Assert.Contains("end", menu.startlevel_anim.triggers);
            Scenes.Run(1.9f);
            Assert.Equal("level1", Play.Scene());
            Scenes.Run(0.2f);
            Assert.Equal("level2", Play.Scene());
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void After_level_4_only_a_paid_game_goes_on_and_after_5_it_returns_to_level_select()
        {
            // Triples are (level, paid, expected scene): level 4 unpaid and level 5 return to
            // level_scene, and level 4 paid moves on to level5; Nextlvl is called without
            // finishing the level.
            foreach (var (level, paid, scene) in new[] { (4, 0, "level_scene"), (4, 1, "level5"), (5, 0, "level_scene") })
            {
                Play.Fish(level);
                Frame();
                if (paid == 1) PlayerPrefs.SetInt("paid", 1);
                UnityEngine.Object.FindObjectOfType<gameover_menu>().Nextlvl();
                Scenes.Run(2.1f);
                Assert.Equal(scene, Play.Scene());
            }
        }

        [Fact]
        public void Pause_stops_the_fish_until_resumed_and_exit_leaves_the_level()
        {
            var fish = Play.Fish(1);
            var pause = UnityEngine.Object.FindObjectOfType<open_pause_menu>();
            Frame();
            Program.Steer(fish, new Vector3(0, -10, 0));
            // The fish is steered down, yet y stays 0 through half a second of pause. After Resume
            // it drops below -3.
            pause.Pause();
            Scenes.Run(0.5f);
            Assert.Equal(0, fish.transform.position.y);
            Assert.True(pause.pauseMenuUI.activeSelf);
            pause.Resume();
            Scenes.Run(0.5f);
            Assert.True(fish.transform.position.y < -3);
            Assert.False(pause.pauseMenuUI.activeSelf);
            pause.Pause();
            // Exiting from a paused state still lands on level_scene with timeScale back at 1.
            pause.ExitGame();
            Frame();
            Assert.Equal("level_scene", Play.Scene());
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void The_boss_fires_at_the_player_every_second_and_bullets_go_off_camera()
        {
            var fish = Play.Fish(5);
            Frame();
            var bullet = First<EnemyBullet>();
            var boss = GameObject.Find("mothership").transform.position;
            Frame();
            // The expected y is the boss's y less 25/60; if Scenes.FrameTime is 1/60 second, that
            // is one frame at 25 units per second.
            Assert.Equal(0, bullet.transform.position.x, 3);
            Assert.Equal(boss.y - 25f / 60, bullet.transform.position.y, 3);
            Scenes.Run(1);
            // One second later a second bullet has been fired, and 0.3 seconds more takes the
            // first off camera and destroys it.
            Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<EnemyBullet>().Length);
            Scenes.Run(0.3f);
            Assert.True(bullet == null);

            // With the player inactive no new bullets come, and those in flight are all gone
            // within three seconds.
            fish.SetActive(false);
            Scenes.Run(3);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<EnemyBullet>());
        }

        [Fact]
        public void The_banner_shows_at_the_bottom_until_removed_or_sixty_seconds_pass()
        {
            Scenes.Start("level_scene");
            var ads = UnityEngine.Object.FindObjectOfType<admobmanager>();
            ads.RequestBanner();
            var first = ads.bannerView;
            Assert.True(first.loaded);
            Assert.Equal(GoogleMobileAds.Api.AdPosition.Bottom, first.position);
            // The second request comes at 30 seconds, yet the first banner is destroyed between
            // 59.5 and 60.5 seconds, sixty seconds after its own request. The second is gone by
            // 90.5 seconds, sixty seconds after its request.
            Scenes.Run(30);
            ads.RequestBanner();
            Scenes.Run(29.5f);
            Assert.False(first.destroyed);
            Scenes.Run(1);
            Assert.True(first.destroyed);
            Assert.False(ads.bannerView.destroyed);
            Scenes.Run(30);
            Assert.True(ads.bannerView.destroyed);

            ads.RequestBanner();
            // destroythebanner destroys the current banner at once, without the sixty-second wait.
            ads.destroythebanner();
            Assert.True(ads.bannerView.destroyed);
        }
    }
}
