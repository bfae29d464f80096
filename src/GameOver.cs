/*
============================================================
 【GameOver 脚本作用】
------------------------------------------------------------
本脚本用于控制【游戏结束 / 死亡后相关逻辑】，
负责【淡入 / 淡出、场景切换、状态复位】。

本脚本核心作用如下：

1. 游戏开始时（淡入效果）
   - 显示全屏黑色遮罩（fadePanel）
   - 遮罩从【完全不透明 → 完全透明】
   - 实现场景加载后的【画面自然亮起】效果
   - 淡入完成并等待 2 秒后隐藏遮罩

2. 检测游戏结束条件
   - 持续监听 Judge.GameOver 状态
   - 当游戏结束触发时立即执行结束逻辑

3. 死亡 / 游戏结束后的处理
   - 将与游戏流程相关的判断变量复位
     （如异常状态、搜索状态、出口计数 等）
   - 禁用角色行走动画脚本（WalkAnimation）
   - 禁用游戏主流程控制脚本（GameDirector）
   - 防止游戏结束后继续操控或触发事件

4. 画面切换与场景加载
   - 游戏结束时播放【淡出效果】
   - 遮罩从【透明 → 黑色】
   - 淡出完成后加载 GameScene
   - 通过遮罩掩饰场景切换过程

【最终效果】
玩家在游戏结束后，会从【游戏画面逐渐变暗（淡出）】，
然后【重新加载游戏场景（GameScene）】，
并在加载后自动执行【淡入动画（从黑色到画面亮起）】，
淡入完毕后黑色遮罩消失，
为下一局游戏提供【全新的初始状态】。
============================================================
*/

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades a full-screen panel in at scene start, and after Judge.GameOver is set it resets the
/// shared Judge flags, stops the player and director, fades the panel back to opaque and reloads
/// GameScene.
/// </summary>
public class GameOver : MonoBehaviour
{
    /// <summary>
    /// Both coroutines keep the panel's own RGB and change only its alpha, so the colour set on the
    /// panel in the scene decides the fade colour.
    /// </summary>
    public Image fadePanel;
    /// <summary>
    /// This is the length in seconds of each fade. At 0 or less the loops never run and the end
    /// alpha is set at once.
    /// </summary>
    public float fadeDuration = 3f;

    void Start()
    {
        StartCoroutine(FadeIn());
    }

    void Update()
    {
        if (Judge.GameOver == true)
        {
            // The flag is cleared first, so the next Update does not enter this block again and
            // restart the fade-out.
            Judge.GameOver = false;
            Judge.Abnormalities = false;
            Judge.Back = false;
            Judge.exitNum = 0;
            Judge.Search = 0;
            Judge.Change = false;
            Judge.Chase = true;
            Judge.train_move = false;
            GameObject.Find("Toko_Attack1_1").GetComponent<WalkAnimation>().enabled = false;
            // Until LoadScene runs, the scene keeps updating, so the walking script and the
            // director are switched off for the length of the fade.
            GameObject.Find("GameDirector_0").GetComponent<GameDirector>().enabled = false;
            // A fade-in still running would hide the panel during the fade-out.
            StopAllCoroutines();
            StartCoroutine(FadeOutAndLoadScene());
        }
    }

    public IEnumerator FadeOutAndLoadScene()
    {
        fadePanel.enabled = true;
        float elapsedTime = 0f;
        Color startColor = fadePanel.color;
        Color endColor = new Color(startColor.r, startColor.g, startColor.b, 1f);
        // Example: with fadeDuration 3 at 60 frames a second, elapsedTime grows by about 0.0167
        // each frame. So t rises about 0.0056 per frame, and alpha reaches 1 after roughly 180
        // frames.
        while (elapsedTime < fadeDuration)
        {
            elapsedTime += Time.deltaTime;
            float t = Mathf.Clamp01(elapsedTime / fadeDuration);
            fadePanel.color = Color.Lerp(startColor, endColor, t);
            yield return null;
        }
        // This line matters only when the loop body never ran (fadeDuration 0 or less), because
        // the last loop step already uses t = 1.
        fadePanel.color = endColor;
        // Loading a scene by name replaces the current one, so this coroutine ends here along with
        // the rest of the scene.
        SceneManager.LoadScene("GameScene");
    }

    public IEnumerator FadeIn()
    {
        fadePanel.enabled = true;
        float elapsedTime = 0f;
        Color startColor = fadePanel.color;
        Color endColor = new Color(startColor.r, startColor.g, startColor.b, 0f);
        while (elapsedTime < fadeDuration)
        {
            elapsedTime += Time.deltaTime;
            float t = Mathf.Clamp01(elapsedTime / fadeDuration);
            fadePanel.color = Color.Lerp(startColor, endColor, t);
            yield return null;
        }
        fadePanel.color = endColor;
        // The panel stays enabled but fully transparent for 2 more seconds. If a game over comes
        // during this wait, StopAllCoroutines keeps this line from running.
        yield return new WaitForSeconds(2f);
        fadePanel.enabled = false;
    }
}
