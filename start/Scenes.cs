// Lays out the game's three scenes in code, as shared/scenes.md lists them: the objects that the
// scripts find, with their components and inspector values. The art is blank placeholder sprites
// named after their slot, e.g. `train[7]`.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load calls this through Engine.layOut right after dropping every object of the old scene,
/// so each load builds its objects anew; a name outside these three cases leaves the scene empty.
/// </summary>
public static class Scenes
{
    public static void LayOut(string name)
    {
        switch (name)
        {
            case "MenuScene": MenuScene(); break;
            case "GameScene": GameScene(); break;
            case "ClearScene": new GameObject("ClearDirector").AddComponent<ClearDirector>(); break;
        }
    }

    static void MenuScene()
    {
        // Select gets no components beyond its Transform; MenuTests read its y as the chosen row.
        new GameObject("Select");
        var menu = new GameObject("MenuDirector").AddComponent<MenuDirector>();
        menu.detailSprite = Sprites("detailSprite", 4);
        menu.survivalSprite = Sprites("survivalSprite", 2);
        // Both menu renderers open on slot 0 of their arrays, which MenuTests treat as survival
        // mode off.
        Renderer("UI_Difficulty_1_0", menu.detailSprite[0]);
        Renderer("SurvivalMode_0", menu.survivalSprite[0]);
    }

    static void GameScene()
    {
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;
        // Movement.heigh = 0 is the height CameraTests expect the camera back at after a shaking
        // round.
        camera.AddComponent<Movement>().heigh = 0;

        Sprite[] walkSprite = Sprites("walkSprite", 7), runSprite = Sprites("runSprite", 9);
        // The player and its mirror both start at x = 5, the position PlayTests read before any
        // key.
        foreach (var player in new[] { "Toko_Attack1_1", "Toko_Attack1_1_mirror" })
        {
            Renderer(player, walkSprite[0], 5);
            var walk = GameObject.Find(player).AddComponent<WalkAnimation>();
            walk.walkSprite = walkSprite;
            walk.runSprite = runSprite;
        }

        // Each array holds fresh sprites named after slot and index, so SpriteOf tells which frame
        // a script picked, e.g. exitSprite[2] after two counted exits.
        var director = new GameObject("GameDirector_0").AddComponent<GameDirector>();
        director.exitSprite = Sprites("exitSprite", 10);
        director.BgSprite = Sprites("BgSprite", 2);
        director.train = Sprites("train", 8);
        director.poster_1 = Sprites("poster_1", 5);
        director.poster_2 = Sprites("poster_2", 6);
        director.poster_3 = Sprites("poster_3", 2);
        director.poster_4 = Sprites("poster_4", 5);
        director.door = Sprites("door", 7);
        director.doll = Sprites("doll", 5);
        director.water = Sprites("water", 6);

        Renderer("Exit_0", director.exitSprite[0]);
        Renderer("Exit_1", director.exitSprite[0]);
        foreach (var wall in new[] { "BG (3)", "BG (4)", "BG (5)", "BG (6)", "BG (7)", "BG (8)", "BG (9)", "BG2_0" })
        {
            Renderer(wall, null);
        }
        new GameObject("BGs_2");
        Renderer("Poster1_0", director.poster_1[0]).transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Renderer("Poster2_0", director.poster_2[0]).transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Renderer("Poster3_0", director.poster_4[0]).transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Renderer("add_6", director.poster_3[0]);
        Renderer("doll3_0", director.doll[0]);
        // doll3_2_0 sits at (79, -1.7); it, doll3_3_0, train1_vehicle_0 and flood1_0 start with
        // their renderers off.
        Renderer("doll3_2_0", null, 79, -1.7f).enabled = false;
        Renderer("doll3_3_0", null).enabled = false;
        Renderer("door2_0", director.door[0]);
        // The train starts at x = 75, drawn at order 2 and four times its sprite size; PlayTests
        // expect a wrap to put it back at 75.
        var train = Renderer("train1_0", director.train[0], 75);
        train.sortingOrder = 2;
        train.transform.localScale = new Vector3(4, 4, 1);
        new GameObject("train1_broken_0").transform.position = new Vector3(15, 0, 0);
        Renderer("train1_vehicle_0", null).enabled = false;
        new GameObject("Crack1_0").transform.localScale = new Vector3(0.3f, 0, 1);
        Renderer("flood1_0", director.water[0]).enabled = false;
        new GameObject("Floods");
        // i runs 0 to 10 inclusive: 11 objects, flood5_0 (0) to flood5_0 (10), all at the origin
        // showing water[4].
        for (int i = 0; i <= 10; i++)
        {
            Renderer("flood5_0 (" + i + ")", director.water[4]);
        }
        new GameObject("Glass");
        // PoseBG is an empty object; Program.Click finds it only while it is active, as it is when
        // laid out.
        new GameObject("PoseBG");
        new GameObject("PoseDirector").AddComponent<PoseDirector>();

        // The panel opens opaque black; at 0.02 s a frame, fadeDuration 3 spans 150 frames, and
        // PlayTests expect it clear after 155.
        var fade = new GameObject("FadePanel");
        var gameOver = fade.AddComponent<GameOver>();
        gameOver.fadePanel = fade.AddComponent<Image>();
        gameOver.fadePanel.color = new Color(0, 0, 0, 1);
        gameOver.fadeDuration = 3;
    }

    /// <summary>
    /// Places the object at (x, y, 0) and returns the renderer so callers can hide it or set its
    /// order and scale.
    /// </summary>
    static SpriteRenderer Renderer(string name, Sprite sprite, float x = 0, float y = 0)
    {
        var renderer = new GameObject(name).AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        renderer.transform.position = new Vector3(x, y, 0);
        return renderer;
    }

    /// <summary>
    /// Sprites("door", 7), for example, gives door[0] to door[6].
    /// </summary>
    static Sprite[] Sprites(string slot, int count) =>
        Enumerable.Range(0, count).Select(i => new Sprite { name = slot + "[" + i + "]" }).ToArray();
}
