// Plays one short round of each game from its first screen, as a player would, and prints what
// the screens show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // A fixed seed makes every run draw the same random numbers, so the printed rounds
            // come out the same each time.
            UnityEngine.Random.InitState(7);
            FightRound();
            FishRound();
        }

        // The attack animation: the weapon reaches the target's body for a frame, then returns.
        public static void Swing(GameObject weapon, GameObject body)
        {
            // The collider is on only for the frame the weapon overlaps the body, so a resting
            // weapon touches nothing.
            var edge = weapon.GetComponent<Collider2D>();
            edge.enabled = true;
            weapon.transform.position = body.transform.position;
            Host.Frame(Scenes.FrameTime);
            // Zero local position puts the weapon back on its fighter's root, where Scenes builds
            // it.
            weapon.transform.localPosition = Vector3.zero;
            edge.enabled = false;
            Host.Frame(Scenes.FrameTime);
        }

        // The thumb on the joystick, pointing from the fish at a spot.
        public static void Steer(GameObject fish, Vector3 spot)
        {
            // The stick gets a unit direction; with the fish already on the spot it stays centred,
            // as a zero vector normalizes to zero.
            Vector2 way = (spot - fish.transform.position).normalized;
            var stick = fish.GetComponent<fishmove>().joystick;
            stick.Horizontal = way.x;
            stick.Vertical = way.y;
        }

        static void FightRound()
        {
            Scenes.Start("fight_scene");
            Scenes.Run(0.1f);
            var game = UnityEngine.Object.FindObjectOfType<control_ipman_game>();
            Console.WriteLine("Fight game: start screen shown: " + game.start_c.activeSelf);
            game.gotolevelselect_c();
            game.gotolevel1();
            game.gotoplaycanvas_character1();
            Scenes.Run(0.1f);
            Console.WriteLine("Level " + game.level_selected + " chosen, character: " + game.playername.text);

            var player = game.player_character;
            // Child 0 of a level canvas is its first opponent, because Scenes adds the life bar
            // after the opponents.
            var opponent = game.c1.transform.GetChild(0).gameObject;
            var life = opponent.GetComponent<control_character>();
            Scenes.Run(3);
            Console.WriteLine("The opponent walks up to x " + opponent.transform.position.x.ToString("F1") + ", the player stands at " + player.transform.position.x.ToString("F1"));
            while (life.life_point > 0)
            {
                player.GetComponent<control_character>().attack1_icon_down();
                // Child 1 of a fighter is its fist, and child 0 of the opponent is its body.
                Swing(player.transform.GetChild(1).gameObject, opponent.transform.GetChild(0).gameObject);
                player.GetComponent<control_character>().attack1_icon_up();
                Console.WriteLine("Punch! Opponent life " + life.life_point + ", sound played: " + soundmanager.instance.efxSource.isPlaying);
            }
            Console.WriteLine("KO count " + game.KOtext.text);
            Scenes.Run(0.1f);
            Console.WriteLine("Pass screen shown: " + game.pass_c.activeSelf + ", time scale " + Time.timeScale + ", LevelPassed " + PlayerPrefs.GetInt("LevelPassed"));
            game.gamenext();
            Console.WriteLine("Next: level " + game.level_selected + " canvas on: " + game.c2.activeSelf);
        }

        static void FishRound()
        {
            Scenes.Start("start_scene");
            Scenes.Run(0.1f);
            Console.WriteLine();
            Console.WriteLine("Fish game: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            UnityEngine.Object.FindObjectOfType<LevelLoader>().LoadLevel(2);
            Scenes.Run(0.1f);
            Console.WriteLine("Level chosen: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            var fish = GameObject.Find("player");
            var eat = fish.GetComponent<player_eat_enemy>();
            var control = LevelControlScript.instance;
            var spawners = new[] { control.spawner1, control.spawner2, control.spawner3, control.spawner4 };
            var shown = new bool[4];
            int size = 0, buildings = 3;
            // At most 120 seconds at 60 frames each; the round ends early once the next-level menu
            // shows.
            for (int frame = 0; frame < 60 * 120 && !control.nextlvlmenu.activeSelf; frame++)
            {
                var targets = UnityEngine.Object.FindObjectsOfType<officebuildingscript>().Select(t => t.gameObject);
                // Only fish in the water count as food: below y 15, which leaves out the bird and
                // jet placed at y 17, and smaller than the player.
                var meals = UnityEngine.Object.FindObjectsOfType<Collider2D>().Select(c => c.gameObject)
                    .Where(g => g.tag.Contains("_enemy") && g.transform.position.y < 15 && Mathf.Abs(g.transform.localScale.x) < fish.transform.localScale.x);
                // At max size the player heads for the office buildings instead; with nothing to
                // chase, the stick keeps its last direction.
                var next = (control.playerismax ? targets : meals).OrderBy(g => (g.transform.position - fish.transform.position).magnitude).FirstOrDefault();
                if (next != null) Steer(fish, next.transform.position);
                Host.Frame(Scenes.FrameTime);
                // Prints only when the size changes, not every frame.
                if (eat.size != size)
                {
                    size = eat.size;
                    Console.WriteLine("Ate a fish: size " + size + ", score " + eat.scorebox.text + ", scale " + fish.transform.localScale.x.ToString("F1") + (control.playerismax ? ", max size reached" : ""));
                }
                for (int i = 0; i < 4; i++)
                    if (spawners[i].activeSelf && !shown[i])
                    {
                        shown[i] = true;
                        Console.WriteLine("Spawner " + (i + 1) + " turned on");
                    }
                // Starts from 3, the number of office buildings in level 1.
                int left = new[] { control.officebuilding1, control.officebuilding2, control.officebuilding3 }.Count(b => b);
                if (left != buildings) Console.WriteLine("Ate an office building, " + (buildings = left) + " left");
            }
            Console.WriteLine("Next-level menu shown: " + control.nextlvlmenu.activeSelf + ", time scale " + Time.timeScale + ", LevelPassed " + PlayerPrefs.GetInt("LevelPassed"));
        }
    }
}
