/*
 * Static helpers that seed UnityEngine.Random with 1 before starting a scene so spawns repeat
 * between runs, and that reach the fight game's controller through method and field names built
 * from numbers by reflection. The assembly attribute turns off xunit parallelization, so tests
 * sharing Unity's single active scene and PlayerPrefs run one after another.
 */
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Starts the example's scenes and taps through the fight game's menus.
    static class Play
    {
        // The start screen's tap into level select.
        public static control_ipman_game LevelSelect()
        {
            UnityEngine.Random.InitState(1);
            Scenes.Start("fight_scene");
            Host.Frame(Scenes.FrameTime);
            var game = Object.FindObjectOfType<control_ipman_game>();
            game.gotolevelselect_c();
            return game;
        }

        // Taps level N, then character N.
        public static void Pick(this control_ipman_game game, int level, int character)
        {
            // GetMethod returns null for a number with no matching public method, so Invoke then
            // throws NullReferenceException.
            typeof(control_ipman_game).GetMethod("gotolevel" + level).Invoke(game, null);
            typeof(control_ipman_game).GetMethod("gotoplaycanvas_character" + character).Invoke(game, null);
            Host.Frame(Scenes.FrameTime);
        }

        public static control_ipman_game Fight(int level, int character = 1)
        {
            var game = LevelSelect();
            game.Pick(level, character);
            return game;
        }

        public static GameObject Canvas(this control_ipman_game game, int level)
        {
            // Reads the public field named c plus the level; a missing field throws
            // NullReferenceException.
            return (GameObject)typeof(control_ipman_game).GetField("c" + level).GetValue(game);
        }

        public static GameObject Opponent(this control_ipman_game game, int level, int index = 0)
        {
            // An opponent is the canvas's child at index, so index must be below its child count.
            return game.Canvas(level).transform.GetChild(index).gameObject;
        }

        public static control_character State(this GameObject character)
        {
            return character.GetComponent<control_character>();
        }

        // Child 0 is the body, 1 the fist (a circle), 2 the sword (a box).
        public static GameObject Part(this GameObject character, int index)
        {
            return character.transform.GetChild(index).gameObject;
        }

        public static GameObject Fish(int level)
        {
            // The same seed before each load makes spawn positions repeat.
            UnityEngine.Random.InitState(1);
            Scenes.Start("level" + level);
            // Find returns null when no active object is named player.
            return GameObject.Find("player");
        }

        public static string Scene()
        {
            return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        }
    }
}
