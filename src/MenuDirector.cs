/*
============================================================
 【MenuDirector 脚本作用】
------------------------------------------------------------
本脚本用于控制【游戏开始前的菜单界面】。

脚本核心作用如下：

1. 难度选择指针交互
   - 使用【上下方向键】移动难度选择框
   - 同步切换难度详细信息图
   - 限制选择范围（防止越界）

2. 生存模式开关
   - 按 S 键开启 / 关闭生存模式
   - 实时切换对应开关图像（off / on）

3. 游戏开始并场景跳转
   - 按回车键（Enter）
   - 记录当前选择的难度等级
   - 直接加载游戏主场景（GameScene）进入游戏

菜单本身不含淡入 / 淡出动画；
GameScene 中使用黑色遮罩隐藏加载画面，
到达 GameScene 后淡入正常的场景。
============================================================
*/


using UnityEngine;
using UnityEngine.SceneManagement;

// 菜单界面控制脚本
// 功能包括：
// 1. 难度选择指针交互
// 2. 生存模式开关
// 3. 游戏开始并进入 GameScene

public class MenuDirector : MonoBehaviour
{
    // 当前难度索引（0 - 3）
    int select_difficulty;

    // 难度选择指针（白色方框）
    GameObject Select1;

    // 难度详细信息显示区
    GameObject Detail1;

    // 生存模式开关组件
    GameObject SurvivalMode;

    // 难度详细信息对应图像列表
    public Sprite[] detailSprite;

    // 生存模式开关状态图像（off / on）
    public Sprite[] survivalSprite;

    /// <summary>
    /// Menu objects are found by name, so these names must match the scene exactly.
    /// </summary>
    void Start()
    {
        // 初始化菜单 UI 对象引用
        Select1 = GameObject.Find("Select");
        // Index 0 is not applied here, so the details image shown before any key press is the one
        // set in the scene.
        Detail1 = GameObject.Find("UI_Difficulty_1_0");
        SurvivalMode = GameObject.Find("SurvivalMode_0");

        // 进入菜单后默认关闭生存模式
        Judge.SurvivalMode = false;
    }

    /// <summary>
    /// Each key is read with GetKeyDown, so holding a key moves the pointer only one step.
    /// </summary>
    void Update()
    {
        // 上方向键选择
        if (Input.GetKeyDown(KeyCode.UpArrow) && select_difficulty > 0)
        {
            select_difficulty--;
            // The pointer moves 1.5 units per step, so index 3 sits 4.5 units below its start. The
            // bounds checks keep the position and the index in step.
            Select1.transform.Translate(0, 1.5f, 0);
            Detail1.GetComponent<SpriteRenderer>().sprite = detailSprite[select_difficulty];
        }

        // 下方向键选择
        if (Input.GetKeyDown(KeyCode.DownArrow) && select_difficulty < 3)
        {
            select_difficulty++;
            Select1.transform.Translate(0, -1.5f, 0);
            // Indices 0 to 3 are used here, so detailSprite needs at least four sprites.
            Detail1.GetComponent<SpriteRenderer>().sprite = detailSprite[select_difficulty];
        }

        // S 键切换生存模式
        if (Input.GetKeyDown(KeyCode.S))
        {
            // The shared flag is flipped. survivalSprite[0] is the off image and [1] the on image,
            // so the array needs two entries.
            Judge.SurvivalMode = !Judge.SurvivalMode;

            if (!Judge.SurvivalMode)
            {
                SurvivalMode.GetComponent<SpriteRenderer>().sprite = survivalSprite[0];
            }
            else
            {
                SurvivalMode.GetComponent<SpriteRenderer>().sprite = survivalSprite[1];
            }
        }

        // 回车键确认选择并进入游戏
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // The index is copied one to one. The arrow-key bounds keep it within 0 to 3, so one
            // case always matches.
            switch (select_difficulty)
            {
                case 0: Judge.Difficulty = 0; break;
                case 1: Judge.Difficulty = 1; break;
                case 2: Judge.Difficulty = 2; break;
                case 3: Judge.Difficulty = 3; break;
            }

            // Only exitNum and Difficulty are set here before loading. Other Judge fields keep
            // whatever values they already have.
            Judge.exitNum = 0;
            SceneManager.LoadScene("GameScene");
        }
    }
}
