/*
 * Drives the listening scene, game3, from a fresh Game.Start; Card and Letter read the three cards
 * under humen by child index, so they follow the order the slide leaves the children in.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ListeningTests
{
    static void Listening()
    {
        Start();
        Open("game3");
    }

    static Transform Card(int index) => Find("humen").transform.GetChild(index);

    static string Letter(int index) => Card(index).GetChild(0).GetComponent<Text>().text;

    [Fact]
    public void BeforeAndAfterWrapAndSlideTheIncomingCardWithItsLetter()
    {
        Listening();
        Click("before");
        // Stepping back from the first letter wraps to index 46, ong; after the slide the moved
        // card h2 comes first and the three sit at x -300, 0 and 300.
        Assert.Equal(46, manager3.instance.index);
        Assert.Equal("audio/game3/ong", Get<AudioSource>("manager3").clip.name);
        Frames(100);
        Assert.Equal(new[] { "h2", "h0", "h1" }, Enumerable.Range(0, 3).Select(i => Card(i).name));
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i * 300 - 300, Card(i).position.x, 1.0);
        }
        Assert.Equal("ong", Letter(1));
        Click("after");
        Frames(100);
        Assert.Equal(0, manager3.instance.index);
        Assert.Equal("b", Letter(1));
        // Stepping back from 29 to 28 shows ü at once on the incoming card at child 0.
        manager3.instance.index = 29;
        Click("before");
        Assert.Equal("ü", Letter(0));
    }

    [Fact]
    public void PlayCountsTheDistinctLettersHeardAndAt47ShowsTheWinPanel()
    {
        Listening();
        Click("play");
        Click("play");
        Assert.True(Get<AudioSource>("manager3").isPlaying);
        Assert.Equal("1/47", Get<Text>("count").text);
        // Letters 1 to 45 plus b make 46 heard; the wrap to ong and one play reach 47/47. The save
        // is set to locked 1 first so the unlock written at 47 shows, and the win panel appears on
        // the 99th frame, not the 98th.
        manager3.instance.readed.AddRange(Scenes.letters.Skip(1).Take(45));
        Click("before");
        Frames(100);
        File.WriteAllText(SavedPath, File.ReadAllText(SavedPath).Replace("<locked>0</locked>", "<locked>1</locked>"));
        Click("play");
        Assert.Equal("47/47", Get<Text>("count").text);
        Assert.Equal("0", Saved("mode[@id='0']/locked"));
        Frames(98);
        Assert.False(Find("vic").activeSelf);
        Frames(1);
        Assert.True(Find("vic").activeSelf);
    }

    [Fact]
    public void WinPanelPlaysItsClipAndItsButtonsAndHomeLoadScenes()
    {
        Listening();
        Find("vic").SetActive(true);
        Assert.Equal("audio/game3tips/over", Get<AudioSource>("Canvas").clip.name);
        Assert.True(Get<AudioSource>("Canvas").isPlaying);
        Frames(1);
        Open("again");
        Assert.NotNull(Find("manager1"));
        Open("home");
        Open("game3");
        Find("vic").SetActive(true);
        Frames(1);
        Open("menu");
        Assert.NotNull(Find("btngroup"));
        Open("game3");
        Open("home");
        Assert.NotNull(Find("btngroup"));
    }
}
