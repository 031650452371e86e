/*
 * Drives the lesson scene, game1, and checks drawing, tracing, cards, stars and saving. Every test
 * calls Lesson, which goes through Game.Start (new save folder, engine reset, Random seeded with
 * 7, menu loaded), so card shuffles repeat from run to run. The helpers feed input as the engine
 * reads it: mouse fields plus one frame per stroke point, and trigger Enter and Exit pairs on
 * named checkpoints.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LessonTests
{
    static void Lesson(int level = 1, int dz = 0)
    {
        Start(dz, level);
        Open("game1");
    }

    /// <summary>
    /// Pixels are stored row by row, so (x, y) sits at y times the texture width plus x.
    /// </summary>
    static Color Drawn(int x, int y)
    {
        var texture = Get<Image>("canva").sprite.texture;
        return texture.shown[y * texture.width + x];
    }

    static void Press(float x, float y)
    {
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(x, y, 0);
        Frames(1);
    }

    /// <summary>
    /// Each checkpoint gets Enter then Exit against the object named point, each followed by its
    /// own frame, in the order given.
    /// </summary>
    static void Trace(params string[] points)
    {
        foreach (var point in points)
        {
            Touch(point, "point", "Enter");
            Touch(point, "point", "Exit");
        }
    }

    static void ShowEnd()
    {
        Find("over").SetActive(true);
        Frames(1);
    }

    [Fact]
    public void LessonLoadsTheSavedLevelsLetterAndShufflesTheCards()
    {
        Lesson(level: 2);
        Assert.Equal(new[] { "letter/p", "图片/p", "汉字/p", "笔画/p", "write/p", "letter/p" },
            new[] { "pinyin", "picture", "hanzi", "bihua", "write", "letter" }.Select(name => Get<Image>(name).sprite.name));
        Assert.Equal("audio/game12/p", Get<AudioSource>("manager1").clip.name);
        Assert.Equal("p(Clone)", Find("write").transform.GetChild(0).name);
        // The six cards take x positions 120 apart from -300 to 300; the unsorted order shows a
        // shuffle, and the seed of 7 keeps it fixed.
        var places = Enumerable.Range(0, 6).Select(i => Find("card" + i).transform.position.x).ToArray();
        Assert.Equal(new float[] { -300, -180, -60, 60, 180, 300 }, places.OrderBy(x => x));
        Assert.NotEqual(places.OrderBy(x => x), places);
        // A saved level past the last one, 47, still shows the last letter, ong.
        Lesson(level: 50);
        Assert.Equal("letter/ong", Get<Image>("pinyin").sprite.name);
    }

    [Fact]
    public void DrawingPaintsRoundStrokesBetweenTheLastTwoPointsAndReleaseStartsANewOne()
    {
        Lesson();
        Press(200, 300);
        Press(400, 300);
        // With points (200,300) and (400,300) the midpoint is inked and so is (400,334), 34 below
        // the end point, while (430,330), about 42 away, keeps the background 0.95: the round
        // tip's radius lies between those distances.
        Assert.Equal(0, Drawn(300, 300).r);
        Assert.Equal(0, Drawn(400, 334).r);
        Assert.Equal(0.95f, Drawn(430, 330).r);
        // Releasing ends the stroke, so (500,200), on the way from (400,300) to (600,100), stays
        // blank: no segment joins the old and new strokes.
        Input.mouseUp = true;
        Frames(1);
        Press(600, 100);
        Press(650, 100);
        Assert.Equal(0, Drawn(600, 100).r);
        Assert.Equal(0.95f, Drawn(500, 200).r);
        // (10,100) staying blank shows the stroke from (650,100) to (790,100) is clipped at the
        // right edge instead of spilling into the far end of a row.
        Press(790, 100);
        Assert.Equal(0, Drawn(799, 100).r);
        Assert.Equal(0.95f, Drawn(10, 100).r);
    }

    [Fact]
    public void TracingInOrderGivesAStarThenClearsTheDrawingAndMovesUp()
    {
        Lesson();
        Press(380, 300);
        Press(400, 300);
        Trace("p0", "p1", "p2");
        Assert.Equal(1, XMLmanager.instance.dznum);
        Assert.Equal("audio/win", Get<AudioSource>("Canvas").clip.name);
        Assert.True(Get<AudioSource>("Canvas").isPlaying);
        // The ink is still there after 48 frames and gone after the 49th; within 100 more the
        // game11 panel has risen to about 600.
        Frames(48);
        Assert.Equal(0, Drawn(400, 300).r);
        Frames(1);
        Assert.True(Drawn(400, 300).r >= 1);
        Frames(100);
        Assert.InRange(Find("game11").transform.position.y, 599, 600);
    }

    [Fact]
    public void SkippedPointPlaysTheErrorClipMovesUpAndReloadsTheLesson()
    {
        Lesson();
        var first = manager1.instance;
        // Skipping p1 plays the error clip and gives no star; the panel still rises, and 30 frames
        // later the old manager1 compares equal to null, as destroyed objects do, while a new one
        // exists.
        Trace("p0", "p2");
        Assert.Equal("audio/zxyx", Get<AudioSource>("Canvas").clip.name);
        Assert.Equal(0, XMLmanager.instance.dznum);
        Frames(200);
        Assert.InRange(Find("game11").transform.position.y, 599, 600);
        Assert.True(first != null);
        Frames(30);
        Assert.True(first == null && manager1.instance != null);
    }

    [Fact]
    public void RightCardShowsTheLetterGivesAStarFadesAndMovesUpOnce()
    {
        Lesson(level: 29);
        Assert.Equal("ü", Find("card0").transform.GetChild(0).GetComponent<Text>().text);
        Assert.DoesNotContain("ü", Enumerable.Range(1, 5).Select(i => Find("card" + i).transform.GetChild(0).GetComponent<Text>().text));
        Click("card0");
        Click("card0");
        Assert.Equal(1, XMLmanager.instance.dznum);
        Assert.True(Get<AudioSource>("Main Camera").isPlaying && Get<AudioSource>("Canvas").isPlaying);
        // card0 is nearly transparent after 59 frames, and 50 frames later game2 has started
        // upward.
        Frames(59);
        Assert.InRange(Get<Image>("card0").color.a, 0, 0.02f);
        Frames(50);
        Assert.True(Find("game2").transform.position.y > 0);
    }

    [Fact]
    public void WrongCardTakesAStarOnceAndThePanelTakesNoNewMoveWhileMoving()
    {
        Lesson(dz: 5);
        Click("card1");
        Click("card1");
        Assert.Equal(4, XMLmanager.instance.dznum);
        // A move ordered while the panel is still rising is ignored, so it ends near 600.
        Get<Updown>("game2").cmddown();
        Frames(100);
        Assert.InRange(Find("game2").transform.position.y, 599, 600);
    }

    [Fact]
    public void NextShowsAfterTwoChecksSavesAndMovesToTheNextLetter()
    {
        Lesson(dz: 3);
        Find("manager1").SendMessage("adddz", 1);
        Assert.Equal("4", Get<Text>("dzcount").text);
        Find("next").SendMessage("checkover", null);
        Assert.False(Find("next").activeSelf);
        Find("next").SendMessage("checkover", null);
        Frames(1);
        Open("next");
        Assert.Equal("4", Saved("dz"));
        Assert.Equal("2", Saved("mode[@id='0']/level"));
        Assert.Equal("letter/p", Get<Image>("pinyin").sprite.name);
    }

    [Fact]
    public void NextAtTheLastLevelShowsTheEndScreenAndStoresLevelOne()
    {
        Lesson(level: 47);
        Find("next").SendMessage("checkover", null);
        Find("next").SendMessage("checkover", null);
        Frames(1);
        Click("next");
        Assert.True(Find("over").activeSelf);
        Assert.Equal("1", Saved("mode[@id='0']/level"));
    }

    [Fact]
    public void EndScreenShowsTheScoreAndTheBandsImagesAndClip()
    {
        // 65 stars pick the images numbered 2 and the win clip, 40 stars the lose clip and no left
        // sprite, so the band border lies between 40 and 65.
        Lesson(dz: 65);
        ShowEnd();
        Assert.Equal("65", Get<Text>("score").text);
        Assert.Equal("结束界面/左2", Get<Image>("left").sprite.name);
        Assert.Equal("结束界面/右2", Get<Image>("right").sprite.name);
        Assert.Equal("audio/game1/win", Get<AudioSource>("Canvas").clip.name);
        Lesson(dz: 40);
        ShowEnd();
        Assert.Equal("audio/game1/lose", Get<AudioSource>("Canvas").clip.name);
        Assert.Null(Get<Image>("left").sprite);
    }

    [Fact]
    public void OvernextUnlocksTheRunnerInTheMenuAndLoadsIt()
    {
        // game2 is not interactable while mode 1 is locked; overnext clears that lock and loads
        // the runner, and back in the menu game2 is enabled while game3 is not.
        Lesson(level: 47);
        Open("home");
        Assert.False(Get<Button>("game2").interactable);
        Open("game1");
        ShowEnd();
        Open("overnext");
        Assert.Equal("0", Saved("mode[@id='1']/locked"));
        Assert.NotNull(Find("ball"));
        UImanager.instance.loadscene(0);
        Frames(2);
        Assert.True(Get<Button>("game2").interactable);
        Assert.False(Get<Button>("game3").interactable);
    }

    [Fact]
    public void RestartStoresLevelOneAndNoStarsAndReloadsTheLesson()
    {
        Lesson(level: 5, dz: 10);
        ShowEnd();
        Open("restart");
        Assert.Equal("1", Saved("mode[@id='0']/level"));
        Assert.Equal("0", Saved("dz"));
        Assert.Equal("letter/b", Get<Image>("pinyin").sprite.name);
    }

    [Fact]
    public void ShareSavesANewScreenCaptureEachClick()
    {
        Lesson();
        ShowEnd();
        Click("share");
        Click("share");
        foreach (var shot in new[] { "/screencapture1.png", "/screencapture2.png" })
        {
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(Application.persistentDataPath + shot).Take(4));
        }
    }

    [Fact]
    public void HomeLoadsTheMenu()
    {
        Lesson();
        Open("home");
        Assert.NotNull(Find("btngroup"));
    }
}
