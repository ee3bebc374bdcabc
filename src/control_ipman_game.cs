/*
 * Runs the single-scene game flow by switching canvases on and off: the start screen, level
 * select, character select, the level canvases c1 to c26, and the pause, game-over and
 * level-passed overlays. A level button stores level_selected and opens character select. A
 * character button stores character_selected and calls activate_level_canvas, which clears the
 * counters and shows that level's canvas. Every frame, Update polls the level's win rule and the
 * player's life; either outcome freezes time, hides the controls and advances one shared ad
 * counter. Restart, next and exit then rebuild or tear down the level canvases and set time back
 * to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class control_ipman_game : MonoBehaviour
{
    //game start
    public GameObject start_c;
    //level select
    public GameObject level_c;
    //select character
    public GameObject character_c;
    //control control_game
    public GameObject control_c;
    /// <summary>
    /// Always switched together with control_c: shown when play starts, resumes, restarts or moves
    /// to the next level, and hidden on pause, game over, win and exit.
    /// </summary>
    public GameObject joystick_c;
    //pause 
    public GameObject pause_c;
    //game over
    public GameObject gameover_c;
    //win
    public GameObject pass_c;


    //level canvas
    public GameObject c1;
    public GameObject c2;
    public GameObject c3;
    public GameObject c4;
    public GameObject c5;
    public GameObject c6;
    public GameObject c7;
    public GameObject c8;
    public GameObject c9;
    public GameObject c10;
    public GameObject c11;
    public GameObject c12;
    public GameObject c13;
    public GameObject c14;
    public GameObject c15;
    public GameObject c16;
    public GameObject c17;
    public GameObject c18;
    public GameObject c19;
    public GameObject c20;
    public GameObject c21;
    public GameObject c22;
    public GameObject c23;
    public GameObject c24;
    public GameObject c25;
    public GameObject c26;

    //buttons
    public Button b2;
    public Button b3;
    public Button b4;
    public Button b5;
    public Button b6;
    public Button b7;
    public Button b8;
    public Button b9;
    public Button b10;
    public Button b11;
    public Button b12;
    public Button b13;
    public Button b14;
    public Button b15;
    public Button b16;
    public Button b17;
    public Button b18;
    public Button b19;
    public Button b20;
    public Button b21;
    public Button b22;
    public Button b23;
    public Button b24;
    public Button b25;
    public Button b26;

    //lock image
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;
    public GameObject l11;
    public GameObject l12;
    public GameObject l13;
    public GameObject l14;
    public GameObject l15;
    public GameObject l16;
    public GameObject l17;
    public GameObject l18;
    public GameObject l19;
    public GameObject l20;
    public GameObject l21;
    public GameObject l22;
    public GameObject l23;
    public GameObject l24;
    public GameObject l25;
    public GameObject l26;


    //characterlock
    public GameObject characterlock2;
    public GameObject characterlock3;
    public GameObject characterlock4;
    public GameObject characterlock5;
    public GameObject characterlock6;
    public GameObject characterlock7;
    public Button characterbutton2;
    public Button characterbutton3;
    public Button characterbutton4;
    public Button characterbutton5;
    public Button characterbutton6;
    public Button characterbutton7;
   public Button attack1_button;
   public Button attack2_button;
   public Button attacksp_button;
   public Button block1_button;
   public Button block2_button;
   
    /// <summary>
    /// Current level, 1 to 26. The gotolevel methods set it and gamenext raises it by one. It
    /// selects both the canvas to show and the win rule used in show_lvlpass_when_win.
    /// </summary>
    public int level_selected;
    /// <summary>
    /// Chosen character, 1 to 7. It defaults to 1 in Start and is set by the
    /// gotoplaycanvas_character methods. In this class it only picks the name label text.
    /// </summary>
    public int character_selected;
    public GameObject player_character;

    //check kill enemy counts 
    public int current_KO_count;
    /// <summary>
    /// Mirrors current_KO_count every frame. That count is reset to 0 whenever a level starts, is
    /// won or is lost.
    /// </summary>
    public Text KOtext;

    //display playname
    public Text playername;

    //display message
    public Text textmessage;

    //level 25 final boss dead
    public int finalbossdead;
    /// <summary>
    /// Latch for the game-over screen: 0 while a run is live, 1 once the screen has been shown.
    /// Picking a character or finishing reboot sets it back to 0.
    /// </summary>
    public int ifgameover;

    //level 26 enemy spawner
    public GameObject lvl26_spawner1;


    /// <summary>
    /// Every ad call in this class goes through this reference.
    /// </summary>
    public admanager_2 ad;

    /// <summary>
    /// Counts level endings, wins and losses alike, between shown interstitials. The cycle is
    /// traced in show_when_gameover.
    /// </summary>
    public int show_ads_counter;
    
    /// <summary>
    /// The four public wrappers below forward straight to the ad manager and do not touch
    /// show_ads_counter.
    /// </summary>
    public void RequestBanner()
    {
        ad.RequestBanner();
    }
    public void DestroyBanner()
    {
         ad.DestroyBanner();
    }
    
    public void RequestInterticial()
    {
        ad.RequestInterstitial();
    }

    public void ShowInterticial()
    {
        ad.ShowInterstitial();
    }

    /// <summary>
    /// Preloads an interstitial, starts the ad cycle at 0 and defaults the character to 1 before
    /// any button is pressed. Turning multi-touch off means input reports only a single touch.
    /// </summary>
    void Start()
    {
        ad.RequestInterstitial();
        show_ads_counter = 0;

     UnityEngine.Input.multiTouchEnabled = false;

     character_selected = 1;
    }

    /// <summary>
    /// Update keeps running while Time.timeScale is 0, so both checks are polled on every frame,
    /// including while an overlay is up. The win check runs before the game-over check.
    /// </summary>
    void Update()
    {
        KOtext.text = "" + current_KO_count;
        show_lvlpass_when_win();
        show_when_gameover();
    }
    public void show_when_gameover()
    {
        // Without the ifgameover latch, this branch would rerun every frame while life stays at or
        // below 0, because Update still runs at timeScale 0. It would then re-show the overlay and
        // advance the ad counter each time.
        if (player_character.GetComponent<control_character>().life_point <=0 && ifgameover == 0)
        {
            ifgameover = 1;
            Time.timeScale = 0;
            current_KO_count = 0;
            finalbossdead = 0;
            gameover_c.SetActive(true);
            control_c.SetActive(false);
            joystick_c.SetActive(false);
            // Ad cycle, shared with win. Counter values 0, 1 and 2 preload an interstitial and
            // count up; 3 only counts up; at 4 the ad is shown and the counter returns to 0. Five
            // endings in a row therefore give three preloads, one idle step and one shown ad.
            if (show_ads_counter < 3)
            {
            ad.RequestInterstitial();
            show_ads_counter++;
            }
            else if (show_ads_counter < 4)
            {
            show_ads_counter++;    
            }
            else
            {
            ad.ShowInterstitial();
            show_ads_counter = 0;
            }
        }
    }
    /// <summary>
    /// Win rule for each level. Levels 1 to 24 need the KO count to equal a target, level 25 waits
    /// for finalbossdead, and level 26 only shows a message. win resets the count to 0, so the
    /// equality no longer holds on the next frame and the same win is not raised twice. A
    /// level_selected of 0, as before any level is picked, matches no case.
    /// </summary>
    public void show_lvlpass_when_win()
    {
        switch (level_selected)
        {


            case 1:
                if (current_KO_count == 1)
                {
                    win();                   
                }
                break;
            case 2:
                if (current_KO_count == 1)
                {
                    win();                  
                }
                break;
            case 3:
                if (current_KO_count == 1)
                {
                    win();                 
                }
                break;
            case 4:
                if (current_KO_count == 1)
                {
                    win();                  
                }
                break;
            case 5:
                // Targets: levels 5, 11, 12 and 22 need 10 KOs; 9, 14, 19, 23 and 24 need 3; 13
                // and 18 need 20; every other level from 1 to 24 needs 1.
                if (current_KO_count == 10)
                {
                    win();                  
                }
                break;
            case 6:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 7:
                if (current_KO_count == 1)
                {
                    win();                  
                }
                break;
            case 8:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 9:
                if (current_KO_count == 3)
                {
                    win();
                }
                break;
            case 10:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 11:
                if (current_KO_count == 10)
                {
                    win();
                }
                break;
            case 12:
                if (current_KO_count == 10)
                {
                    win();
                }
                break;
            case 13:
                if (current_KO_count == 20)
                {
                    win();
                }
                break;
            case 14:
                if (current_KO_count == 3)
                {
                    win();
                }
                break;
            case 15:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 16:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 17:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 18:
                if (current_KO_count == 20)
                {
                    win();
                }
                break;
            case 19:
                if (current_KO_count == 3)
                {
                    win();
                }
                break;
            case 20:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 21:
                if (current_KO_count == 1)
                {
                    win();
                }
                break;
            case 22:
                if (current_KO_count == 10)
                {
                    win();
                }
                break;
            case 23:
                if (current_KO_count == 3)
                {
                    win();
                }
                break;
            case 24:
                if (current_KO_count == 3)
                {
                    win();
                }
                break;
            case 25:
                // Level 25 ends on the flag instead of a KO count. The flag is cleared to 0 on
                // level start, win and game over.
                if (finalbossdead == 1)
                {
                 win();
                }
                break;
            case 26:
                // Compares the spawner's running spawn count with its cap, so the fixed message
                // appears once max_instance enemies have been created, however many are defeated.
                // No win is raised and the level keeps running.
                if(lvl26_spawner1.GetComponent<enemy_spawn>().enemy_count == lvl26_spawner1.GetComponent<enemy_spawn>().max_instance)
                {
                textmessage.text = "你居然能看到這個信息!保護地球靠你了!"; 
                }
                break;
        }
    }

    //goto levelselect canvas
    public void gotolevelselect_c()
    {
        start_c.SetActive(false);
        level_c.SetActive(true);
    }

    //game pause function
    public void gamepause()
    {
        // A timeScale of 0 freezes time-scaled movement, animation and physics. gameresume
        // reverses each of these four steps.
        Time.timeScale = 0;
        pause_c.SetActive(true);
        control_c.SetActive(false);
        joystick_c.SetActive(false);
    }

    //game resume function
    public void gameresume()
    {
        Time.timeScale = 1;
        pause_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
    }

    //game restart function
    public void gamerestart()
    {
        // Time must be back at 1 before reboot starts. Its WaitForSeconds counts scaled time and
        // would never finish at 0.
        Time.timeScale = 1;
        gameover_c.SetActive(false);
        pause_c.SetActive(false);
        pass_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        StartCoroutine(reboot());
    }

    //goto next level function
    public void gamenext()
    {
        // The old canvas is hidden while level_selected still holds its number.
        // activate_level_canvas then clears the counters for the new level. A value raised to 27
        // matches no canvas case.
        Time.timeScale = 1;
        pass_c.SetActive(false);
        deactivate_level_canvas(level_selected);
        level_selected += 1;    
        activate_level_canvas(level_selected);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
    }

    //game exit function
    public void gameexit()
    {
        // Returns to level select from any state. Time runs again, every overlay and control
        // canvas is hidden, and all 26 level canvases are switched off whichever one was active.
        // ifgameover is left as it is; picking a character clears it.
        Time.timeScale = 1;
        level_c.SetActive(true);
        pause_c.SetActive(false);
        control_c.SetActive(false);
        joystick_c.SetActive(false);
        gameover_c.SetActive(false);
        pass_c.SetActive(false);
        character_c.SetActive(false);
        c1.SetActive(false);
        c2.SetActive(false);
        c3.SetActive(false);
        c4.SetActive(false);
        c5.SetActive(false);
        c6.SetActive(false);
        c7.SetActive(false);
        c8.SetActive(false);
        c9.SetActive(false);
        c10.SetActive(false);
        c11.SetActive(false);
        c12.SetActive(false);
        c13.SetActive(false);
        c14.SetActive(false);
        c15.SetActive(false);
        c16.SetActive(false);
        c17.SetActive(false);
        c18.SetActive(false);
        c19.SetActive(false);
        c20.SetActive(false);
        c21.SetActive(false);
        c22.SetActive(false);
        c23.SetActive(false);
        c24.SetActive(false);
        c25.SetActive(false);
        c26.SetActive(false);
         
    }

    //character selected function
    public void gotoplaycanvas_character1()
    {
        // The seven character methods differ only in the number they store. The canvas comes from
        // level_selected, set earlier by a gotolevel method. ifgameover is cleared last, so the
        // game-over check is armed for the new run.
        character_selected = 1;
        character_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    } 


    public void gotoplaycanvas_character2()
    {
        character_selected = 2;
        character_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    }
    public void gotoplaycanvas_character3()
    {
        character_selected = 3;
        character_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    }
    public void gotoplaycanvas_character4()
    {
        character_selected = 4;
        character_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    }

    public void gotoplaycanvas_character5()
    {
        character_selected = 5;
        character_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    }

    public void gotoplaycanvas_character6()
    {
        character_selected = 6;
        character_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    }

    public void gotoplaycanvas_character7()
    {
        character_selected = 7;
        character_c.SetActive(false);
        control_c.SetActive(true);
        joystick_c.SetActive(true);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    }

    //goto level 1
    public void gotolevel1()
    {
        // Each gotolevel method only stores the level number and switches to character select. No
        // level canvas is shown until a character is chosen.
        level_selected = 1;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 2
    public void gotolevel2()
    {
        level_selected = 2;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 3
    public void gotolevel3()
    {
        level_selected = 3;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 4
    public void gotolevel4()
    {
        level_selected = 4;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 5
    public void gotolevel5()
    {
        level_selected = 5;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 6
    public void gotolevel6()
    {
        level_selected = 6;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 7
    public void gotolevel7()
    {
        level_selected = 7;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 8
    public void gotolevel8()
    {
        level_selected = 8;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 9
    public void gotolevel9()
    {
        level_selected = 9;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 10
    public void gotolevel10()
    {
        level_selected = 10;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 11
    public void gotolevel11()
    {
        level_selected = 11;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 12
    public void gotolevel12()
    {
        level_selected = 12;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 13
    public void gotolevel13()
    {
        level_selected = 13;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 14
    public void gotolevel14()
    {
        level_selected = 14;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 15
    public void gotolevel15()
    {
        level_selected = 15;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 16
    public void gotolevel16()
    {
        level_selected = 16;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 17
    public void gotolevel17()
    {
        level_selected = 17;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 18
    public void gotolevel18()
    {
        level_selected = 18;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 19
    public void gotolevel19()
    {
        level_selected = 19;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 20
    public void gotolevel20()
    {
        level_selected = 20;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 21
    public void gotolevel21()
    {
        level_selected = 21;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 22
    public void gotolevel22()
    {
        level_selected = 22;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 23
    public void gotolevel23()
    {
        level_selected = 23;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 24
    public void gotolevel24()
    {
        level_selected = 24;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

 //goto level 25
    public void gotolevel25()
    {
        level_selected = 25;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }


 //goto level 26
    public void gotolevel26()
    {
        level_selected = 26;
        level_c.SetActive(false);
        character_c.SetActive(true);
    }

    //activate level canvas guide function
    public void activate_level_canvas(int number)
    {
        //reset level counts
        current_KO_count = 0;
        finalbossdead = 0;
        // Characters 1 to 7 each map to a fixed display string. Any other value leaves the label's
        // previous text unchanged.
        switch(character_selected)
        {
            case 1 :
            playername.text ="葉師父";
            break;

            case 2 :
            playername.text ="大師兄";
            break;

            case 3 :
            playername.text ="魔鬼筋肉人";
            break;

            case 4 :
            playername.text ="羅師父";
            break;

            case 5 :
            playername.text ="噴火的大恐龍";
            break;

            case 6 :
            playername.text ="最强宇宙帝王";
            break;

            case 7 :
            playername.text ="法神";
            break;
        
        }

        // Shows c1 to c26 for numbers 1 to 26, and nothing for other numbers. It never hides
        // another level canvas, so gamenext and reboot deactivate the old one first, and gameexit
        // hides them all.
        switch(number)
        {
            case 1:
            c1.SetActive(true);
            break;

            case 2:
            c2.SetActive(true);
            break;
            
            case 3:
            c3.SetActive(true);
            break;

            case 4:
            c4.SetActive(true);
            break;

            case 5:
            c5.SetActive(true);
            break;

            case 6:
            c6.SetActive(true);
            break;

            case 7:
            c7.SetActive(true);
            break;

            case 8:
            c8.SetActive(true);
            break;

            case 9:
            c9.SetActive(true);
            break;

            case 10:
            c10.SetActive(true);
            break;

            case 11:
            c11.SetActive(true);
            break;

            case 12:
            c12.SetActive(true);
            break;

            case 13:
            c13.SetActive(true);
            break;

            case 14:
            c14.SetActive(true);
            break;

            case 15:
            c15.SetActive(true);
            break;

            case 16:
            c16.SetActive(true);
            break;

            case 17:
            c17.SetActive(true);
            break;

            case 18:
            c18.SetActive(true);
            break;

            case 19:
            c19.SetActive(true);
            break;

            case 20:
            c20.SetActive(true);
            break;

            case 21:
            c21.SetActive(true);
            break;

            case 22:
            c22.SetActive(true);
            break;

            case 23:
            c23.SetActive(true);
            break;

            case 24:
            c24.SetActive(true);
            break;

             case 25:
             c25.SetActive(true);
            break;

         
            case 26:
            c26.SetActive(true);
            break;
        }
    }

//deactivate level canvas guide function
    public void deactivate_level_canvas(int number)
    {
        // Mirrors the canvas switch in activate_level_canvas: hides c1 to c26 for numbers 1 to 26
        // and ignores other values. Unlike activation, it leaves the counters as they are.
        switch(number)
        {
            case 1:
            c1.SetActive(false);
            break;

            case 2:
            c2.SetActive(false);
            break;
            
            case 3:
            c3.SetActive(false);
            break;

            case 4:
            c4.SetActive(false);
            break;

            case 5:
            c5.SetActive(false);
            break;

            case 6:
            c6.SetActive(false);
            break;
            
            case 7:
            c7.SetActive(false);
            break;

            case 8:
            c8.SetActive(false);
            break;

            case 9:
            c9.SetActive(false);
            break;

            case 10:
            c10.SetActive(false);
            break;
            
            case 11:
            c11.SetActive(false);
            break;

            case 12:
            c12.SetActive(false);
            break;

            case 13:
            c13.SetActive(false);
            break;

            case 14:
            c14.SetActive(false);
            break;

            case 15:
            c15.SetActive(false);
            break;

            case 16:
            c16.SetActive(false);
            break;
            
            case 17:
            c17.SetActive(false);
            break;

            case 18:
            c18.SetActive(false);
            break;

            case 19:
            c19.SetActive(false);
            break;

            case 20:
            c20.SetActive(false);
            break;
            
            case 21:
            c21.SetActive(false);
            break;

            case 22:
            c22.SetActive(false);
            break;

            case 23:
            c23.SetActive(false);
            break;

            case 24:
            c24.SetActive(false);
            break;

             case 25:
             c25.SetActive(false);
            break;

         
            case 26:
            c26.SetActive(false);
            break;
        }
    }

    /// <summary>
    /// Clearing current_KO_count and finalbossdead here is what stops show_lvlpass_when_win from
    /// calling win again on the next frame. That frame still runs even though time is frozen.
    /// </summary>
    public void win()
    {
        Time.timeScale = 0;
        current_KO_count = 0;
        finalbossdead = 0;
        pass_c.SetActive(true);
        control_c.SetActive(false);
        joystick_c.SetActive(false);

            // LevelPassed holds the highest level passed and only ever moves up.
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first win stores its level.
            // Example: with 5 stored, winning level 3 keeps 5 and winning level 6 stores 6. Level
            // 26 is never written.
            if(PlayerPrefs.GetInt("LevelPassed") < level_selected && level_selected != 26)
            {
            PlayerPrefs.SetInt("LevelPassed",level_selected);
            }

            // Same cycle as in show_when_gameover. Wins and losses advance the one shared counter.
            if(show_ads_counter < 3)
            {
                ad.RequestInterstitial();
                show_ads_counter++;
            }
            else if(show_ads_counter < 4)
            {
                show_ads_counter++;
            }
            else
            {
                ad.ShowInterstitial();
                show_ads_counter = 0;
            }
    }

    /// <summary>
    /// Hides the current level canvas and shows it again 0.01 seconds later, so the objects under
    /// it are disabled and re-enabled and their OnDisable and OnEnable run again.
    /// activate_level_canvas also clears the counters. ifgameover is cleared only after the canvas
    /// is back, so the game-over check stays off during the gap.
    /// </summary>
    IEnumerator reboot()
    {
        deactivate_level_canvas(level_selected);
        yield return new WaitForSeconds(0.01f);
        activate_level_canvas(level_selected);
        ifgameover = 0;
    }
}
