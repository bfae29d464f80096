/*
============================================================
 【WalkAnimation 脚本作用】
------------------------------------------------------------
本脚本用于控制【玩家角色的行走 / 奔跑动画与移动】，
实现角色在游戏世界中的实际移动效果。

本脚本核心作用如下：

1. 镜像角色同步移动
   - 判断当前控制对象是否为：
     → 镜像角色（Toko_Attack1_1_mirror）
   - 若是镜像角色
     → 实时获取主角位置
     → 自动跟随主角移动（始终保持固定横向距离）

2. 行走 / 奔跑速度控制
   - 按下 Space（空格）或左 Shift
     → 速度逐渐增加（奔跑状态）
   - 松开加速键
     → 速度逐渐降低（恢复行走状态）
   - 通过 speed 变量模拟加速 / 减速效果

3. 左右方向移动控制
   - 按左方向键（←） → 角色向左移动
   - 按右方向键（→） → 角色向右移动
   - 同时按左右方向键或无方向键
     → 速度清零（停止移动）

4. 行走 / 奔跑动画帧控制
   - 使用 speed_s 累积方式控制动画播放节奏
   - 走路与奔跑分别使用不同动画帧集合
   - 停止移动时切换为 idle（静止）动画

5. 角色朝向控制
   - 按左方向键
     → 角色水平镜像翻转（面向左侧）
   - 按右方向键
     → 角色面向右侧（正常缩放）
   - 通过 localScale.x 实现画面效果

6. 水平场景循环传送机制
   - 角色移动超过右边界
     → 自动传送回场景左边
   - 角色移动超过左边界
     → 自动传送回场景右边

7. 与游戏逻辑联动机制
   - 位置判断触发：
     ① 开始搜索逻辑（Judge.Search）
     ② 火车位置复位（train1）
     ③ 通知游戏主流程（GameDirector）进行出口判断
============================================================
*/

using UnityEngine;

// 玩家行走 / 奔跑动画与移动控制脚本
// 功能包括：
// 1. 玩家左右移动控制
// 2. 行走 / 奔跑速度平滑变化
// 3. 行走 / 奔跑动画帧切换
// 4. 场景边界循环传送
// 5. 与游戏搜索逻辑（Judge）和火车逻辑联动
public class WalkAnimation : MonoBehaviour
{
    // 行走动画帧数组
    public Sprite[] walkSprite;

    // 奔跑动画帧数组
    public Sprite[] runSprite;

    // 角色移动速度
    public float speed;

    // 动画帧播放计时器
    int speed_s;

    // 当前动画帧索引
    int frame_num;

    // 角色初始大小（用于翻转时保持大小不变）
    public float size_;

    // 镜像角色位置缓存
    Vector3 mirrorPos;

    // 游戏主控制脚本对象
    GameObject GameDirector;

    // 火车对象
    GameObject train1;

    /// <summary>
    /// GameDirector_0 and train1_0 are cached by name. size_ is overwritten with the current x
    /// scale, and the flips later use it for both x and y.
    /// </summary>
    void Start()
    {
        // 获取游戏主控制脚本
        GameDirector = GameObject.Find("GameDirector_0");

        // 获取火车对象
        train1 = GameObject.Find("train1_0");

        // 记录角色初始缩放
        size_ = gameObject.transform.localScale.x;
    }

    /// <summary>
    /// This runs once per physics step, so speed is in units per step. At 50 steps a second, speed
    /// 0.1 moves 5 units a second.
    /// </summary>
    void FixedUpdate()
    {
        // 若当前为镜像角色，则始终跟随主角位置
        if (gameObject.name == "Toko_Attack1_1_mirror")
        {
            // The mirror looks up the main character by name every step. It places itself 2 units
            // to that character's right at z 0 and keeps its own y.
            mirrorPos = GameObject
                .Find("Toko_Attack1_1")
                .GetComponent<Transform>()
                .transform.position;

            gameObject.transform.position =
                new Vector3(mirrorPos.x + 2, transform.position.y, 0);
        }

        // ==================================================
        // 走跑状态速度控制
        // ==================================================
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.Space))
        {
            // Holding Shift or Space adds 0.01 per step until speed reaches about 0.3. Going from
            // 0.1 takes about 20 steps.
            if (speed < 0.3f)
            {
                speed += 0.01f;
            }
        }
        else
        {
            // With no run key held, speed drops by 0.01 per step until it is back near 0.1.
            if (speed > 0.1f)
            {
                speed -= 0.01f;
            }
        }

        // ==================================================
        // 左右方向移动控制
        // ==================================================
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Any arrow key lifts speed to at least 0.1, so movement starts at walking pace. With
            // both arrows held, the left and right moves cancel out before the stop below.
            if (speed < 0.1f)
            {
                speed = 0.1f;
            }
            LButtonDown();
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (speed < 0.1f)
            {
                speed = 0.1f;
            }
            RButtonDown();
        }

        // 同时按左右键或不按方向键时停止移动
        if ((!Input.GetKey(KeyCode.LeftArrow)
            && !Input.GetKey(KeyCode.RightArrow))
            || (Input.GetKey(KeyCode.LeftArrow)
            && Input.GetKey(KeyCode.RightArrow)))
        {
            // Speed is zeroed only after this step's moves. So with no arrow held, the run ramp
            // above never builds up.
            speed = 0;
        }

        // ==================================================
        // 行走 / 奔跑动画帧控制
        // ==================================================
        speed_s += (int)(100 * speed);

        // speed_s gains 100 × speed, truncated, each step. At speed 0.1 it adds about 10, so the
        // frame advances every 10 steps. At 0.3 it adds about 30: 30, 60, 90, 120, then the frame
        // advances.
        if (speed_s >= 100)
        {
            speed_s = 0;
            // Walk frames cycle from 1 to 6 and run frames from 1 to 8, with walkSprite[0] as the
            // standing pose. So walkSprite needs 7 entries and runSprite 9. The set is chosen by
            // the keys held now, and frame_num carries over when switching between walk and run.
            frame_num++;

            // 非奔跑状态播放走路动画
            if (Input.GetKey(KeyCode.LeftShift) == false
                && Input.GetKey(KeyCode.Space) == false)
            {
                if (frame_num > 6)
                {
                    frame_num = 1;
                }
                gameObject.GetComponent<SpriteRenderer>()
                    .sprite = walkSprite[frame_num];
            }
            // 奔跑状态播放奔跑动画
            else
            {
                if (frame_num > 8)
                {
                    frame_num = 1;
                }
                gameObject.GetComponent<SpriteRenderer>()
                    .sprite = runSprite[frame_num];
            }
        }

        // 速度为 0 时恢复站立动画
        if (speed == 0)
        {
            // Clearing frame_num makes the next movement start from frame 1.
            frame_num = 0;
            // The standing pose is set every step that speed is 0, and it overrides any frame
            // chosen above.
            gameObject.GetComponent<SpriteRenderer>()
                .sprite = walkSprite[0];
        }

        // ==================================================
        // 角色朝向控制
        // ==================================================
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // A negative x scale mirrors the sprite to face left. Because y also takes size_, the
            // sprite's y scale becomes equal to its starting x scale.
            gameObject.transform.localScale =
                new Vector3(-size_, size_, 1);
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            gameObject.transform.localScale =
                new Vector3(size_, size_, 1);
        }

        // ==================================================
        // 场景边界循环机制
        // ==================================================
        if (gameObject.transform.position.x > 120)
        {
            // The map wraps every 120 units: past x 120 the character moves 120 left, and below 0
            // it moves 120 right. For example, x 120.1 becomes 0.1.
            gameObject.transform.Translate(-120, 0, 0);

            // 场景切换后重置火车状态
            if (Judge.Search >= 1)
            {
                // If a search has started (Search is 1 or more) when the character wraps, Change
                // is set, Search is cleared, and the train is returned to x 75 and stopped.
                Judge.Change = true;
                Judge.Search = 0;
                train1.transform.position =
                    new Vector3(75, 0, 0);
                Judge.train_move = false;
            }
        }

        if (gameObject.transform.position.x < 0)
        {
            gameObject.transform.Translate(120, 0, 0);

            if (Judge.Search >= 1)
            {
                Judge.Change = true;
                Judge.Search = 0;
                train1.transform.position =
                    new Vector3(75, 0, 0);
                Judge.train_move = false;
            }
        }

        // ==================================================
        // 搜索逻辑触发
        // ==================================================
        if (gameObject.transform.position.x > 28
            && gameObject.transform.position.x < 94
            && Judge.Search == 0
            && Judge.exitNum < 9)
        {
            // Search stages as used here: 0 means idle; 2 means inside the 28 to 94 band; 3 means
            // the character reached 40 to 50; 1 means an exit has been judged. Once exitNum is 9
            // or more, no new search starts.
            Judge.Search = 2;
        }

        if (gameObject.transform.position.x > 40
            && gameObject.transform.position.x < 50
            && Judge.Search == 2
            && Judge.exitNum < 9)
        {
            Judge.Search = 3;
        }

        // 左右出口判断
        if (Judge.Search >= 2
            && gameObject.transform.position.x < 15)
        {
            // Going below x 15 during a search sets Back to true; going past 105 sets it to false.
            // Search is set to 1 first, so JudgeExit runs once per pass until a wrap clears
            // Search.
            Judge.Search = 1;
            Judge.Back = true;
            GameDirector
                .GetComponent<GameDirector>()
                .JudgeExit();
        }

        if (Judge.Search >= 2
            && gameObject.transform.position.x > 105)
        {
            Judge.Search = 1;
            Judge.Back = false;
            GameDirector
                .GetComponent<GameDirector>()
                .JudgeExit();
        }
    }

    // 左移
    public void LButtonDown()
    {
        // The character moves speed units along its local x axis. Translate does not use scale, so
        // the left flip does not reverse the direction.
        gameObject.transform.Translate(-speed, 0, 0);
    }

    // 右移
    public void RButtonDown()
    {
        gameObject.transform.Translate(speed, 0, 0);
    }
}
