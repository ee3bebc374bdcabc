/*
 * Drives a computer-controlled fighter by calling the down/up methods of the control_character
 * component on the same object, the same methods another script's player character exposes. Each
 * frame Update counts a knockout once when life_point reaches zero, then AI_number picks one ai_
 * method. Every ai_ method rerolls speed, compares this fighter's child 0 x position with the
 * player's child 0 x position, and then walks toward the player or stands and reacts. Timed
 * attacks run as coroutines. They share the attack_finished flag, which keeps a second attack from
 * starting while one is running and, in most variants, stops walking until the attack ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs a control_character on the same GameObject, a child 0 holding a CapsuleCollider2D (its
/// width sets the distance thresholds), and child 1 (child 3 for ai_8) as the object that gets
/// activated and counter-flipped.
/// </summary>
public class The_AI : MonoBehaviour
{
    /// <summary>
    /// Selects the behaviour in Update: 1 to 9 each run an ai_ method, and any other value runs
    /// none. Values 0 and 9 are also left out of the KO count.
    /// </summary>
    public int AI_number;
    /// <summary>
    /// Set every frame to either 0 or defaultspeed by the random roll in each ai_ method.
    /// </summary>
    float speed;
    public float defaultspeed = 5;
    /// <summary>
    /// Shared scratch value: the ai_ methods write 0 or 1 into it every frame for the speed roll,
    /// and the attack coroutines write wait lengths into it.
    /// </summary>
    int r;
    /// <summary>
    /// Holds the roll that picks which attack branch a coroutine takes.
    /// </summary>
    int s;
    int walking;
    /// <summary>
    /// 1 while no timed attack is running. Each attack coroutine sets it to 0 at its start and back
    /// to 1 when its attack input is released, and the ai_ methods test it before starting another
    /// attack.
    /// </summary>
    int attack_finished;
    int spattack_finished;
    /// <summary>
    /// Latch that makes the KO increment in Update happen once per fighter, because Update keeps
    /// running after death.
    /// </summary>
    int added;
    /// <summary>
    /// Game controller object. Its control_ipman_game component supplies player_character,
    /// current_KO_count and finalbossdead.
    /// </summary>
    public GameObject thecontrol;
    // Start is called before the first frame update
    void Start()
    {
        // Both flags start at 1 so the first in-range frame is allowed to start an attack.
        attack_finished = 1;
        spattack_finished = 1;
        added = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //if dead
        if ( 
        this.GetComponent<control_character>().life_point <= 0  
        && added == 0 
        && AI_number != 0 
        && AI_number != 9 )
        //except tutorial and challenge
        {
            // With the added latch set next, a defeated fighter adds exactly 1 to the shared KO
            // counter, however many frames it stays at zero life.
            thecontrol.GetComponent<control_ipman_game>().current_KO_count++;
            added = 1;
        }

        // Runs every frame after the KO check, including after death, so a defeated fighter's ai_
        // method keeps executing.
        switch (AI_number)
        {
            case 1: //var1
                ai_1();
                break;
            case 2: //var2
                ai_2();
                break;
            case 3: //var3
                ai_3();
                break;
            case 4: //var4
                ai_4();
                break;
            case 5: //yoriki (law)
                ai_5();
                break;
            case 6: //godzila
                ai_6();
                break;
            case 7: //alien
                ai_7();
                break;
            case 8: //boss
                ai_8();
                break;
            case 9: //kana
                // Uses the ai_5 behaviour unchanged. The only other difference for 9 is its
                // exclusion from the KO count above.
                ai_5();//the same as yoriki
                break;
        } 
        
    }
    public void ai_1(){ //for var1
        // Re-activated every frame, so anything else that deactivates child 1 is undone on the
        // next Update while this variant runs.
        this.transform.GetChild(1).gameObject.SetActive(true);
        // Random.Range with int arguments excludes the maximum, so r is 0 or 1 and speed is zero
        // on about half the frames, giving roughly half of defaultspeed as average movement.
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }

        // Dead zone around the player: with a collider width of 1, this fighter walks right only
        // when it is more than 0.8 units left of the player, so it settles within ±0.8 units of
        // the player's x.
        if(this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking  = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x < 0){
                // Flips the fighter to face right (positive x scale) when it has to walk right.
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                // Flips child 1 in the opposite sense as well, so its net world x scale (parent
                // times child) stays unchanged while the body turns.
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(1,0,0).normalized;
            // Frame-rate independent step: speed times deltaTime. For example, speed 5 at 0.02 s
            // per frame moves 0.1 units, and nothing on frames where the roll set speed to 0.
            this.transform.Translate(vec*speed*Time.deltaTime);
        } else if (this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(-1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        }
        else {
            walking = 0;
            // Reached only inside the dead zone. The walk input is released and this variant takes
            // no other action there.
            GetComponent<control_character>().walk_stick_up();
        }
    }
    public void ai_2(){ //for var2
        this.transform.GetChild(1).gameObject.SetActive(true);
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }

        if(this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking  = 1;
            // Holds the attack1 input for as long as it is approaching, and releases it only once
            // the fighter is inside the dead zone.
            GetComponent<control_character>().attack1_icon_up();
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x < 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        } else if (this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking = 1;
            GetComponent<control_character>().attack1_icon_up();
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(-1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        }
        else {
            walking = 0;
            GetComponent<control_character>().walk_stick_up();
            // Releases the attack1 input pressed during the approach, so the attack is active only
            // while moving.
            GetComponent<control_character>().attack1_icon_down();
        }
    }
    public void ai_3(){ //for var3(mantis version)
        this.transform.GetChild(1).gameObject.SetActive(true);
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }
        if(this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking  = 1;
            // Same approach as ai_2 but holds the attack2 input instead of attack1.
            GetComponent<control_character>().attack2_icon_up();
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x < 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        } else if (this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking = 1;
            GetComponent<control_character>().attack2_icon_up();
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(-1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        }
        else {
            walking = 0;
            GetComponent<control_character>().walk_stick_up();
            // Releases the attack2 input held while approaching.
            GetComponent<control_character>().attack2_icon_down();
        }
    }
    public void ai_4(){ //for var4
        this.transform.GetChild(1).gameObject.SetActive(true);
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }

        if(this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking  = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x < 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        } else if (this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(-1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        }
        else {
            walking = 0;
            GetComponent<control_character>().walk_stick_up();
            // The coroutine sets attack_finished to 0 before its first yield, so later frames in
            // range skip this until the attack input is released.
            if(attack_finished == 1 ){
                StartCoroutine(random_karate_attack());
            }
        }
    }
    public void ai_5(){ //for yoriki
        this.transform.GetChild(1).gameObject.SetActive(true);
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }
        // Walking happens only while no attack is running. During an attack, even a distant
        // fighter falls through to the else branch and stands.
        if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking  = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x < 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        }
        else if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(-1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        }
        else {
            // Reached when in range or while an attack is running. The walk input is released in
            // both cases.
            walking = 0;
            GetComponent<control_character>().walk_stick_up();
            // Reacts to the player's current attack_type: 1 and 2 each get the matching block, and
            // any other value drops the block and lets this fighter attack.
            if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 1 ){
                // Blocks only when idle and not already holding block 1, so the down call is not
                // repeated every frame of the player's attack.
                if(attack_finished == 1 && GetComponent<control_character>().block_type != 1 ){
                    GetComponent<control_character>().block1_icon_down();
                }
            }
            else if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 2 ){
                if(attack_finished == 1 && GetComponent<control_character>().block_type != 2 ){
                    GetComponent<control_character>().block2_icon_down();
                }
            }
            else {
                // Once the player is no longer attacking with type 1 or 2, whichever block is held
                // is released before a new attack can start.
                if(GetComponent<control_character>().block_type == 1 ){
                    GetComponent<control_character>().block1_icon_up();
                }
                else if(GetComponent<control_character>().block_type == 2 ){
                    GetComponent<control_character>().block2_icon_up();
                }
                if(attack_finished == 1){
                    // Only starts when no attack is running, so blocking and attacking never
                    // overlap from this branch.
                    StartCoroutine(random_law_attack());
                }
            }
        }
    }
    public void ai_6(){ //for godzila
        this.transform.GetChild(1).gameObject.SetActive(true);
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }
        // Same approach gate as ai_5, but distance also decides between walking and the far
        // attack.
        if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking  = 1;
            if(this.transform.localScale.x < 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(1,0,0).normalized;
            // With a collider width of 1, a player more than 2 units away triggers the far attack
            // instead of walking. Between 0.8 and 2 units the fighter walks toward the player.
            if(Mathf.Abs(this.transform.GetChild(0).transform.position.x - thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x) > this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*2){
                // The coroutine clears attack_finished before yielding, so the approach branch is
                // skipped until the 5-second special ends and the far attack fires once.
                StartCoroutine(godzila_attack_far_attack());
            }
            else {
                // The walk input is pressed only on this closer path, not before the far attack.
                GetComponent<control_character>().walk_stick_down(); 
                this.transform.Translate(vec*speed*Time.deltaTime);
            }
        }
        else if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*0.8){
            walking = 1;
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(-1,0,0).normalized;
            if(Mathf.Abs(this.transform.GetChild(0).transform.position.x - thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x) > this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*2  ){
                StartCoroutine(godzila_attack_far_attack());
            }
            else {
                GetComponent<control_character>().walk_stick_down();
                this.transform.Translate(vec*speed*Time.deltaTime);   
            }
        }
        else {
            walking = 0;
            GetComponent<control_character>().walk_stick_up();
            // Same blocking and attack choice as ai_5, ending in random_godzila_attack.
            if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 1 ){
                if(attack_finished == 1  && GetComponent<control_character>().block_type != 1){
                    GetComponent<control_character>().block1_icon_down();
                }
            }
            else if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 2 ){
                if(attack_finished == 1 && GetComponent<control_character>().block_type != 2 ){
                    GetComponent<control_character>().block2_icon_down();
                }
            }
            else {
                if(GetComponent<control_character>().block_type == 1 ){
                    GetComponent<control_character>().block1_icon_up();
                }
                else if(GetComponent<control_character>().block_type == 2 ){
                    GetComponent<control_character>().block2_icon_up();
                }
                if(attack_finished == 1 ){
                    StartCoroutine(random_godzila_attack());
                }
            }
        }
    }
    public void ai_7(){ //for alien
        this.transform.GetChild(1).gameObject.SetActive(true);
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }
        // Keeps a wider gap than the other variants: it stops approaching within 2 collider widths
        // (for example 2 units with width 1) instead of 0.8.
        if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*2){
            walking  = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x < 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        } else if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*2){
            walking = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(1).transform.localScale = new Vector3(this.transform.GetChild(1).transform.localScale.x * -1,this.transform.GetChild(1).transform.localScale.y,this.transform.GetChild(1).transform.localScale.z);
            }
            Vector3 vec = new Vector3(-1,0,0).normalized;
            this.transform.Translate(vec*speed*Time.deltaTime);
        }
        else {
            walking = 0;
            GetComponent<control_character>().walk_stick_up();
            // Same blocking and attack choice as ai_5, ending in random_alien_attack.
            if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 1 ){
                if(attack_finished == 1 && GetComponent<control_character>().block_type != 1 ){
                    GetComponent<control_character>().block1_icon_down();
                }
            }
            else if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 2 ){
                if(attack_finished == 1 && GetComponent<control_character>().block_type != 2 ){
                    GetComponent<control_character>().block2_icon_down();
                }
            }
            else {
                if(GetComponent<control_character>().block_type == 1 ){
                    GetComponent<control_character>().block1_icon_up();
                }
                else if(GetComponent<control_character>().block_type == 2 ){
                    GetComponent<control_character>().block2_icon_up();
                }
                if(attack_finished == 1 ){
                    StartCoroutine(random_alien_attack());
                } 
            }
        }
    }
    public void ai_8(){ //for boss1
        // This variant uses child 3 instead of child 1, both for activation and for the
        // counter-flip below.
        this.transform.GetChild(3).gameObject.SetActive(true);
        // Checked every frame, so finalbossdead is written repeatedly once life_point is at or
        // below 0.
        if(this.GetComponent<control_character>().life_point <= 0){
            thecontrol.GetComponent<control_ipman_game>().finalbossdead = 1;
        }
        r = Random.Range(0,2);
        
        if(r == 0){
            speed = 0;
        }
        else if (r == 1){
            speed = defaultspeed;
        }
        // Threshold is 7 collider widths. No Translate call follows, so this method itself only
        // sets facing and presses the walk input and does not move the transform.
        if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x < thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x - this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*7){
            walking  = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x < 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(3).transform.localScale = new Vector3(this.transform.GetChild(3).transform.localScale.x * -1,this.transform.GetChild(3).transform.localScale.y,this.transform.GetChild(3).transform.localScale.z);
            }
        } else if(attack_finished == 1 && this.transform.GetChild(0).transform.position.x > thecontrol.GetComponent<control_ipman_game>().player_character.transform.GetChild(0).gameObject.transform.position.x + this.transform.GetChild(0).GetComponent<CapsuleCollider2D>().bounds.size.x*7){
            walking = 1;
            GetComponent<control_character>().walk_stick_down();
            if(this.transform.localScale.x > 0){
                this.transform.localScale = new Vector3(this.transform.localScale.x * -1,this.transform.localScale.y,this.transform.localScale.z);
                this.transform.GetChild(3).transform.localScale = new Vector3(this.transform.GetChild(3).transform.localScale.x * -1,this.transform.GetChild(3).transform.localScale.y,this.transform.GetChild(3).transform.localScale.z);
            }
        }
        else {
            walking = 0;
            GetComponent<control_character>().walk_stick_up();
            // Same blocking and attack choice as ai_5, ending in random_boss_attack.
            if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 1 ){
                if(attack_finished == 1 && GetComponent<control_character>().block_type != 1 ){
                    GetComponent<control_character>().block1_icon_down();
                }
            }
            else if(thecontrol.GetComponent<control_ipman_game>().player_character.GetComponent<control_character>().attack_type == 2 ){
                if(attack_finished == 1 && GetComponent<control_character>().block_type != 2 ){
                    GetComponent<control_character>().block2_icon_down();
                }
            }
            else {
                if(GetComponent<control_character>().block_type == 1 ){
                    GetComponent<control_character>().block1_icon_up();
                }
                else if(GetComponent<control_character>().block_type == 2 ){
                    GetComponent<control_character>().block2_icon_up();
                }
                if(attack_finished == 1 ){
                    StartCoroutine(random_boss_attack());
                }
            }
        }
    }
    IEnumerator random_karate_attack(){
        // StartCoroutine runs the body synchronously up to the first yield, so this 0 is already
        // set when Update checks attack_finished on the next frame.
        attack_finished = 0;
        // Int range with an exclusive maximum: s is 1 or 2, so each attack branch is chosen with
        // about even odds.
        s = Random.Range(1,3);
        if(s==1){ //attack2
            // The range holds a single integer, so r is always 3 and attack1 is held for 3
            // seconds.
            r = Random.Range(3,4);
            this.GetComponent<control_character>().attack1_icon_down();
            // WaitForSeconds reads r when it is created. After this yield, r has been overwritten
            // by the per-frame speed roll, so the later WaitForSeconds(r) sees 0 or 1.
            yield return new WaitForSeconds(r);
            this.GetComponent<control_character>().attack1_icon_up();
            // Set before the trailing wait, so the next attack may start while this coroutine is
            // still in that wait.
            attack_finished = 1;
            yield return new WaitForSeconds(r);
        }
        else if(s==2){ //attack3
            // Always 4, so attack2 is held for 4 seconds.
            r = Random.Range(4,5);
            this.GetComponent<control_character>().attack2_icon_down();
            yield return new WaitForSeconds(r);
            this.GetComponent<control_character>().attack2_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(r);
        }
    }
    IEnumerator random_law_attack(){
        attack_finished = 0;
        // s is 1 through 10, and the three branches cover 5, 3 and 2 of those values, giving the
        // 50/30/20 split.
        s = Random.Range(1,11);
        if(s==1 || s== 4 || s== 5 || s== 6 || s== 7){ //opening hit 50%
            // Always 2 seconds of attack1.
            r = Random.Range(2,3);
            this.GetComponent<control_character>().attack1_icon_down();
            yield return new WaitForSeconds(r);
            this.GetComponent<control_character>().attack1_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(3);
        }
        else if(s==2 || s==8 || s==9){ //combo,30%
            // 1 or 2 seconds of attack2.
            r = Random.Range(1,3);
            this.GetComponent<control_character>().attack2_icon_down();
            yield return new WaitForSeconds(r);
            this.GetComponent<control_character>().attack2_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(r);
        }
        else if (s == 3 || s == 11 || s == 10){ //SUPER,20%
            this.GetComponent<control_character>().attacksp_icon_down();
            // The special is held for 7 seconds. attack_finished stays 0 for that whole time, so
            // ai_5 neither walks nor starts another attack meanwhile.
            yield return new WaitForSeconds(7);
            this.GetComponent<control_character>().attacksp_icon_up();
            attack_finished = 1;
        }
    }
    IEnumerator random_godzila_attack(){
        spattack_finished = 0;
        attack_finished =0;
        // s is 1 through 10. Values 1, 4, 5, 6 and 7 pick attack1 and 2, 3, 8, 9 and 10 pick
        // attack2, an even split. The special is used only by the far attack.
        s = Random.Range(1,11);
        if(s==1 || s== 4 || s== 5 || s== 6 || s== 7){ //opening hit 50%
            r = Random.Range(2,3);
            this.GetComponent<control_character>().attack1_icon_down();
            yield return new WaitForSeconds(r);
            this.GetComponent<control_character>().attack1_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(3);
        }
        else if(s==2 || s==8 || s==9 || s==3 || s == 11 || s == 10){ //combo or super,50%
            r = Random.Range(1,3);
            this.GetComponent<control_character>().attack2_icon_down();
            yield return new WaitForSeconds(r);
            this.GetComponent<control_character>().attack2_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(r);
        }
    }
    /// <summary>
    /// Fixed 5-second special with no roll. It is started from ai_6's approach branch when the
    /// player is far away.
    /// </summary>
    IEnumerator godzila_attack_far_attack(){
        attack_finished  = 0;
        this.GetComponent<control_character>().attacksp_icon_down();
        yield return new WaitForSeconds(5);
        this.GetComponent<control_character>().attacksp_icon_up();
        attack_finished = 1;   
    }
    IEnumerator random_alien_attack(){
        attack_finished = 0;
        s = Random.Range(1,11);
        // Over s values 1 to 10, attack1 gets 4 values (2 s), attack2 gets 5 (3 s) and the special
        // gets 1 (6 s).
        if(s==1|| s== 4 || s== 10 || s== 9 ){ //quick, 40%
            this.GetComponent<control_character>().attack1_icon_down();
            yield return new WaitForSeconds(2);
            this.GetComponent<control_character>().attack1_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(1);
        }
        else if(s==2 || s==8  || s == 5 || s == 6 || s== 7){ //slow , 50%
            this.GetComponent<control_character>().attack2_icon_down();
            yield return new WaitForSeconds(3);
            this.GetComponent<control_character>().attack2_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(1);
        }
        else if (s == 3 || s == 11){ //super, 10%
            this.GetComponent<control_character>().attacksp_icon_down();
            yield return new WaitForSeconds(6);
            this.GetComponent<control_character>().attacksp_icon_up();
            attack_finished = 1;
        }
    }
    /// <summary>
    /// Over s values 1 to 10, attack1 gets 5, attack2 gets 4 and the special gets 1. The normal
    /// attacks hold only 1 second each.
    /// </summary>
    IEnumerator random_boss_attack(){
        attack_finished = 0;
        s = Random.Range(1,11);
        if(s==1 || s== 4 || s== 5 || s== 6 || s== 7){ //opening hit 50%
            this.GetComponent<control_character>().attack1_icon_down();
            yield return new WaitForSeconds(1);
            this.GetComponent<control_character>().attack1_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(1);
        }
        else if(s==2 || s==8 || s==10 || s==9){ //combo,40%
            this.GetComponent<control_character>().attack2_icon_down();
            yield return new WaitForSeconds(1);
            this.GetComponent<control_character>().attack2_icon_up();
            attack_finished = 1;
            yield return new WaitForSeconds(1);
        }
        else if (s == 3 || s == 11){ //SUPER,10%
            this.GetComponent<control_character>().attacksp_icon_down();
            // The boss special holds for 9 seconds, the longest lockout of attack_finished in this
            // class.
            yield return new WaitForSeconds(9);
            this.GetComponent<control_character>().attacksp_icon_up();
            attack_finished = 1;
        }
    }
}
