/*
============================================================
 【Movement 脚本作用】（放大/缩小功能）
------------------------------------------------------------
本脚本用于控制【主摄像机视角】，
包括跟随角色与【摄像机画面缩放功能】
（放大 / 缩小 / 恢复默认视角）。

本脚本核心作用如下：

1. 摄像机跟随角色
   - 实时获取角色（Toko）的世界坐标
   - 让摄像机 Transform 的 X 轴位置
     与角色 X 轴位置保持一致
   - 实现横向跟随

2. 画面缩放（Zoom In / Zoom Out）
   - 通过调整【orthographicSize】实现画面缩放
   - 按 ↑ 键：画面放大
   - 按 ↓ 键：画面缩小
   - 每次调整幅度：0.025
   - 缩放范围限制在【3～5】

3. 默认视角重置
   - 按 N 键：
     摄像机立即恢复到 5（默认状态）
============================================================
*/



using UnityEngine;

public class Movement : MonoBehaviour
{
    float view_ = 5;

    GameObject player;
    Vector3 playerPos;

    public float heigh;

    void Start()
    {
        player = GameObject.Find("Toko_Attack1_1");
    }

    // 相机跟随
    void FixedUpdate()
    {
        playerPos = player.GetComponent<Transform>().position;

        // Follows the player only on X; Y is fixed at heigh and Z at -10 so the camera stays in
        // front of the 2D scene.
        gameObject.transform.position = new Vector3(playerPos.x, heigh, -10);


        // 放大
        if (Input.GetKey(KeyCode.UpArrow) && view_ > 3)
        {
            // Runs per physics step while held, so with the default 0.02 s step, 3 to 5 takes
            // about 80 steps, roughly 1.6 s.
            view_ -= 0.025f;
            // The check happens before the step, so the size can end slightly past 3 or 5 from
            // float drift.
            gameObject.GetComponent<Camera>().orthographicSize = view_;
        }

        // 缩小
        if (Input.GetKey(KeyCode.DownArrow) && view_ < 5)
        {
            view_ += 0.025f;
            gameObject.GetComponent<Camera>().orthographicSize = view_;
        }

        // 恢复默认视角
        if (Input.GetKey(KeyCode.N))
        {
            // N resets both the stored value and the camera, keeping them in sync.
            view_ = 5;
            gameObject.GetComponent<Camera>().orthographicSize = view_;
        }
    }
}
