using System;
using UnityEngine;
using Xunit;

// Judge and the stand-in's scene are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh MenuScene, with Judge as a new game has it, and plays through the
// start program's typed commands.
public abstract class GameTest
{
    protected GameTest()
    {
        Judge.Abnormalities = false;
        Judge.Back = false;
        Judge.exitNum = 0;
        Judge.Search = 0;
        Judge.Change = false;
        Judge.Chase = true;
        Judge.Difficulty = 0;
        Judge.train_move = false;
        Judge.SurvivalMode = false;
        Judge.GameOver = false;
        Program.Start();
    }

    protected static void Type(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Command(command);
        }
    }

    // Picks the difficulty in the menu, survival mode on or off, and runs GameScene's first frame.
    protected static void Enter(int difficulty, bool survival = false)
    {
        for (int i = 0; i < difficulty; i++)
        {
            Type("DownArrow");
        }
        if (survival)
        {
            Type("S");
        }
        Type("Return", "1");
    }

    // Holds the keys a frame at a time until done, at most that many frames.
    protected static void HoldUntil(string keys, Func<bool> done, int frames = 3000)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Type(keys + " 1");
        }
        Assert.True(done(), "not reached while holding " + keys);
    }

    // Asks for new rounds the way the code does until that anomaly comes up; no level, a normal round.
    protected static void Draw(int? level = null, int abnormality = 0)
    {
        for (int i = 0; i < 3000; i++)
        {
            Judge.Change = true;
            Type("1");
            if (level == null ? !Judge.Abnormalities
                : Judge.Abnormalities && Director.abnormality_level == level && Director.abnormality == abnormality)
            {
                return;
            }
        }
        Assert.Fail("round not drawn: " + level + "/" + abnormality);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string SpriteOf(string name) => Find(name).GetComponent<SpriteRenderer>().sprite?.name;

    protected static GameDirector Director => Find("GameDirector_0").GetComponent<GameDirector>();

    protected static Transform Player => Find("Toko_Attack1_1").transform;
}
