/*
 * Runs one scene of a station game in which each round either shows the normal scene or applies
 * one randomly picked "abnormality", and the player's choice at an exit is scored against that.
 * Start looks up every scene object by name. Update waits for the shared Judge.Change flag, undoes
 * the previous round's abnormality through ResetCondition, and picks a new one through one of the
 * Level_N methods. FixedUpdate plays the animated abnormalities frame by frame, using the level
 * and index those methods stored and a few shared timers. JudgeExit, called from outside, moves
 * the exit counter that Update checks to load the clear scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameDirector : MonoBehaviour
{
    // 異常の種類
    public int abnormality_level;
    /// <summary>
    /// Index of the case picked inside the current Level_N method; read together with
    /// abnormality_level, since the same number means different effects at different levels.
    /// </summary>
    public int abnormality;
    // プレイヤーの座標(ドール判定用)
    GameObject player;
    /// <summary>
    /// Set in Update every frame and read by FixedUpdate for position checks, so physics steps see
    /// the last rendered frame's player position.
    /// </summary>
    Vector3 playerPos;
    //ドールの座標(ドール判定用)
    Vector3 dollPos;
    // 異常の判定
    int variety_min, variety_max;
    /// <summary>
    /// Shared between the doll chase (level 0, case 0) and the flood (level 0, case 1); whichever
    /// runs sets it once the player enters its trigger zone, and each reset branch clears it.
    /// </summary>
    bool active;
    /// <summary>
    /// Counts physics steps of the doll chase; it stops at 200, and the chase movement only runs at
    /// that value.
    /// </summary>
    int timer_doll;
    // 電車停止
    bool train_stop;
    /// <summary>
    /// Distance the train moves left per physics step; several abnormalities change it and
    /// ResetCondition sets it back to 0.1.
    /// </summary>
    float train_speed=0.1f;
    // 電車の衝突
    bool _collision;
    /// <summary>
    /// Frame divider for the level 1, case 0 color fade: the colors change once every three physics
    /// steps.
    /// </summary>
    int timer;
    /// <summary>
    /// Step counter for the flood sequence, capped at 1000.
    /// </summary>
    int timer2;
    /// <summary>
    /// Byte channel value shared by two effects: the red tint fade at level 1, case 0, and the
    /// fade-out of doll3 at level 0, case 0. Both reset paths restore it to 255.
    /// </summary>
    byte color_RGB = 255;
    /// <summary>
    /// Step counter for the train collision sequence, capped at 1000.
    /// </summary>
    int timer3;
    /// <summary>
    /// Downward speed of the falling train, raised by 0.01 each step from step 65 of the collision.
    /// </summary>
    float fall_speed;

    // 新たに追加した異常系
    public Sprite[] exitSprite;
    public Sprite[] BgSprite;
    public Sprite[] train;
    public Sprite[] poster_1;
    public Sprite[] poster_2;
    public Sprite[] poster_3;
    public Sprite[] poster_4;
    public Sprite[] door;
    public Sprite[] doll;
    public Sprite[] water;
    GameObject camera_1;
    GameObject player_mirror;
    GameObject Exit0;
    GameObject Exit1;
    GameObject BGs_2;
    GameObject BG3;
    GameObject BG4;
    GameObject BG5;
    GameObject BG6;
    GameObject BG7;
    GameObject BG8;
    GameObject BG9;
    GameObject BG2_0;
    GameObject poster1;
    GameObject poster2;
    GameObject poster3;
    GameObject poster4;
    GameObject doll1;
    GameObject doll2;
    GameObject doll3;
    GameObject door1;
    GameObject train1;
    GameObject train2;
    GameObject vehicle1;
    GameObject Crack;
    GameObject water1;
    GameObject water2;
    /// <summary>
    /// Holds the eleven flood tiles found in Start under the names "flood5_0 (0)" through "flood5_0
    /// (10)".
    /// </summary>
    GameObject[] water3=new GameObject[11];
    GameObject Glass;
    public float heigh;

    // Start is called before the first frame update
    void Start()
    {
        // Every reference below comes from a name lookup, so renaming an object in the scene
        // leaves its field null and the first access to it throws.
        camera_1 = GameObject.Find("Main Camera");
        player = GameObject.Find("Toko_Attack1_1");
        player_mirror = GameObject.Find("Toko_Attack1_1_mirror");
        Exit0 = GameObject.Find("Exit_0");
        Exit1 = GameObject.Find("Exit_1");
        BGs_2 = GameObject.Find("BGs_2");
        BG3 = GameObject.Find("BG (3)");
        BG4 = GameObject.Find("BG (4)");
        BG5 = GameObject.Find("BG (5)");
        BG6 = GameObject.Find("BG (6)");
        BG7 = GameObject.Find("BG (7)");
        BG8 = GameObject.Find("BG (8)");
        BG9 = GameObject.Find("BG (9)");
        BG2_0 = GameObject.Find("BG2_0");
        poster1 = GameObject.Find("Poster1_0");
        poster2 = GameObject.Find("Poster2_0");
        poster3 = GameObject.Find("add_6");
        poster4 = GameObject.Find("Poster3_0");
        doll1 = GameObject.Find("doll3_0");
        doll2 = GameObject.Find("doll3_2_0");
        doll3 = GameObject.Find("doll3_3_0");
        door1 = GameObject.Find("door2_0");
        train1 = GameObject.Find("train1_0");
        train2 = GameObject.Find("train1_broken_0");
        vehicle1 = GameObject.Find("train1_vehicle_0");
        Crack = GameObject.Find("Crack1_0");
        water1 = GameObject.Find("flood1_0");
        water2 = GameObject.Find("Floods");

        for (int i=0; i<11; i++)
        {
            water3[i] = GameObject.Find("flood5_0 (" + i + ")");

        }

        Glass = GameObject.Find("Glass");
        // player_mirror and Glass are looked up before being hidden because GameObject.Find only
        // returns active objects; doing it the other way round would leave these fields null for
        // later SetActive(true) calls.
        player_mirror.SetActive(false);
        Glass.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // The clear check needs all three conditions: Return pressed this frame, the exit counter
        // at its maximum of 9, and the player standing between x 53 and 58.
        playerPos = player.GetComponent<Transform>().position;

        if (Input.GetKeyDown(KeyCode.Return) && Judge.exitNum == 9 && playerPos.x > 53f && playerPos.x < 58f)
        {
            SceneManager.LoadScene("ClearScene");
        }

        // 条件を変える際の処理
        // ChangeCheckメソッドを呼び出した際に実行
        if (Judge.Change)
        {
            // Clearing the flag first makes the reroll run once per request, not once per frame.
            Judge.Change = false;
            if (Judge.Abnormalities)
            {
                // ResetCondition reads abnormality_level and abnormality as left by the previous
                // round, so it has to run before the code below overwrites them. It runs only when
                // the previous round was abnormal.
                ResetCondition();
            }

            // 異常の種類を選択
            switch (Judge.Difficulty)
            {
                case 0:
                    // Random.Range with integers excludes its upper bound, so difficulty 0 picks
                    // levels 1 to 2, difficulty 1 picks 1 to 4, difficulty 2 picks 1 to 6, and
                    // difficulty 3 always picks 7. An unmatched difficulty keeps the bounds from
                    // the previous roll.
                    variety_min = 1;
                    variety_max = 3;
                    break;
                case 1:
                    variety_min = 1;
                    variety_max = 5;
                    break;
                case 2:
                    variety_min = 1;
                    variety_max = 7;
                    break;
                case 3:
                    variety_min = 7;
                    variety_max = 8;
                    break;
                default:
                    break;
            }
            // 異常,正常の判定
            if (Random.Range(0, 3) == 0 || Judge.exitNum == 9)
            {
                // One roll in three gives a normal round, and once exitNum reaches 9 every round
                // is normal.
                Judge.Abnormalities = false;
            }
            else
            {
                Judge.Abnormalities = true;
                // Level 0, which holds the chase, flood and crash sequences, is never in the
                // difficulty ranges. It is reached only here, in survival mode, with a one-in-four
                // chance, so survival rounds are abnormal at level 0 in 2/3 × 1/4 = 1/6 of all
                // rounds.
                abnormality_level = Random.Range(variety_min, variety_max);
                if (Judge.SurvivalMode == true && (Random.Range(0, 4) == 0))
                {
                    abnormality_level = 0;
                }

                // Each Level_N stores its chosen case in abnormality and makes only the static
                // part of the change; any animation is then driven by FixedUpdate.
                switch (abnormality_level)
                {
                    case 0:
                        Level_0();
                        break;
                    case 1:
                        Level_1();
                        break;
                    case 2:
                        Level_2();
                        break;
                    case 3:
                        Level_3();
                        break;
                    case 4:
                        Level_4();
                        break;
                    case 5:
                        Level_5();
                        break;
                    case 6:
                        Level_6();
                        break;
                    case 7:
                        Level_7();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    // 出口を設定するメソッド
    // WalkAnimation.csで呼び出す
    public void JudgeExit()
    {
        // Scores the choice: when Judge.Back equals whether the round was abnormal, the counter
        // goes up by one, otherwise it drops to 0. Once it reaches 9 it stays there, since both
        // branches require a value below 9.
        if (Judge.Abnormalities == Judge.Back && Judge.exitNum < 9)
        {
            Judge.exitNum += 1;
        }
        else if (Judge.Abnormalities != Judge.Back && Judge.exitNum < 9)
        {
            Judge.exitNum = 0;
        }

        // Both exit signs show the current counter, for example exitSprite[3] after three correct
        // choices in a row.
        Exit0.GetComponent<SpriteRenderer>().sprite = exitSprite[Judge.exitNum];
        Exit1.GetComponent<SpriteRenderer>().sprite = exitSprite[Judge.exitNum];
        if (Judge.exitNum == 9)
        {
            // At 9 the background and two posters switch to the final layout, and Update then
            // allows the clear check.
            BG2_0.GetComponent<SpriteRenderer>().sprite = BgSprite[0];
            BG6.GetComponent<SpriteRenderer>().sprite = BgSprite[1];
            poster1.GetComponent<SpriteRenderer>().enabled = false;
            poster2.GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    /// <summary>
    /// Runs every physics step. Train movement comes first; each abnormality block then checks the
    /// shared Judge state together with abnormality_level and abnormality, so at most one of those
    /// blocks matches in a round.
    /// </summary>
    private void FixedUpdate()
    {
        // 右に向かって画面が移動（電車の移動含む）
        if (Judge.Search == 3 && !Judge.train_move)
        {
            // Once Judge.Search reaches 3, train movement is latched on, and it stays on even if
            // Search changes later.
            Judge.train_move = true;
        }

        // The train slides left by train_speed each step until its x passes -60. A negative
        // train_speed makes the same call move it right.
        if (Judge.train_move && train1.transform.position.x> -60f && !train_stop)
        {
            train1.transform.Translate(-train_speed, 0, 0);
        }

        if (Judge.Abnormalities && Judge.Search >= 2 && abnormality_level == 1 && abnormality == 0)
        {
            // Level 1, case 0 tint: every third step the green and blue channels drop by 1 and
            // stop at 1. Starting from 255, that is 254 drops over about 762 steps, so walls,
            // posters, doll and door turn steadily red.
            timer++;
            if (timer > 2)
            {
                timer = 0;
                if (color_RGB > 1)
                {
                    color_RGB -= 1;
                }
                BG3.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                BG4.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                BG5.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                BG6.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                BG7.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                BG8.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                BG9.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                BG2_0.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                poster1.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                poster2.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                poster3.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                poster4.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                doll1.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
                door1.GetComponent<SpriteRenderer>().color = new Color32(255, color_RGB, color_RGB, 255);
            }
        }

        if (Judge.Abnormalities && Judge.Search >= 2 && abnormality_level == 1 &&abnormality == 2 )
        {

            // Level 1, case 2: all four posters spin by 1 degree per physics step, and the
            // rotation builds up until ResetCondition sets it back to identity.
            poster1.transform.Rotate(0f, 0f, 1f);
            poster2.transform.Rotate(0f, 0f, 1f);
            poster3.transform.Rotate(0f, 0f, 1f);
            poster4.transform.Rotate(0f, 0f, 1f);
            
        }

        if(Judge.Abnormalities && Judge.Search >= 2 && abnormality_level == 1 && abnormality == 3 ){
            // Level 1, case 3: the camera's heigh is re-rolled in [-0.5, 0.5] every step, which
            // gives a constant jitter. ResetCondition sets it back to 0.
            camera_1.GetComponent<Movement>().heigh = Random.Range(-.5f, .5f);
        }

        // doll1 : 距離で判定.プレイヤーが近づくと描画切り替え
        if (Judge.Abnormalities && Judge.Search >= 2 && abnormality_level == 4 && abnormality == 1)
        {
            // Level 4, case 1: the doll shows doll[0] while the player is left of x 79 and doll[1]
            // from 79 on. The sprite is swapped only when it is the opposite one, so any other
            // sprite on doll1 stays as it is.
            if (playerPos.x < 79f && doll1.GetComponent<SpriteRenderer>().sprite== doll[1])
            {
                doll1.GetComponent<SpriteRenderer>().sprite = doll[0];
            }
            else if(playerPos.x >= 79f && doll1.GetComponent<SpriteRenderer>().sprite == doll[0])
            {
                doll1.GetComponent<SpriteRenderer>().sprite = doll[1];
            }
        }

        // doll2 : 視界内に入ると動く
        if (Judge.Abnormalities && Judge.Search >= 1 && abnormality_level == 0 && abnormality == 0)
        {
            // Doll chase trigger: entering x 75 to 78 starts the sequence. active stays true after
            // the player leaves the zone, until ResetCondition clears it.
            if (playerPos.x > 75f && playerPos.x < 78f)
            {
                active = true;
            }

            if (active)
            {
                // The counter runs from 1 to 200 and then holds. On step 1 only, doll1 changes to
                // the lying sprite, drops 0.7 units, and the two other doll sprites appear.
                if (timer_doll < 200)
                {
                    timer_doll++;
                    //Doll横たわる
                    if (timer_doll == 1)
                    {
                        doll1.GetComponent<SpriteRenderer>().sprite = doll[4];
                        doll1.transform.Translate(0, -0.7f, 0);
                        doll3.GetComponent<SpriteRenderer>().enabled = true;
                        doll2.GetComponent<SpriteRenderer>().enabled = true;
                    }
                }

                // Lowers the shared color_RGB by 2 per step while it is above 2. From 255 it goes
                // 253, 251 and so on down to 1, and it is used as doll3's alpha so that doll3
                // fades out.
                if (color_RGB > 2)
                {
                    color_RGB -= 2;
                }
                if (timer_doll > 1)
                {
                    doll3.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, color_RGB);
                }

                // The chase itself begins only after the 200-step lead-in. doll2 then moves 0.32
                // units per step toward the player's x.
                if (timer_doll == 200)
                {
                    if (doll2.GetComponent<Transform>().position.x > playerPos.x)
                    {
                        doll2.transform.Translate(-0.32f, 0f, 0);
                    }
                    else
                    {
                        doll2.transform.Translate(0.32f, 0f, 0);
                    }

                    dollPos = doll2.GetComponent<Transform>().position;

                    // Game over when the doll is within 1 unit on either side of the player on the
                    // x axis, for example a doll at 70.0 catches a player anywhere between 69.0
                    // and 71.0.
                    if (dollPos.x - 1f < playerPos.x && playerPos.x < dollPos.x + 1f)
                    {
                        Judge.GameOver = true;
                    }

                }

            }

        }

        // 洪水でゲームオーバー
        if (Judge.Abnormalities && Judge.Search >= 1 && abnormality_level == 0 && abnormality == 1)
        {
            // Flood trigger zone is x 64 to 68. The scripted events below are keyed to timer2
            // values, so their order is fixed by step count alone.
            if (playerPos.x > 64f && playerPos.x < 68f)
            {
                active = true;
            }

            if(active && timer2 < 1000)
            {
                timer2++;

                //　急な地震
                if (timer2 > 0 && timer2 < 80)
                {
                    // Earthquake for steps 1 to 79: the shake amplitude shrinks linearly from
                    // 0.298 at step 1 to 0.142 at step 79.
                    float Vibration = 0.3f - timer2 * 0.002f;
                    camera_1.GetComponent<Movement>().heigh = Random.Range(-Vibration, Vibration);
                }
                // タイルの割れ
                if (timer2 > 0 && timer2 < 56 && timer2%15 == 10)
                {
                    // The crack grows only on steps 10, 25, 40 and 55 (step % 15 == 10 and below
                    // 56). At step 40 its scale becomes (0.5, 0.4).
                    Crack.GetComponent<Transform>().localScale = new Vector3(0.3f+0.005f*timer2, 0.01f*timer2, 1);
                }
                // 下水管の破裂
                if (timer2 >= 40 && timer2 < 700)
                {
                    // The burst pipe appears at step 40 with water[0], switches to water[1] at 45,
                    // and is hidden at 695.
                    if(timer2 == 40){
                        water1.GetComponent<SpriteRenderer>().enabled = true;
                        water1.GetComponent<SpriteRenderer>().sprite = water[0];
                    }
                    else if (timer2 == 45)
                    {
                        water1.GetComponent<SpriteRenderer>().sprite = water[1];
                    }
                    else if(timer2 == 695)
                    {
                        water1.GetComponent<SpriteRenderer>().enabled = false;
                    }

                    if (timer2 >= 50 && timer2 % 5 == 0)
                    {
                        // From step 50, every 5 steps, the frame is step % 3 + 1, which cycles
                        // through water[1] to water[3]: step 50 gives 3, 55 gives 2 and 60 gives
                        // 1.
                        int sprite_num = timer2 % 3 + 1;
                        water1.GetComponent<SpriteRenderer>().sprite = water[sprite_num];
                    }
                }

                // 徐々に水かさが増す
                if (timer2 >= 60 && timer2 < 1000)
                {
                    // The flood rises 0.01 units per step from step 60. Every 7 steps the eleven
                    // tiles alternate between water[4] and water[5] (step % 2 + 4).
                    water2.transform.Translate(0f, 0.01f,0.0f);
                    if(timer2%7==0)
                    {
                        int sprite_num = timer2 % 2 + 4;
                        for(int i=0; i<11; i++)
                        {
                            water3[i].GetComponent<SpriteRenderer>().sprite = water[sprite_num];
                        }
                    }
                    if(timer2 > 400)
                    {
                        // After step 400 the player's speed is multiplied by 0.75 every step, so
                        // it shrinks geometrically rather than by a fixed amount.
                        player.GetComponent<WalkAnimation>().speed *= 0.75f;
                    }
                }

                // The flood ends the game at step 631, while timer2 is still below its cap of
                // 1000.
                if(timer2 > 630)
                {
                    Judge.GameOver = true;
                }
            }
        }

        // Level 0, case 2 crash: this runs only once train movement is latched on. Level_0 has
        // already stopped normal movement and placed train1 28 units right and train2 31 units
        // left, with train_speed at 1.3.
        if (Judge.Abnormalities && Judge.Search >= 1 && abnormality_level == 0 && (abnormality == 2) && Judge.train_move && timer3 < 1000)
        {
            // 衝突の停止
            timer3 += 1;
            // Steps 1 to 41: the trains close in at 1.3 units per step each, so each covers 53.3
            // units before impact.
            if (timer3 < 42)
            {
                train1.transform.Translate(-train_speed, 0, 0);
                train2.transform.Translate(+train_speed, 0, 0);

            }
            else if (timer3 >= 42 && timer3 < 60)
            {
                if(timer3 == 45)
                {
                    train1.GetComponent<SpriteRenderer>().sortingOrder = 7;
                }
                // Steps 42 to 59: both trains keep drifting left, and train1 grows by (step − 41)
                // × 0.04 on its base scale of 4, reaching 4.72 at step 59. Its rotation speeds up
                // by (step − 41) × 0.12 degrees per step, and these add up.
                train2.transform.Translate(-train_speed * 0.4f, 0, 0);
                train1.transform.Translate(-train_speed * 0.14f, 0, 0);
                float scale = (timer3 - 41) * .04f;
                float rotate = (timer3 - 41) * .12f;
                train1.transform.localScale = new Vector3(4 + scale, 4 + scale, 1);
                train1.transform.Rotate(0f, 0f, -rotate);
                // The player is hit only if standing between x 39 and 52 during steps 46 to 49.
                // Sorting order 8 puts the player above train1, which moved to order 7 at step 45.
                if (46 <= timer3 && timer3 < 50 && (playerPos.x > 39f) && (playerPos.x < 52f))
                {
                    _collision = true;
                    player.GetComponent<SpriteRenderer>().sortingOrder = 8;
                }
            }
            // 衝突判定後
            if (_collision)
            {
                if (timer3 < 55)
                {
                    // The scale applied is the size_ read before the increment, so the player's
                    // visible scale is one step behind size_. Meanwhile the player is flung left
                    // and rotated 1.25 degrees per step until step 54.
                    float psize = player.GetComponent<WalkAnimation>().size_;
                    player.GetComponent<WalkAnimation>().size_ += (timer3 - 45) * 0.05f;
                    player.transform.localScale = new Vector3(psize, psize, 1);
                    player.transform.Translate(-.5f, .02f, 0);
                    player.transform.Rotate(0, 0, -1.25f);
                }
                else if (65 <= timer3 && timer3 < 150)
                {
                    // The player falls with the train. Because fall_speed is increased later in
                    // the same step, the player uses the previous step's value, which is 0.01 less
                    // than the train's.
                    player.transform.Translate(0f, -fall_speed, 0);
                    player.transform.Rotate(0f, 0f, fall_speed * 1.5f);
                }
                // Scripted moments after a hit: at step 48 camera and walk control are turned off,
                // at step 50 the glass overlay appears, and at step 145 the game ends.
                switch (timer3)
                {
                    // カメラとプレイヤーの動きを止める
                    case 48:
                        camera_1.GetComponent<Movement>().enabled = false;
                        player.GetComponent<WalkAnimation>().enabled = false;
                        break;
                    case 50:
                        Glass.SetActive(true);
                        break;
                    case 145:
                        Judge.GameOver = true;
                        break;
                    default:
                        break;
                }
            }
            if (65 <= timer3 && timer3 < 150)
            {
                //　電車が傾く
                fall_speed += 0.01f;
                // Steps 65 to 149: the train drops and tilts faster every step, whether or not the
                // player was hit. The tilt is 2.5 times the current fall speed, in degrees.
                train1.transform.Translate(0f, -fall_speed, 0);
                train1.transform.Rotate(0f, 0f, fall_speed * 2.5f);

            }

        }
    }

    // ステージごとの初期化
    // Level0：A:-, B:少し, C:かなり
    private void Level_0()
    {
        // ０～２のどれか
        abnormality = Random.Range(0, 3);

        // Cases 0 and 1 change nothing here; their chase and flood run entirely in FixedUpdate,
        // keyed on abnormality_level 0 and this index.
        switch (abnormality)
        {
            // ドールが追いかけてくる：FixedUpdateで処理
            case 0:
                break;
            // 洪水：FixedUpdateで処理
            case 1:
                break;
            // 電車の衝突 : 進行方向が急に変更、向かってきた電車と衝突したまま流される
            case 2:
                // Sets up the crash: the train sprite changes, normal movement stops, and both
                // trains are moved apart by relative Translate calls. ResetCondition restores
                // train2 to an absolute position, while train1's sideways offset is not restored
                // there.
                train1.GetComponent<SpriteRenderer>().sprite = train[7];
                train_stop = true;
                train_speed = 1.3f;
                train1.transform.Translate(28, 0, 0);
                train2.transform.Translate(-31, 0, 0);
                break;

            default:
                break;
        }
    }

    // Level1：A:少し, B:かなり
    private void Level_1()
    {
        // ０～４のどれか
        abnormality = Random.Range(0, 5);

        // Only case 1 and case 4 change state here. Cases 0, 2 and 3 rely on the FixedUpdate
        // blocks for level 1, which start once Judge.Search is at least 2.
        switch (abnormality)
        {
            // 壁の黒ずみ：壁にしみや黒ずみが出ている演出
            case 0:
                break;
            // ひっくり返る：電車がひっくり返る演出
            case 1:
                train1.GetComponent<SpriteRenderer>().sprite = train[1];
                break;
            // map、montageが揺れている
            case 2:
                break;
            // 影絵：影に黒い人影をいれる演出
            case 3:
                Judge.Chase = false;
                break;
            // 飛んでいる鳥：鳥がゆっくり飛んでいる演出
            case 4:
                // Places the train far right at x 180, drawn in front and at double scale. At 0.5
                // units per step it needs 480 steps to reach the x −60 stop line.
                train1.transform.position = new Vector3(180,0,0);
                train1.GetComponent<SpriteRenderer>().sortingOrder = 7;
                train1.transform.localScale = new Vector3(8, 8, 1);
                train_speed = 0.5f;
                break;
            default:
                break;
        }
    }

    // Level2：A:少し, B:かなり, C:演出あり
    private void Level_2()
    {
        // ０～６のどれか
        abnormality = Random.Range(0, 7);

        // Each case swaps one sprite, shows or hides one object, or changes the train's direction.
        // The matching branch in ResetCondition undoes it.
        switch (abnormality)
        {
            // ポスター１が白い
            case 0:
                poster1.GetComponent<SpriteRenderer>().sprite = poster_1[1];
                break;
            // プレイヤーの移動方向と向きが反対になる
            case 1:
                // The mirrored player object was hidden in Start and is shown only for this case.
                player_mirror.SetActive(true);
                break;
            // ポスター２が白い
            case 2:
                poster2.GetComponent<SpriteRenderer>().sprite = poster_2[1];
                break;
            // ポスター３が白い（上部）
            case 3:
                poster4.GetComponent<SpriteRenderer>().sprite = poster_4[1];
                break;
            // ドアがない
            case 4:
                door1.GetComponent<SpriteRenderer>().sprite = door[1];
                break;
            // 運転席がなくなる
            case 5:
                vehicle1.GetComponent<SpriteRenderer>().enabled = true;
                break;
            // 進行方向が逆になる
            case 6:
                // 左に動く
                train_speed = -0.1f;
                // With train_speed negative, FixedUpdate's Translate(-train_speed) moves the train
                // right. The negative x scale flips the sprite to face that way.
                train1.GetComponent<Transform>().localScale = new Vector3(-4, 4, 1);//左右反転
                train1.transform.Translate(-60,0,0);
                break;
            default:
                break;
        }
    }

    // Level3：A:少し, B:かなり
    private void Level_3()
    {
        // ０～４のどれか
        abnormality = Random.Range(0, 5);

        // Cases 0, 1 and 4 swap one sprite; cases 2 and 3 change only the train's speed per step,
        // to half and to 15 times the normal 0.1.
        switch (abnormality)
        {
            // ポスター１が白い（下部）
            case 0:
                poster1.GetComponent<SpriteRenderer>().sprite = poster_1[2];
                break;
            // ポスター２が白い(下部)
            case 1:
                poster2.GetComponent<SpriteRenderer>().sprite = poster_2[2];
                break;
            // 進行速度おそい
            case 2:
                train_speed = 0.05f;
                break;
            // 進行速度はやい
            case 3:
                train_speed = 1.5f;
                break;
            // 深い亀裂（複数、大きめ）
            case 4:
                door1.GetComponent<SpriteRenderer>().sprite = door[2];
                break;
            default:
                break;
        }
    }

    // Level4：たまにドールが見えなくなる・服の破れ目・電車の色変更
    private void Level_4()
    {
        // ０～４のどれか
        abnormality = Random.Range(0, 5);

        // Each case swaps exactly one sprite. Case 1 also enables the distance-based doll sprite
        // toggle in FixedUpdate.
        switch (abnormality)
        {
            // ドールの色が黒
            case 0:
                door1.GetComponent<SpriteRenderer>().sprite = door[3];
                break;
            // 服が破れている
            case 1:
                doll1.GetComponent<SpriteRenderer>().sprite = doll[2];
                break;
            // ポスター３下部白い
            case 2:
                poster4.GetComponent<SpriteRenderer>().sprite = poster_4[2];
                break;
            // ポスター赤くなる
            case 3:
                poster3.GetComponent<SpriteRenderer>().sprite = poster_3[1];
                break;
            // 電車の色変更
            case 4:
                train1.GetComponent<SpriteRenderer>().sprite = train[2];
                break;
            default:
                break;
        }
    }

    // Level5：A:薄くなるだけ, B:黒い筆跡あらわれる, C:マップ変化
    private void Level_5()
    {
        // ０～４のどれか
        abnormality = Random.Range(0, 5);

        // Case 2 tints only BG4 and BG5 with a gray of 200; the other cases swap a single sprite.
        switch (abnormality)
        {
            // ドールの色が薄くなる
            case 0:
                door1.GetComponent<SpriteRenderer>().sprite = door[4];
                break;
            // ドールの色がもっと薄くなる 
            case 1:
                door1.GetComponent<SpriteRenderer>().sprite = door[5];
                break;
            // マップの色が薄くなる
            case 2:
                BG4.GetComponent<SpriteRenderer>().color = new Color32(200,200, 200,255);
                BG5.GetComponent<SpriteRenderer>().color = new Color32(200,200, 200, 255);
                break;
            // ポスター２の筆跡あらわれる(針金のような筆跡・黒・読めない)
            case 3:
                poster2.GetComponent<SpriteRenderer>().sprite = poster_2[3];
                break;
            // ポスター１の筆跡あらわれる(針金のような筆跡・黒・読めない)
            case 4:
                poster1.GetComponent<SpriteRenderer>().sprite = poster_1[3];
                break;
            default:
                break;
        }
    }

    // Level6：深い亀裂 (大きい１枚の画像に変更)
    // ポスター移動位置（大の大きさ、中の大きさ・位置）
    // 大きなポスター黒いしみ  
    private void Level_6()
    {
        // ０～４のどれか
        abnormality = Random.Range(0, 5);

        // Case 2 flattens each poster slightly in y (0.48 against 0.5, 0.98 against 1), and
        // ResetCondition restores those exact base scales.
        switch (abnormality)
        {
            // ポスター２のシミあらわれる
            case 0:
                poster2.GetComponent<SpriteRenderer>().sprite = poster_2[4];
                break;
            // ポスター３に黒いしみ
            case 1:
                poster4.GetComponent<SpriteRenderer>().sprite = poster_4[3];
                break;
            // ポスターのスケールが変わる
            case 2:
                poster1.GetComponent<Transform>().localScale = new Vector3(0.5f, 0.48f, 1f);
                poster2.GetComponent<Transform>().localScale = new Vector3(0.5f, 0.48f, 1f);
                poster3.GetComponent<Transform>().localScale = new Vector3(1f, 0.98f, 1f);
                poster4.GetComponent<Transform>().localScale = new Vector3(0.5f, 0.48f, 1f);
                break;
            // 電車上部が開く
            case 3:
                train1.GetComponent<SpriteRenderer>().sprite = train[3];
                break;
            // 電車上部にヒビ
            case 4:
                train1.GetComponent<SpriteRenderer>().sprite = train[4];
                break;
            default:
                break;
        }
    }

    // Level7：ドール１の色の薄く変更
    private void Level_7()
    {
        // ０～８のどれか
        abnormality = Random.Range(0, 9);

        // The only level with nine cases, and the only one reached at difficulty 3. Every change
        // here is small: a faint tint, a 0.5% stretch, or a sprite swap.
        switch (abnormality)
        {
            // ドールの色が少し薄い
            case 0:
                // Only 6 below full white on each channel, so the doll looks almost unchanged.
                doll1.GetComponent<SpriteRenderer>().color = new Color32(249, 249, 249, 255);
                break;
            // 電車の画像差し替え
            case 1:
                train1.GetComponent<SpriteRenderer>().sprite = train[5];
                break;
            // 顔文字ポスター
            case 2:
                poster2.GetComponent<SpriteRenderer>().sprite = poster_2[5];
                break;
            // 背景がわずかに横に伸びる
            case 3:
                // Stretches the background only 0.5% horizontally.
                BGs_2.GetComponent<Transform>().localScale = new Vector3(1.005f, 1f, 1f);
                break;
            // 電車が非常に遅い
            case 4:
                // 0.09 instead of 0.1, so the train is 10% slower.
                train_speed = 0.09f;
                break;
            // ポスター３に赤い手形
            case 5:
                poster4.GetComponent<SpriteRenderer>().sprite = poster_4[4];
                break;
            // ドアに赤い手形
            case 6:
                door1.GetComponent<SpriteRenderer>().sprite = door[6];
                break;
            // 電車にも映し身
            case 7:
                train1.GetComponent<SpriteRenderer>().sprite = train[6];
                break;
            // ポスター１に顔文字
            case 8:
                poster1.GetComponent<SpriteRenderer>().sprite = poster_1[4];
                break;

            default:
                break;
        }

    }


    // ゲームリセット時のメソッド
    private void ResetCondition()
    {
        // ------------ステージごとの設定の初期化------------

        if (abnormality_level == 0)
        {
            // Level 0 resets also clear the sequence timers and the shared active flag, so the
            // next chase, flood or crash starts from step 0. A round stopped partway through is
            // fully undone.
            switch (abnormality)
            {
                // ドールリセット
                case 0:
                    // Puts every doll object back to its pre-chase state, including doll2's
                    // absolute start position (79, −1.7) and the shared color value that doll3's
                    // alpha used.
                    active = false;
                    doll1.GetComponent<SpriteRenderer>().sprite = doll[0];
                    // Undoes the 0.7 drop, which happens only once the doll scene reached tick 1.
                    if (timer_doll > 0)
                    {
                        doll1.transform.Translate(0, 0.7f, 0);
                    }
                    doll3.GetComponent<SpriteRenderer>().enabled = false;
                    doll2.GetComponent<SpriteRenderer>().enabled = false;
                    doll2.transform.position = new Vector3(79f, -1.7f, 0f);
                    timer_doll = 0;
                    color_RGB = 255;
                    break;
                // 洪水リセット
                case 1:
                    // Turns off the pipe, stops the camera shake, shrinks the crack to zero height
                    // and lowers the flood back to the origin.
                    active = false;
                    water1.GetComponent<SpriteRenderer>().enabled = false;
                    camera_1.GetComponent<Movement>().heigh = 0;
                    Crack.GetComponent<Transform>().localScale = new Vector3(0.3f, 0, 1);
                    water2.transform.position = new Vector3(0f, 0f, 0f);
                    timer2 = 0;
                    break;
                case 2:
                    // Restores train1's sprite, scale, rotation and sorting order and moves train2
                    // back to x 15. It also re-enables normal train movement at the default speed.
                    train1.GetComponent<SpriteRenderer>().sprite = train[0];
                    train2.transform.position = new Vector3(15, 0, 0);
                    train1.transform.localScale = new Vector3(4, 4, 1);
                    train1.transform.rotation = Quaternion.identity;
                    train1.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    train_stop = false;
                    train_speed = 0.1f;
                    fall_speed = 0;
                    timer3 = 0;
                    break;
                default:
                    break;
            }
        }


        if (abnormality_level == 1)
        {
            // Undoes whichever level 1 effect ran. Cases 0 to 3 stop their FixedUpdate effect on
            // their own, because the round is no longer abnormal at level 1; these branches
            // restore what those effects changed.
            switch (abnormality)
            {
                case 0:
                    // Resets the shared color value and sets every tinted renderer back to white,
                    // so the next fade starts at 255.
                    color_RGB = 255;
                    BG3.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG4.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG5.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG6.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG7.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG8.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG9.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG2_0.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    poster1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    poster2.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    poster3.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    poster4.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    doll1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    door1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    break;
                case 1:
                    train1.GetComponent<SpriteRenderer>().sprite = train[0];
                    break;
                case 2:
                    // Resets these posters' rotation to upright, the value used elsewhere in this file.
                    poster1.GetComponent<Transform>().rotation = Quaternion.identity;
                    poster2.GetComponent<Transform>().rotation = Quaternion.identity;
                    poster3.GetComponent<Transform>().rotation = Quaternion.identity;
                    poster4.GetComponent<Transform>().rotation = Quaternion.identity;
                    break;
                case 3:
                    // Undoes both parts of case 3: Judge.Chase goes back to true, and the camera
                    // jitter left by FixedUpdate is cleared.
                    Judge.Chase = true;
                    camera_1.GetComponent<Movement>().heigh = 0;

                    break;
                case 4:
                    // Puts the train back to normal scale and speed. Its position is left as it
                    // is; FixedUpdate only moves it further left from there.
                    train1.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    train1.transform.localScale = new Vector3(4, 4, 1);
                    train_speed = 0.1f;
                    break;
                default:
                    break;
            }
        }
        else if (abnormality_level == 2)
        {
            // Each case restores the base sprite, visibility or train settings changed by the
            // matching Level_2 case.
            switch (abnormality)
            {
                case 0:
                    poster1.GetComponent<SpriteRenderer>().sprite = poster_1[0];
                    break;
                case 1:
                    player_mirror.SetActive(false);
                    break;
                case 2:
                    poster2.GetComponent<SpriteRenderer>().sprite = poster_2[0];
                    break;
                case 3:
                    poster4.GetComponent<SpriteRenderer>().sprite = poster_4[0];
                    break;
                case 4:
                    door1.GetComponent<SpriteRenderer>().sprite = door[0];
                    break;
                case 5:
                    vehicle1.GetComponent<SpriteRenderer>().enabled = false;
                    break;
                case 6:
                    // Restores the default speed and the unflipped scale of 4, so the train faces
                    // and moves left again.
                    train_speed = 0.1f;
                    train1.GetComponent<Transform>().localScale = new Vector3(4, 4, 1);
                                                                                    
                    break;
                default:
                    break;
            }
        }
        else if (abnormality_level == 3)
        {
            // Cases 2 and 3 both set the speed back to 0.1, because they differ only in the speed
            // they set.
            switch (abnormality)
            {
                case 0:
                    poster1.GetComponent<SpriteRenderer>().sprite = poster_1[0];
                    break;
                case 1:
                    poster2.GetComponent<SpriteRenderer>().sprite = poster_2[0];
                    break;
                case 2:
                    train_speed = 0.1f;
                    break;
                case 3:
                    train_speed = 0.1f;
                    break;
                // 深い亀裂（複数、大きめ）
                case 4:
                    door1.GetComponent<SpriteRenderer>().sprite = door[0];
                    break;
                default:
                    break;
            }
        }
        else if (abnormality_level == 4)
        {
            // Each case sets one swapped sprite back to index 0, the base sprite in each array.
            switch (abnormality)
            {
                // ドールの色が黒
                case 0:
                    door1.GetComponent<SpriteRenderer>().sprite = door[0];
                    break;
                case 1:
                    doll1.GetComponent<SpriteRenderer>().sprite = doll[0];
                    break;
                case 2:
                    poster4.GetComponent<SpriteRenderer>().sprite = poster_4[0];
                    break;
                case 3:
                    poster3.GetComponent<SpriteRenderer>().sprite = poster_3[0];
                    break;
                case 4:
                    train1.GetComponent<SpriteRenderer>().sprite = train[0];
                    break;
                default:
                    break;
            }
        }
        else if (abnormality_level == 5)
        {
            // Cases 0 and 1 both restore door[0], because they differ only in which faded door
            // sprite they applied.
            switch (abnormality)
            {
                // ドールの色が薄くなる
                case 0:
                    door1.GetComponent<SpriteRenderer>().sprite = door[0];
                    break;
                case 1:
                    door1.GetComponent<SpriteRenderer>().sprite = door[0];
                    break;
                case 2:
                    BG4.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BG5.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    break;
                case 3:
                    poster2.GetComponent<SpriteRenderer>().sprite = poster_2[0];
                    break;
                case 4:
                    poster1.GetComponent<SpriteRenderer>().sprite = poster_1[0];
                    break;
                default:
                    break;
            }
        }
        else if (abnormality_level == 6)
        {
            // Case 2 restores the exact base scales that Level_6 flattened; the other cases
            // restore index 0 sprites.
            switch (abnormality)
            {
                case 0:
                    poster2.GetComponent<SpriteRenderer>().sprite = poster_2[0];
                    break;
                case 1:
                    poster4.GetComponent<SpriteRenderer>().sprite = poster_4[0];
                    break;
                case 2:
                    poster1.GetComponent<Transform>().localScale = new Vector3(0.5f, 0.5f, 1f);
                    poster2.GetComponent<Transform>().localScale = new Vector3(0.5f, 0.5f, 1f);
                    poster3.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
                    poster4.GetComponent<Transform>().localScale = new Vector3(0.5f, 0.5f, 1f);
                    break;
                case 3:
                    train1.GetComponent<SpriteRenderer>().sprite = train[0];
                    break;
                case 4:
                    train1.GetComponent<SpriteRenderer>().sprite = train[0];
                    break;
                default:
                    break;
            }
        }
        else if (abnormality_level == 7)
        {
            // Reverts the single small change that Level_7 made, whether a tint, a scale, a speed
            // or a sprite.
            switch (abnormality)
            {
                case 0:
                    doll1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    break;
                case 1:
                    train1.GetComponent<SpriteRenderer>().sprite = train[0];
                    break;
                case 2:
                    poster2.GetComponent<SpriteRenderer>().sprite = poster_2[0];
                    break;
                case 3:
                    BGs_2.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
                    break;
                case 4:
                    train_speed = 0.1f;
                    break;
                case 5:
                    poster4.GetComponent<SpriteRenderer>().sprite = poster_4[0];
                    break;
                case 6:
                    door1.GetComponent<SpriteRenderer>().sprite = door[0];
                    break;
                case 7:
                    train1.GetComponent<SpriteRenderer>().sprite = train[0];
                    break;
                case 8:
                    poster1.GetComponent<SpriteRenderer>().sprite = poster_1[0];
                    break;
                default:
                    break;
            }
        }
    }
}
