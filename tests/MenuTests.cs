/*
 * Drives MenuScene by typed keys: the selector moves between four difficulty rows, each shown by
 * its detail sprite, and Return starts GameScene with that difficulty and the exit count reset; S
 * toggles survival mode and its switch sprite, which the menu turns off when it opens.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void ArrowsPickADifficultyWithinItsRowsAndReturnStartsTheGame()
    {
        Judge.exitNum = 4;
        var select = Find("Select").transform;
        Type("UpArrow");
        Assert.Equal(0, select.position.y, 3);
        // Rows are 1.5 apart, at y 0, -1.5, -3 and -4.5; the fourth DownArrow shows the bottom row
        // stays put, as the first UpArrow showed for the top.
        Type("DownArrow", "DownArrow", "DownArrow", "DownArrow");
        Assert.Equal(-4.5, select.position.y, 3);
        Assert.Equal("detailSprite[3]", SpriteOf("UI_Difficulty_1_0"));
        Type("UpArrow");
        Assert.Equal(-3, select.position.y, 3);
        Assert.Equal("detailSprite[2]", SpriteOf("UI_Difficulty_1_0"));

        Type("Return", "1");
        Assert.Equal("GameScene", Engine.sceneName);
        Assert.Equal(2, Judge.Difficulty);
        Assert.Equal(0, Judge.exitNum);
    }

    [Fact]
    public void SFlipsSurvivalModeAndItsSwitchWhichOpensOff()
    {
        Judge.SurvivalMode = true;
        Type("1");
        Assert.False(Judge.SurvivalMode);
        Type("S");
        Assert.True(Judge.SurvivalMode);
        Assert.Equal("survivalSprite[1]", SpriteOf("SurvivalMode_0"));
        Type("S");
        Assert.False(Judge.SurvivalMode);
        Assert.Equal("survivalSprite[0]", SpriteOf("SurvivalMode_0"));
    }
}
