/*
============================================================
 【PoseDirector 脚本作用】
------------------------------------------------------------
本脚本用于控制【游戏暂停（Pose）系统】。

本脚本核心作用如下：

1. 暂停状态切换（Pose Toggle）
   - 按 ESC 键
     → 进入【暂停状态（Pose = true）】
     → 再次按 ESC
     → 退出暂停并恢复游戏（Pose = false）

2. 暂停时限制角色与游戏逻辑运行
   - 禁用角色行走控制（WalkAnimation）
   - 禁用游戏主流程控制脚本（GameDirector）
   - 禁用摄像机移动脚本（Movement）
   - 防止暂停状态下继续操作或推进游戏流程

3. 切换游戏界面显示
   - 暂停时显示暂停界面（PoseBG）
   - 恢复游戏时自动隐藏该界面

4. 按钮功能支持
   - Continue按钮：
     → 恢复角色、游戏逻辑、摄像机的运行
     → 关闭暂停界面

   - Quit按钮：
     → 将游戏判断变量重置
       （如 Judge.Difficulty、异常状态等）
     → 加载菜单场景（MenuScene）

【最终效果】
当玩家按下 ESC 键时，
游戏会进入暂停状态，
角色与摄像机停止运动，
并显示暂停界面；
点击 Continue 可以恢复游戏，
点击 Quit 可以返回菜单场景。
============================================================
*/

using UnityEngine;
using UnityEngine.SceneManagement;

// 游戏暂停系统控制脚本
// 功能包括：
// 1. 暂停状态切换
// 2. 暂停时限制角色与游戏逻辑运行
// 3. 显示 / 隐藏暂停界面
// 4. Continue 按钮恢复游戏
// 5. Quit 按钮返回菜单场景
public class PoseDirector : MonoBehaviour
{
    // 玩家角色对象
    GameObject player;

    // 角色镜像对象
    GameObject player_mirror;

    // 游戏主控制脚本对象
    GameObject gameDirector;

    // 暂停界面背景
    GameObject poseBG;

    // 主摄像机对象
    GameObject _camera;

    // 是否处于暂停状态
    bool pose;

    void Start()
    {
        // 初始化角色与游戏对象引用
        player = GameObject.Find("Toko_Attack1_1");
        player_mirror = GameObject.Find("Toko_Attack1_1_mirror");
        gameDirector = GameObject.Find("GameDirector_0");
        poseBG = GameObject.Find("PoseBG");
        _camera = GameObject.Find("Main Camera");

        // 游戏开始时隐藏暂停界面
        poseBG.SetActive(false);
    }

    void Update()
    {
        // 检测 ESC 键进行暂停 / 恢复切换
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Flips the field and passes the new value, so the parameter below shadows the field
            // with the same state.
            ButtonDownPose(pose = !pose);
        }
    }

    // ==================================================
    // 暂停状态切换
    // pose = true  → 进入暂停
    // pose = false → 恢复游戏
    // ==================================================
    void ButtonDownPose(bool pose)
    {
        // 禁用 / 启用角色行走控制
        player.GetComponent<WalkAnimation>().enabled = !pose;

        // 禁用 / 启用游戏主逻辑
        gameDirector.GetComponent<GameDirector>().enabled = !pose;

        // 禁用 / 启用摄像机移动
        _camera.GetComponent<Movement>().enabled = !pose;

        // 显示 / 隐藏暂停界面
        poseBG.SetActive(pose);

        // 同步控制镜像角色
        if (player_mirror)
        {
            player_mirror.GetComponent<WalkAnimation>().enabled = !pose;
        }
    }

    // ==================================================
    // Continue 按钮逻辑
    // 恢复游戏运行状态
    // ==================================================
    public void ButtonDownContinue()
    {
        // 重新启用角色行走控制
        player.GetComponent<WalkAnimation>().enabled = true;

        // 重新启用游戏主逻辑
        gameDirector.GetComponent<GameDirector>().enabled = true;

        // 重新启用摄像机移动
        _camera.GetComponent<Movement>().enabled = pose;

        // 隐藏暂停界面
        poseBG.SetActive(false);

        // 同步恢复镜像角色
        if (player_mirror)
        {
            // Same as above: pose is still true here, so the mirror's walking is switched back on.
            player_mirror.GetComponent<WalkAnimation>().enabled = pose;
        }

        // 退出暂停状态
        pose = false;
    }

    // ==================================================
    // Quit 按钮逻辑
    // 返回菜单场景
    // ==================================================
    public void ButtonDownQuit()
    {
        // 重置异常与搜索状态
        Judge.Abnormalities = false;
        Judge.Back = false;
        Judge.Search = 0;
        Judge.Change = false;
        // Matches the reset done on game over, except Difficulty is also cleared and exitNum is
        // left unchanged.
        Judge.Chase = true;

        // 重置难度与火车状态
        Judge.Difficulty = 0;
        Judge.train_move = false;

        // 加载菜单场景
        SceneManager.LoadScene("MenuScene");
    }
}
