/*
 * Covers the menu scene and what survives scene loads: the copied save file, the single XMLmanager
 * and the first intro object, plus star display, loading bar, music, layout, scrolling, quitting
 * and the console player, each from a fresh Game.Start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void FirstStartCopiesAndPrintsTheBundledInfoAndMakesOneXmlManager()
    {
        // Without a saved file the bundled one is copied byte for byte and printed; after a trip
        // to the lesson and back there is still one XMLmanager clone.
        Start(saved: false);
        Assert.Equal(File.ReadAllBytes(Application.streamingAssetsPath + "/info.xml"), File.ReadAllBytes(SavedPath));
        Assert.Contains("<info><dz>0</dz>", output.ToString());
        Open("game1");
        Click("home");
        Assert.Single(Engine.objects, g => g.name == "XMLmanager(Clone)");
    }

    [Fact]
    public void LaterStartKeepsTheSavedFile()
    {
        Start(dz: 5, level: 3);
        string saved = File.ReadAllText(SavedPath);
        Engine.Reset();
        Engine.Load(0);
        Frames(1);
        Assert.Equal(saved, File.ReadAllText(SavedPath));
        Assert.DoesNotContain("windows", output.ToString());
    }

    [Fact]
    public void MenuShowsTheSavedStarsAtMost47AndAgainAfterEachLoad()
    {
        Start(dz: 3, level: 5);
        // Three stars give three children under dzcreate, and the level list holds the saved 5
        // followed by 1 and 1.
        Frames(10);
        Assert.Equal(3, Find("dzcreate").transform.childCount);
        Assert.Equal(new[] { "5", "1", "1" }, XMLmanager.instance.levelnumlist);
        Start(dz: 60);
        // 60 stars still give 47 children; after a trip to game3 and back the text shows 60 and at
        // least 47 children exist.
        Frames(60);
        Assert.Equal(47, Find("dzcreate").transform.childCount);
        Open("game3");
        Click("home");
        Frames(60);
        Assert.Equal("60", Get<Text>("dzcount").text);
        Assert.True(Find("dzcreate").transform.childCount >= 47);
    }

    [Fact]
    public void ChapterButtonsAndUImanagerLoadTheirScenes()
    {
        Start();
        Open("game1");
        Assert.NotNull(Find("manager1"));
        Open("home");
        Open("game2");
        Assert.NotNull(Find("ball"));
        UImanager.instance.loadscene(0);
        Frames(2);
        Open("game3");
        Assert.NotNull(Find("manager3"));
        UImanager.instance.loadscene(2);
        Frames(1);
        Assert.NotNull(Find("ball"));
    }

    [Fact]
    public void OnlyTheFirstIntroIsKeptAndTheReturnCopyHidesItsPanel()
    {
        Start();
        var first = Find("hideshow");
        Open("game1");
        Open("home");
        var copies = GameObject.FindGameObjectsWithTag("hideshow");
        // After a return there are two intro objects: the first keeps its panel shown, the new
        // copy hides its own, and the next load leaves only the first.
        Assert.Equal(2, copies.Length);
        Assert.True(first.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(copies.Single(g => g != first).transform.GetChild(0).gameObject.activeSelf);
        Open("game1");
        Assert.Equal(new[] { first }, GameObject.FindGameObjectsWithTag("hideshow"));
    }

    [Fact]
    public void LoadingBarFillsThenHides()
    {
        Start();
        // The bar is between 0.4 and 0.6 after 60 frames and hidden by 130.
        Frames(60);
        Assert.InRange(Get<Slider>("Slider").value, 0.4f, 0.6f);
        Frames(70);
        Assert.False(Find("loading").activeSelf);
    }

    [Fact]
    public void MusicFadesInToFullVolume()
    {
        Start();
        // Volume is between 0.3 and 0.5 after 500 frames and exactly 1 after 1300.
        Frames(500);
        Assert.InRange(Get<AudioSource>("Main Camera").volume, 0.3f, 0.5f);
        Frames(800);
        Assert.Equal(1, Get<AudioSource>("Main Camera").volume);
    }

    [Fact]
    public void AudioButtonPlaysItsClip()
    {
        Start();
        Click("audio");
        Assert.True(Get<AudioSource>("audio").isPlaying);
    }

    [Fact]
    public void CanvasScalerFollowsHeightOnWideScreensAndWidthOnNarrowOnes()
    {
        Start();
        Assert.Equal(1, Get<CanvasScaler>("Canvas").matchWidthOrHeight);
        (Screen.width, Screen.height) = (600, 800);
        Engine.Load(0);
        Assert.Equal(0, Get<CanvasScaler>("Canvas").matchWidthOrHeight);
    }

    [Fact]
    public void BackgroundScrollsLeftAndSnapsBack()
    {
        Start();
        Frames(98);
        // After 98 frames BG2 is at 15 and BG at -1485, 1500 apart; the 99th frame puts them back
        // at 1500 and 0.
        Assert.Equal(15, Find("BG2").transform.position.x);
        Assert.Equal(-1485, Find("BG").transform.position.x);
        Frames(1);
        Assert.Equal(1500, Find("BG2").transform.position.x);
        Assert.Equal(0, Find("BG").transform.position.x);
    }

    [Fact]
    public void EscapeQuitsOnAndroidOnly()
    {
        Start();
        Input.keys.Add(KeyCode.Escape);
        Frames(1);
        Assert.False(Engine.quit);
        Application.platform = RuntimePlatform.Android;
        Input.keys.Add(KeyCode.Escape);
        Frames(1);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayerAnswersWrongNamesAndInactiveButtonsAndGoesOn()
    {
        Start();
        Engine.Reset();
        // The entry point reads the scripted console: an unknown name, a click on the hidden next
        // and a show command each print a line, and the run goes on to quit.
        Console.SetIn(new StringReader("click nosuch\nclick game1\nframes\nclick next\nshow point\nquit\n"));
        typeof(Scenes).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        var lines = output.ToString().Split('\n');
        Assert.Contains("no object named nosuch", lines);
        Assert.Contains("next is inactive or not interactable", lines);
        Assert.Contains(lines, line => line.StartsWith("point, active"));
    }
}
