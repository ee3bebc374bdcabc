/*
 * Drives the fight game through its menus, fights and end screens with xUnit. Each test builds a
 * scene through Play, advances time with Scenes.Run or with single Host.Frame calls of
 * Scenes.FrameTime, and then checks canvases, life points, animator triggers and saved
 * preferences. Program.Swing makes a hit between a weapon part and a body part, so damage,
 * blocking and end screens can be reached directly. Many tests set state by hand, such as
 * life_point or current_KO_count, and then run one frame so that the game's per-frame checks
 * react. PlayerPrefs and Time.timeScale are static, so what one step sets is still there for the
 * next step of the same test.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class FightTests
    {
        [Fact]
        public void Menus_lead_from_the_start_screen_to_the_chosen_level_and_character()
        {
            var game = Play.LevelSelect();
            Assert.False(game.start_c.activeSelf);
            // Choosing level 3 swaps the level canvas for the character canvas. Picking character
            // 1 then shows the controls, the joystick and level 3's canvas c3 together, and it
            // sets the player name text.
            game.gotolevel3();
            Assert.False(game.level_c.activeSelf);
            Assert.True(game.character_c.activeSelf);
            game.gotoplaycanvas_character1();
            Assert.False(game.character_c.activeSelf);
            Assert.True(game.control_c.activeSelf && game.joystick_c.activeSelf && game.c3.activeSelf);
            Assert.Equal("葉師父", game.playername.text);
        }

        [Fact]
        public void Pause_stops_time_and_hides_the_controls_until_resumed()
        {
            var game = Play.Fight(1);
            var opponent = game.Opponent(1).transform;
            // While the game is paused, a second of Scenes.Run leaves the opponent's x unchanged,
            // which shows that time is stopped. After gameresume, the same second moves it to a
            // smaller x.
            game.gamepause();
            float x = opponent.position.x;
            Scenes.Run(1);
            Assert.Equal(x, opponent.position.x);
            Assert.True(game.pause_c.activeSelf);
            Assert.False(game.control_c.activeSelf || game.joystick_c.activeSelf);
            game.gameresume();
            Scenes.Run(1);
            Assert.True(opponent.position.x < x);
            Assert.False(game.pause_c.activeSelf);
            Assert.True(game.control_c.activeSelf && game.joystick_c.activeSelf);
        }

        [Fact]
        public void Restart_hides_the_end_screen_turns_the_level_off_and_on_and_rearms_game_over()
        {
            var game = Play.Fight(1);
            var opponent = game.Opponent(1);
            var bar = GameObject.Find("lifebar").transform;
            // The swing lowers the opponent's life, so the life bar is below full before the
            // restart. The later check of 1 shows that the bar was reset.
            Program.Swing(game.player_character.Part(1), opponent.Part(0));
            game.player_character.State().life_point = 0;
            Host.Frame(Scenes.FrameTime);
            Assert.True(game.gameover_c.activeSelf);

            game.gamerestart();
            Assert.False(game.gameover_c.activeSelf || game.pause_c.activeSelf || game.pass_c.activeSelf);
            // gamerestart turns c1 off at once, and c1 is back on within 0.1 s of run time.
            Assert.False(game.c1.activeSelf);
            Assert.Equal(1, Time.timeScale);
            Scenes.Run(0.1f);
            Assert.True(game.c1.activeSelf);
            // The bar's OnEnable ran again and takes the life left as full.
            Assert.Equal(1f, bar.localScale.x);
            // The player's life is still 0, so the re-armed check opens game over again.
            Assert.True(game.gameover_c.activeSelf);
        }

        [Fact]
        public void Knocking_out_the_opponent_wins_and_the_pass_screen_leads_on_or_out()
        {
            var game = Play.Fight(1);
            var opponent = game.Opponent(1);
            // Two fist swings knock out the level-1 opponent. Level 1's KO target is 1, so the
            // pass screen is already open without a frame being run.
            Program.Swing(game.player_character.Part(1), opponent.Part(0));
            Program.Swing(game.player_character.Part(1), opponent.Part(0));
            Assert.True(game.pass_c.activeSelf);
            Assert.False(game.control_c.activeSelf);
            Assert.Equal(0, Time.timeScale);
            // LevelPassed becomes the number of the level won, 1 here.
            Assert.Equal(1, PlayerPrefs.GetInt("LevelPassed"));

            // gamenext moves on to level 2: c1 goes off, c2 and the controls come on, and time
            // runs again.
            game.gamenext();
            Assert.Equal(2, game.level_selected);
            Assert.False(game.c1.activeSelf);
            Assert.True(game.c2.activeSelf && game.control_c.activeSelf);
            Assert.Equal(1, Time.timeScale);

            game.gameexit();
            Assert.True(game.level_c.activeSelf);
            // After gameexit, no level canvas from 1 to 26 is left active.
            Assert.DoesNotContain(Enumerable.Range(1, 26), level => game.Canvas(level).activeSelf);
        }

        [Fact]
        public void Each_level_wins_at_its_own_KO_target()
        {
            // Each pair is a level and its KO target. Setting the count one short and running a
            // frame must leave the pass screen closed, and reaching the target must open it on the
            // next frame. Level 5, for example, wins at 10 KOs, not at 9.
            foreach (var (level, target) in new[] { (1, 1), (9, 3), (5, 10), (13, 20) })
            {
                var game = Play.Fight(level);
                game.current_KO_count = target - 1;
                Host.Frame(Scenes.FrameTime);
                Assert.False(game.pass_c.activeSelf);
                game.current_KO_count = target;
                Host.Frame(Scenes.FrameTime);
                Assert.True(game.pass_c.activeSelf);
            }
        }

        [Fact]
        public void LevelPassed_only_rises_and_never_for_level_26()
        {
            var game = Play.Fight(3);
            // With 5 stored, winning level 3 keeps 5, so the value only rises.
            PlayerPrefs.SetInt("LevelPassed", 5);
            game.current_KO_count = 1;
            Host.Frame(Scenes.FrameTime);
            Assert.True(game.pass_c.activeSelf);
            Assert.Equal(5, PlayerPrefs.GetInt("LevelPassed"));
            game.gameexit();
            // Level 26 is reached through the menus and then won directly with win(). The stored 5
            // is left alone.
            game.gotolevel26();
            game.gotoplaycanvas_character1();
            game.win();
            Assert.Equal(5, PlayerPrefs.GetInt("LevelPassed"));
        }

        [Fact]
        public void The_player_at_no_life_opens_game_over_once_and_stops_time()
        {
            var game = Play.Fight(1);
            var opponent = game.Opponent(1);
            // The result of -10 shows a 20-point hit from the opponent's Part(2) taken from life
            // 10. Life below zero is kept as it is, not clamped.
            game.player_character.State().life_point = 10;
            Program.Swing(opponent.Part(2), game.player_character.Part(0));
            Scenes.Run(0.5f);
            Assert.Equal(-10, game.player_character.State().life_point);
            Assert.True(game.gameover_c.activeSelf);
            Assert.False(game.control_c.activeSelf || game.joystick_c.activeSelf);
            Assert.Equal(0, Time.timeScale);
            // show_ads_counter counts end screens, and this first one makes it 1.
            Assert.Equal(1, game.show_ads_counter);
        }

        [Fact]
        public void Ads_request_on_three_end_screens_skip_the_fourth_and_show_on_the_fifth()
        {
            var game = Play.Fight(1);
            var ad = game.ad;
            Assert.True(ad.interstitial.IsLoaded());
            // The loop runs across five win screens. Screens 1 to 3 replace ad.interstitial with a
            // new request. Screen 4 neither requests nor shows. Screen 5 shows the interstitial
            // loaded before it, and after that the counter is back at 0.
            for (int screen = 1; screen <= 5; screen++)
            {
                var before = ad.interstitial;
                game.win();
                Assert.Equal(screen <= 3, before != ad.interstitial);
                Assert.Equal(screen == 5, before.shown);
            }
            Assert.Equal(0, game.show_ads_counter);

            // The banner is checked on its own: requesting it loads it, and DestroyBanner marks it
            // destroyed.
            game.RequestBanner();
            Assert.True(ad.bannerView.loaded);
            game.DestroyBanner();
            Assert.True(ad.bannerView.destroyed);
        }

        [Fact]
        public void Controls_block_charge_the_special_and_walk()
        {
            var game = Play.Fight(1);
            var player = game.player_character.State();
            var triggers = game.player_character.GetComponent<Animator>().triggers;
            var tap = new PointerEventData();
            var block1 = GameObject.Find("block1").GetComponent<block1button>();
            var block2 = GameObject.Find("block2").GetComponent<block2button>();
            // Each block button sets block_type while it is held, 1 or 2, and releasing it goes
            // back to 0.
            block1.OnPointerDown(tap);
            Assert.Equal(1, player.block_type);
            block1.OnPointerUp(tap);
            block2.OnPointerDown(tap);
            Assert.Equal(2, player.block_type);
            block2.OnPointerUp(tap);
            Assert.Equal(0, player.block_type);

            var special = GameObject.Find("attacksp").GetComponent<attacksp_icon>();
            var fill = special.GetComponent<Image>();
            // Holding the special for 0.5 s fills the image about half way, so a full charge takes
            // about 1 s. Releasing early empties the fill, and the next second shows that no
            // attack starts.
            special.OnPointerDown(tap);
            Scenes.Run(0.5f);
            Assert.InRange(fill.fillAmount, 0.4f, 0.6f);
            special.OnPointerUp(tap);
            Assert.Equal(0, fill.fillAmount);
            Scenes.Run(1);
            Assert.Equal(0, player.attack_type);
            // Held past the full charge, for 1.1 s, the special sets attack_type 3, and releasing
            // it resets attack_type to 0.
            special.OnPointerDown(tap);
            Scenes.Run(1.1f);
            Assert.Equal(3, player.attack_type);
            special.OnPointerUp(tap);
            Assert.Equal(0, player.attack_type);

            var walk = GameObject.Find("walk").GetComponent<block_icon>();
            // Holding walk for 0.1 s sets walking and fires walk_trigger. One frame after release,
            // walking is back to 0.
            walk.OnPointerDown(tap);
            Scenes.Run(0.1f);
            Assert.Equal(1, player.walking);
            Assert.Contains("walk_trigger", triggers);
            walk.OnPointerUp(tap);
            Host.Frame(Scenes.FrameTime);
            Assert.Equal(0, player.walking);
            // Walk triggers are left out of the comparison. Every other trigger must appear once
            // per press or release, in exactly this order.
            Assert.Equal(new[] { "block1_trigger", "block1end_trigger", "block2_trigger", "block2end_trigger", "attacksp_trigger", "attackspend_trigger" },
                triggers.Where(t => !t.StartsWith("walk")));
        }

        [Fact]
        public void A_weapon_hurts_another_body_with_sound_and_a_passing_hit_effect_but_never_its_own()
        {
            var game = Play.Fight(9);
            var player = game.player_character;
            var opponent = game.Opponent(9);
            // At level 9, one Part(1) swing leaves the opponent at 15. This matches the 0.5 the
            // life bar test reads, so the opponent started with 30.
            Program.Swing(player.Part(1), opponent.Part(0));
            Assert.Equal(15, opponent.State().life_point);
            Assert.True(soundmanager.instance.efxSource.isPlaying);
            Assert.Same(opponent.Part(0).GetComponent<character_body>().fisheatenemy_sound, soundmanager.instance.efxSource.clip);
            // The hit spawns an attackwave clone, which is gone within 0.5 s.
            var effect = GameObject.Find("attackwave(Clone)");
            Assert.True(effect != null);
            Scenes.Run(0.5f);
            Assert.True(effect == null);

            // Swinging the player's own Part(2) into its own body leaves its life at 100.
            Program.Swing(player.Part(2), player.Part(0));
            Assert.Equal(100, player.State().life_point);
        }

        [Fact]
        public void A_character_at_no_life_blinks_and_is_destroyed_about_a_second_later()
        {
            var game = Play.Fight(9);
            var opponent = game.Opponent(9);
            opponent.State().life_point = 20;
            // The sword's 20 points take life 20 to 0. The sprite is fully transparent 0.1 s
            // later, the opponent still exists at 1.0 s, and it is gone by 1.3 s.
            Program.Swing(game.player_character.Part(2), opponent.Part(0));
            Scenes.Run(0.1f);
            Assert.Equal(0, opponent.GetComponent<SpriteRenderer>().color.a);
            Scenes.Run(0.9f);
            Assert.True(opponent != null);
            Scenes.Run(0.3f);
            Assert.True(opponent == null);
        }

        [Fact]
        public void Block_1_stops_circles_and_block_2_stops_boxes()
        {
            var game = Play.Fight(1);
            var fist = game.player_character.Part(1);
            var sword = game.player_character.Part(2);
            var opponent = game.Opponent(1);
            var life = opponent.State();
            life.life_point = 100;
            // Block 1 stops the fist, Part(1), but the sword still takes 20. Block 2 stops the
            // sword, but the fist takes 15.
            life.block1_icon_down();
            Program.Swing(fist, opponent.Part(0));
            Assert.Equal(100, life.life_point);
            Program.Swing(sword, opponent.Part(0));
            Assert.Equal(80, life.life_point);
            life.block2_icon_down();
            Program.Swing(sword, opponent.Part(0));
            Assert.Equal(80, life.life_point);
            Program.Swing(fist, opponent.Part(0));
            Assert.Equal(65, life.life_point);
        }

        [Fact]
        public void Weapons_fire_once_per_change_of_the_attack_type()
        {
            var game = Play.Fight(1);
            var player = game.player_character.State();
            // Special, then release, then attack 2 changes attack_type three times. Each weapon's
            // triggers appear once per change, even though 0.2 s of frames runs after each change.
            player.attacksp_icon_down();
            Scenes.Run(0.2f);
            player.attacksp_icon_up();
            Scenes.Run(0.2f);
            player.attack2_icon_down();
            Scenes.Run(0.2f);
            Assert.Equal(new[] { "fireon", "fireoff" }, game.player_character.Part(1).GetComponent<Animator>().triggers);
            Assert.Equal(new[] { "fireon" }, game.player_character.Part(2).GetComponent<Animator>().triggers);
        }

        [Fact]
        public void Opponents_walk_up_to_the_player_and_turn_to_follow()
        {
            var game = Play.Fight(1);
            var opponent = game.Opponent(1).transform;
            // After 4 s, the level-1 opponent has stopped between x 92.5 and 93 with a negative x
            // scale. Moving the player to x 110 flips it to a positive scale, and within 2 s it
            // walks past 94.
            Scenes.Run(4);
            Assert.InRange(opponent.position.x, 92.5f, 93f);
            Assert.True(opponent.localScale.x < 0);
            game.player_character.transform.position = new Vector3(110, 76, 0);
            Scenes.Run(2);
            Assert.True(opponent.localScale.x > 0);
            Assert.True(opponent.position.x > 94);
        }

        [Fact]
        public void Opponents_attack_and_block_by_kind()
        {
            // ai_6 attacks from afar; ai_2 holds its first attack once in range.
            Assert.Equal(3, Play.Fight(6).Opponent(6).State().attack_type);
            // Level 2 needs 5 s of walking before its opponent is in range and holds attack type
            // 1.
            var game = Play.Fight(2);
            Scenes.Run(5);
            Assert.Equal(1, game.Opponent(2).State().attack_type);

            // ai_5 answers the player's attack with the matching block, then attacks.
            game = Play.Fight(19);
            var player = game.player_character.State();
            var opponent = game.Opponent(19).State();
            player.attack1_icon_down();
            Scenes.Run(5);
            Assert.Equal(1, opponent.block_type);
            // The switch from attack 1 to attack 2 changes the opponent's block within one frame,
            // and the release clears it within one more.
            player.attack2_icon_down();
            Host.Frame(Scenes.FrameTime);
            Assert.Equal(2, opponent.block_type);
            player.attack2_icon_up();
            Host.Frame(Scenes.FrameTime);
            Assert.Equal(0, opponent.block_type);
            Assert.NotEqual(0, opponent.attack_type);
        }

        [Fact]
        public void A_KO_counts_once_and_never_for_opponents_0_and_9()
        {
            var game = Play.Fight(9);
            // Each triple gives an opponent index, an AI kind and the expected running KO count.
            // Opponents are set to life 0 one at a time, so the count stays 0 for kinds 0 and 9
            // and reaches 1 only with the kind-1 opponent. The count stays at 1 through 0.5 s of
            // frames.
            foreach (var (index, kind, count) in new[] { (0, 0, 0), (1, 9, 0), (2, 1, 1) })
            {
                var opponent = game.Opponent(9, index);
                opponent.GetComponent<The_AI>().AI_number = kind;
                opponent.State().life_point = 0;
                Scenes.Run(0.5f);
                Assert.Equal(count, game.current_KO_count);
            }
        }

        [Fact]
        public void The_boss_at_no_life_wins_level_25()
        {
            var game = Play.Fight(25);
            var boss = GameObject.Find("boss");
            // Life 20 and one 20-point sword swing bring the boss to 0, which wins at once and
            // stores 25.
            boss.State().life_point = 20;
            Program.Swing(game.player_character.Part(2), boss.Part(0));
            Assert.True(game.pass_c.activeSelf);
            Assert.Equal(25, PlayerPrefs.GetInt("LevelPassed"));
        }

        [Fact]
        public void The_boss_turns_child_3_with_it()
        {
            var game = Play.Fight(25);
            var boss = GameObject.Find("boss").transform;
            // The sign is compared against x - 102. The player at 115 gives the boss a positive x
            // scale, the player at 85 a negative one, and child 3 must carry the same x scale each
            // time.
            foreach (float x in new[] { 115f, 85f, 115f })
            {
                game.player_character.transform.position = new Vector3(x, 76, 0);
                Host.Frame(Scenes.FrameTime);
                Assert.Equal(Math.Sign(x - 102), Math.Sign(boss.localScale.x));
                Assert.Equal(boss.localScale.x, boss.GetChild(3).localScale.x);
            }
        }

        [Fact]
        public void Boss_attacks_send_waves_of_minions_and_hearts_that_go_in_time_or_with_the_canvas()
        {
            var game = Play.Fight(25);
            var boss = GameObject.Find("boss").State();
            // One frame between pressing and releasing attack 1 is enough. 1.5 s later, exactly
            // three minion clones exist.
            boss.attack1_icon_down();
            Host.Frame(Scenes.FrameTime);
            boss.attack1_icon_up();
            Scenes.Run(1.5f);
            var minions = UnityEngine.Object.FindObjectsOfType<The_AI>().Where(ai => ai.name == "minion(Clone)").ToArray();
            Assert.Equal(3, minions.Length);
            // Each minion is AI kind 4 with life 20, belongs to c25, and stands between y 75.5 and
            // 82.5.
            Assert.All(minions, ai => Assert.Equal((4, 20, game.c25), (ai.AI_number, ai.GetComponent<control_character>().life_point, ai.GetComponent<control_character>().parentcanvas)));
            Assert.All(minions, ai => Assert.InRange(ai.transform.position.y, 75.5f, 82.5f));

            var first = minions[0].GetComponent<SpriteRenderer>();
            // Counting from the attack, the first minion is opaque at 29.8 s, transparent at 30.1
            // s, opaque again at 30.3 s, and destroyed by 31.3 s.
            Scenes.Run(28.3f);
            Assert.Equal(1, first.color.a);
            Scenes.Run(0.3f);
            Assert.Equal(0, first.color.a);
            Scenes.Run(0.2f);
            Assert.Equal(1, first.color.a);
            Scenes.Run(1);
            Assert.True(first == null);

            boss.attack2_icon_down();
            Host.Frame(Scenes.FrameTime);
            boss.attack2_icon_up();
            Scenes.Run(1.5f);
            var hearts = UnityEngine.Object.FindObjectsOfType<control_character>().Where(c => c.name.EndsWith("heart(Clone)")).ToArray();
            Assert.Equal(3, hearts.Length);
            // The three hearts are still alive here. gameexit and one frame then remove them all
            // along with the canvas.
            game.gameexit();
            Host.Frame(Scenes.FrameTime);
            Assert.All(hearts, heart => Assert.True(heart == null));
        }

        [Fact]
        public void Level_26_shows_its_message_once_the_spawner_is_full()
        {
            var game = Play.Fight(26);
            // The message starts empty and is set only once the spawner reaches 5 enemies, within
            // 5 s. It does not win the level.
            Assert.Equal("", game.textmessage.text);
            Scenes.Run(5);
            Assert.Equal(5, game.lvl26_spawner1.GetComponent<enemy_spawn>().enemy_count);
            Assert.Equal("你居然能看到這個信息!保護地球靠你了!", game.textmessage.text);
            Assert.False(game.pass_c.activeSelf);
        }

        [Fact]
        public void The_life_bar_shows_life_over_starting_life()
        {
            var game = Play.Fight(9);
            var opponent = game.Opponent(9);
            var bar = GameObject.Find("lifebar").transform;
            Program.Swing(game.player_character.Part(1), opponent.Part(0));
            // Life 15 of 30 gives a bar scale of 0.5. The sword's 20 then takes life to -5, and
            // the bar reads 0.
            Assert.Equal(0.5f, bar.localScale.x);
            Program.Swing(game.player_character.Part(2), opponent.Part(0));
            Assert.Equal(0f, bar.localScale.x);
        }

        [Fact]
        public void The_camera_follows_the_player_within_limits_and_zooms_by_character_and_level()
        {
            var game = Play.Fight(1);
            var camera = Camera.main;
            // The starting fight uses an orthographic size of 5.
            Assert.Equal(5, camera.orthographicSize);
            game.player_character.transform.position = new Vector3(50, 100, 0);
            Scenes.Run(2);
            // With the player at (50, 100), the camera settles at about (79, 84) rather than on
            // the player. With the player at (100, 78), the camera follows it exactly, to one
            // decimal place.
            Assert.Equal(79f, camera.transform.position.x, 1);
            Assert.Equal(84f, camera.transform.position.y, 1);
            game.player_character.transform.position = new Vector3(100, 78, 0);
            Scenes.Run(2);
            Assert.Equal(100f, camera.transform.position.x, 1);
            Assert.Equal(78f, camera.transform.position.y, 1);

            // paid is set before characters 5 and 6 are picked. Each level and character pair
            // gives its own size: level 15 gives 11 with character 1 but 12 with character 5.
            PlayerPrefs.SetInt("paid", 1);
            foreach (var (level, character, size) in new[] { (15, 1, 11), (2, 6, 6), (15, 5, 12) })
            {
                game.gameexit();
                game.Pick(level, character);
                Assert.Equal(size, camera.orthographicSize);
            }
        }

        [Fact]
        public void Characters_2_to_7_stay_hidden_unpaid()
        {
            var game = Play.LevelSelect();
            game.gotolevel1();
            Scenes.Run(0.5f);
            Assert.True(GameObject.Find("character1") != null);
            // Range(2, 6) covers characters 2 to 7. After 0.5 s without paid, only character 1 can
            // be found active.
            Assert.All(Enumerable.Range(2, 6), i => Assert.True(GameObject.Find("character" + i) == null));
        }

        [Fact]
        public void Characters_2_to_7_show_once_paid()
        {
            var game = Play.LevelSelect();
            game.gotolevel1();
            // Setting paid after the menu is already open still shows characters 2 to 7 after one
            // frame, so the menu reacts to paid while it is open.
            PlayerPrefs.SetInt("paid", 1);
            Host.Frame(Scenes.FrameTime);
            Assert.All(Enumerable.Range(2, 6), i => Assert.True(GameObject.Find("character" + i) != null));
        }
    }
}
