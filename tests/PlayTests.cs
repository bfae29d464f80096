/*
 * Plays GameScene through typed commands and checks the rules its scripts keep: walking and
 * running, wrapping round the loop, rounds drawn on each wrap, Search and exitNum counting
 * progress, the train and visual anomalies and their undoing, survival deaths, the game-over fade
 * and reload, the pause menu and clearing the game. Draw forces the round under test, and Judge
 * fields are set directly where a state would take long to reach.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void ArrowsWalkShiftRunsAndThePlayerWrapsRoundTheLoop()
    {
        Enter(0);
        var walk = Find("Toko_Attack1_1").GetComponent<WalkAnimation>();
        // Walking moves 0.1 a frame: ten frames carry the player from 5 to 6, and opposite arrows
        // together cancel, leaving it still and on walkSprite[0].
        Type("RightArrow 10");
        Assert.Equal(6, Player.position.x, 3);
        Assert.Equal("walkSprite[1]", SpriteOf("Toko_Attack1_1"));
        Type("LeftArrow RightArrow 5");
        Assert.Equal(6, Player.position.x, 3);
        Assert.Equal("walkSprite[0]", SpriteOf("Toko_Attack1_1"));
        Type("RightArrow LeftShift 40");
        Assert.Equal(0.3, walk.speed, 1);
        Assert.StartsWith("runSprite[", SpriteOf("Toko_Attack1_1"));
        Assert.Equal(1, Player.localScale.x);

        // 200 frames leftwards cross the loop's left end, so the player reappears between 100 and
        // 120, now facing left.
        Type("LeftArrow 200");
        Assert.Equal(-1, Player.localScale.x);
        Assert.InRange(Player.position.x, 100, 120);
    }

    [Fact]
    public void PassingTheSearchAndWrappingDrawsTheNextRound()
    {
        Enter(3);
        HoldUntil("RightArrow LeftShift", () => Judge.Search == 2);
        Assert.InRange(Player.position.x, 28, 29);
        Draw(7, 3);
        Assert.Equal(1.005, Find("BGs_2").transform.localScale.x, 4);

        // Each pass runs past 100 and wraps below 10, which resets Search to 0 and draws a new
        // round; once anomaly 3 is gone, BGs_2 must be back at scale 1.
        for (int i = 0; i < 5 && Judge.Abnormalities && Director.abnormality == 3; i++)
        {
            HoldUntil("RightArrow LeftShift", () => Player.position.x > 100);
            HoldUntil("RightArrow LeftShift", () => Player.position.x < 10);
            Assert.Equal(0, Judge.Search);
        }
        Assert.True(!Judge.Abnormalities || Director.abnormality_level == 7);
        Assert.Equal(1, Find("BGs_2").transform.localScale.x, 4);
    }

    [Fact]
    public void GoingOnAfterANormalRoundAndBackAfterAnAnomalyRaiseTheExitCount()
    {
        Enter(0);
        // Going on past 105 in the first, normal round counts one exit, shown on Exit_0.
        HoldUntil("RightArrow LeftShift", () => Player.position.x > 105);
        Assert.Equal(1, Judge.exitNum);
        Assert.Equal("exitSprite[1]", SpriteOf("Exit_0"));

        HoldUntil("RightArrow LeftShift", () => Player.position.x < 10);
        Draw(2, 4);
        // In an anomalous round, turning back from Search 2 to 1 near the start counts the exit
        // instead, and both signs show it.
        HoldUntil("RightArrow", () => Judge.Search == 2);
        HoldUntil("LeftArrow", () => Judge.Search == 1);
        Assert.True(Player.position.x < 15);
        Assert.Equal(2, Judge.exitNum);
        Assert.Equal("exitSprite[2]", SpriteOf("Exit_0"));
        Assert.Equal("exitSprite[2]", SpriteOf("Exit_1"));
    }

    [Fact]
    public void TheTrainRunsLeftFromTheSearchUntilMinusSixtyAndTheWrapPutsItBack()
    {
        Enter(3);
        var train = Find("train1_0").transform;
        HoldUntil("RightArrow", () => Judge.Search == 3);
        Assert.True(Judge.train_move);
        // The train moves 0.1 a frame; from about 75 it needs some 1350 frames to reach -60, fewer
        // than the 1410 run, so the range shows it stops there.
        float start = train.position.x;
        Type("10");
        Assert.Equal(start - 1, train.position.x, 3);
        Type("1400");
        Assert.InRange(train.position.x, -60.1f, -60f);

        HoldUntil("RightArrow LeftShift", () => Player.position.x < 10);
        Assert.Equal(75, train.position.x);
        Assert.False(Judge.train_move);
    }

    [Fact]
    public void WallsRedden_PostersSpin_CameraShakes_AndTheNextRoundUndoesThem()
    {
        Enter(0);
        HoldUntil("RightArrow", () => Judge.Search == 2);
        Draw(1, 0);
        // Anomaly 1/0 tints walls and posters alike, red kept at 1 and green lowered; drawing 1/2
        // restores white, and ten frames turn a poster 10 degrees.
        Type("30");
        var wall = Find("BG (3)").GetComponent<SpriteRenderer>();
        Assert.True(wall.color.g < 1 && wall.color.r == 1);
        Assert.Equal(wall.color, Find("Poster1_0").GetComponent<SpriteRenderer>().color);

        Draw(1, 2);
        Assert.Equal(new Color(1, 1, 1, 1), wall.color);
        Type("10");
        var poster = Find("Poster1_0").transform;
        Assert.Equal(10, 2 * System.Math.Asin(poster.rotation.z) * 180 / System.Math.PI, 2);

        Draw(1, 3);
        Assert.Equal(Quaternion.identity, poster.rotation);
        Type("10");
        Assert.NotEqual(0f, Find("Main Camera").transform.position.y);
    }

    [Theory]
    [InlineData(0, 76)]
    [InlineData(1, 65)]
    [InlineData(2, 40.5f)]
    public void SurvivalDeathScenesEndTheGame(int abnormality, float standAt)
    {
        // Each case stands where that death scene starts (76, 65 or 40.5), then waits with no keys
        // until the director is off; the exit count falls to 0 and walking stops.
        Enter(3, survival: true);
        Judge.exitNum = 4;
        Draw(0, abnormality);
        HoldUntil("RightArrow LeftShift", () => Player.position.x > standAt);
        HoldUntil("", () => !Director.enabled, 1000);
        Assert.Equal(0, Judge.exitNum);
        Assert.False(Find("Toko_Attack1_1").GetComponent<WalkAnimation>().enabled);
    }

    [Fact]
    public void GameOverFadesToBlackAndReloadsTheGameScene()
    {
        Enter(2);
        var panel = Find("FadePanel").GetComponent<Image>();
        Assert.InRange(panel.color.a, 0.99f, 1f);
        // fadeDuration 3 is 150 frames at 0.02 s, so 155 frames leave the panel clear; 300 frames
        // of walking then take the player from 5 to 35.
        Type("155");
        Assert.Equal(0, panel.color.a);
        Type("100");
        Assert.False(panel.enabled);

        Type("RightArrow 300");
        Judge.GameOver = true;
        Type("1");
        Assert.False(Judge.GameOver);
        Assert.Equal(0, Judge.Search);
        Assert.False(Director.enabled);
        // After game over the player no longer moves, and about 75 frames in, half of 150, the
        // panel is half dark.
        Type("RightArrow 75");
        Assert.InRange(Player.position.x, 35, 35.01f);
        Assert.InRange(panel.color.a, 0.45f, 0.55f);

        var player = Find("Toko_Attack1_1");
        HoldUntil("", () => Find("Toko_Attack1_1") != player, 100);
        Assert.Equal("GameScene", Engine.sceneName);
        Assert.Equal(5, Player.position.x, 1);
        Assert.Equal(2, Judge.Difficulty);
    }

    [Fact]
    public void EscapePausesAndContinueOrQuitEndTheBreak()
    {
        Enter(2);
        Type("Escape", "RightArrow 10");
        // While PoseBG shows, walking does nothing; a second Escape or Continue resumes it at 0.1
        // a frame, and Quit returns to the menu with difficulty 0.
        Assert.Equal(5, Player.position.x);
        Assert.True(Find("PoseBG"));
        Assert.False(Director.enabled);
        Assert.False(Find("Main Camera").GetComponent<Movement>().enabled);

        Type("Escape", "RightArrow 10");
        Assert.False(Find("PoseBG"));
        Assert.Equal(6, Player.position.x, 3);

        Type("Escape", "click Continue", "RightArrow 10");
        Assert.False(Find("PoseBG"));
        Assert.Equal(7, Player.position.x, 3);
        Assert.True(Director.enabled && Find("Main Camera").GetComponent<Movement>().enabled);

        Type("Escape", "click Quit", "1");
        Assert.Equal("MenuScene", Engine.sceneName);
        Assert.Equal(0, Judge.Difficulty);
    }

    [Fact]
    public void ReturnAtExitNineByTheStairsClearsTheGame()
    {
        Enter(0);
        Judge.exitNum = 9;
        // At x = 5, Return keeps GameScene even at exit 9; past x = 54 it loads ClearScene, and
        // Return there goes back to the menu.
        Type("Return", "1");
        Assert.Equal("GameScene", Engine.sceneName);
        HoldUntil("RightArrow LeftShift", () => Player.position.x > 54);
        Type("Return", "1");
        Assert.Equal("ClearScene", Engine.sceneName);
        Type("Return", "1");
        Assert.Equal("MenuScene", Engine.sceneName);
    }
}
