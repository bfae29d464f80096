/*
 * Drives the game through the GameTest helpers and checks Judge, Director and named scene objects
 * after each step. One test walks the player between stations to check how the exit count changes
 * and what the final station looks like. Another draws many rounds at each difficulty and records
 * which anomaly levels appear. The last snapshots the named objects before each anomaly round,
 * then compares them once a normal round follows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void AWrongEndResetsTheExitCountWhichStopsAtNineOnTheFinalStation()
    {
        Enter(0);
        // Starting from 5 shows that the later 0 comes from a reset, not from the starting value.
        Judge.exitNum = 5;
        HoldUntil("RightArrow", () => Judge.Search == 2);
        // Going from Search 2 back to 1 counts as the wrong end, so exitNum must fall to 0.
        HoldUntil("LeftArrow LeftShift", () => Judge.Search == 1);
        Assert.Equal(0, Judge.exitNum);
        Assert.Equal("exitSprite[0]", SpriteOf("Exit_0"));

        HoldUntil("LeftArrow", () => Judge.Search == 0);
        Draw();
        // From 8, one correct pass must reach 9, and the exit sprite, background and hidden
        // posters then show the final station.
        Judge.exitNum = 8;
        HoldUntil("RightArrow LeftShift", () => Judge.Search == 1);
        Assert.Equal(9, Judge.exitNum);
        Assert.Equal("exitSprite[9]", SpriteOf("Exit_1"));
        Assert.Equal("BgSprite[0]", SpriteOf("BG2_0"));
        Assert.Equal("BgSprite[1]", SpriteOf("BG (6)"));
        Assert.False(Find("Poster1_0").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("Poster2_0").GetComponent<SpriteRenderer>().enabled);

        // At count 9, none of 30 forced draws may produce an anomaly.
        for (int i = 0; i < 30; i++)
        {
            Judge.Change = true;
            Type("1");
            Assert.False(Judge.Abnormalities);
        }
        // Holding right until x falls below 10 catches the position wrapping; Search returns to 0
        // while exitNum stays 9.
        HoldUntil("RightArrow LeftShift", () => Player.position.x < 10);
        HoldUntil("RightArrow LeftShift", () => Player.position.x > 110);
        Assert.Equal(0, Judge.Search);
        Assert.Equal(9, Judge.exitNum);
    }

    [Fact]
    public void EachDifficultyDrawsItsLevelsAndLevelZeroOnlyInSurvivalMode()
    {
        Enter(0);
        // Each tuple gives the difficulty, the survival flag and the sorted levels that must
        // appear; for example, difficulty 1 must show exactly levels 1 to 4.
        foreach (var (difficulty, survival, levels) in new[] {
            (0, false, "1 2"), (1, false, "1 2 3 4"), (2, false, "1 2 3 4 5 6"), (3, false, "7"), (3, true, "0 7") })
        {
            Judge.Difficulty = difficulty;
            Judge.SurvivalMode = survival;
            var seen = new SortedSet<int>();
            // The test relies on 400 draws being enough, so a level missed by chance fails it.
            for (int i = 0; i < 400; i++)
            {
                Judge.Change = true;
                Type("1");
                if (Judge.Abnormalities)
                {
                    seen.Add(Director.abnormality_level);
                }
            }
            Assert.Equal(levels, string.Join(" ", seen));
        }
    }

    /// <summary>
    /// The eleven flood5_0 entries are numbered 0 to 10 by Range(0, 11).
    /// </summary>
    static readonly string[] Names = new[] {
        "Main Camera", "Toko_Attack1_1", "Toko_Attack1_1_mirror", "Exit_0", "Exit_1", "BG (3)", "BG (4)", "BG (5)",
        "BG (6)", "BG (7)", "BG (8)", "BG (9)", "BG2_0", "BGs_2", "Poster1_0", "Poster2_0", "Poster3_0", "add_6",
        "doll3_0", "doll3_2_0", "doll3_3_0", "door2_0", "train1_0", "train1_broken_0", "train1_vehicle_0",
        "Crack1_0", "flood1_0", "Floods", "Glass" }.Concat(Enumerable.Range(0, 11).Select(i => $"flood5_0 ({i})")).ToArray();

    // Every case of every level, drawn after a normal round and followed by another, leaves the
    // scene as it found it, but where ResetCondition sets its own values: the train's sortingOrder
    // back to 1 or 2. The train's place is put back by the next wrap.
    [Fact]
    public void EachAnomalyIsUndoneBeforeTheNextRoundIsDrawn()
    {
        var lingering = new Dictionary<string, string[]> {
            ["0/2"] = new[] { "train1_0" }, ["1/4"] = new[] { "train1_0" }, ["2/6"] = new[] { "train1_0" } };
        var undone = new HashSet<string>();
        string drawn = null;
        string[] before = null, state = null;
        Enter(2, survival: true);
        foreach (var (difficulty, cases) in new[] { (2, 35), (3, 44) })
        {
            Judge.Difficulty = difficulty;
            // undone counts across both difficulties, so difficulty 3 only has to add the 9 cases
            // past 35; each difficulty is capped at 20000 draws.
            for (int i = 0; i < 20000 && undone.Count < cases; i++)
            {
                // A snapshot is taken only after a normal round, so before holds the scene as it
                // was just before the anomaly.
                state = drawn == null ? Names.Select(Program.Show).ToArray() : null;
                Judge.Change = true;
                Type("1");
                if (before != null && !Judge.Abnormalities)
                {
                    var changed = Names.Where((name, n) => Program.Show(name) != before[n]);
                    // Only the names listed for the drawn case may differ from the snapshot.
                    Assert.Subset(lingering.GetValueOrDefault(drawn, new string[0]).ToHashSet(), changed.ToHashSet());
                    undone.Add(drawn);
                    if (drawn == "1/4")
                    {
                        Assert.Equal(1, Find("train1_0").GetComponent<SpriteRenderer>().sortingOrder);
                    }
                }
                // before keeps the snapshot only when this round drew an anomaly, keyed as
                // "level/case".
                drawn = Judge.Abnormalities ? Director.abnormality_level + "/" + Director.abnormality : null;
                before = drawn != null ? state : null;
            }
        }
        // All 44 distinct cases must have been drawn and undone.
        Assert.Equal(44, undone.Count);
    }
}
