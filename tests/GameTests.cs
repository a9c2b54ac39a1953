using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void OpeningTheBookStopsTimeAndShowsTheFirstSpread()
    {
        Host.Clear();
        var book = new GameObject("Book").AddComponent<Book>();
        book.pageText = new[] { book.gameObject.AddComponent<Text>(), new GameObject("right").AddComponent<Text>() };
        book.pageNumberText = new[] { new GameObject("left number").AddComponent<Text>(), new GameObject("right number").AddComponent<Text>() };

        Host.Frame(0.1f);

        Assert.Equal(0, Time.timeScale);
        Assert.StartsWith("Battle for power", book.pageText[0].text);
        Assert.StartsWith("There is the prophecy", book.pageText[1].text);
        Assert.Equal(new[] { "page 1", "page 2" }, new[] { book.pageNumberText[0].text, book.pageNumberText[1].text });
    }

    private static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        Program.Run(new StringReader(string.Join("\n", commands)), output);
        return output.ToString().Split(output.NewLine);
    }

    // What the screen shows: the start, then one line a command.
    private static string[] Screens(string[] lines) => lines.Where(l => l.StartsWith("thought ")).ToArray();

    [Fact]
    public void TheCameraOrbitsThePlayerStopsAtTheUpperLimitAndIsPushedInByTheWall()
    {
        var screens = Screens(Play("mouse -5 0", "mouse -7 0", "mouse 0 -20"));

        Assert.EndsWith("camera (5.00, 0.00, 0.00)", screens[0]);
        Assert.EndsWith("camera (4.39, 0.00, 2.40)", screens[1]);
        Assert.EndsWith("camera (1.36, 0.00, 3.50)", screens[2]);
        Assert.EndsWith("camera (0.31, 4.93, 0.79)", screens[3]);
    }

    [Fact]
    public void AnItemIsPickedUpWithEWhileThePlayerIsInItsTrigger()
    {
        var screens = Screens(Play("enter page1", "leave page1", "enter page1", "key E", "enter flashlight", "key E", "enter book", "key E", "key Q"));

        Assert.Contains("prompts none", screens[0]);
        Assert.Contains("prompts page1", screens[1]);
        Assert.Contains("prompts none", screens[2]);
        Assert.StartsWith("thought \"Yes... This looks like a page for the book!\"", screens[4]);
        Assert.Equal(2, Book.foundPages);
        Assert.DoesNotContain(Host.objects, o => o.name is "page1" or "flashlight" or "book");
        Assert.Contains("panel [flashlight] [book] [(empty)] [(empty)]", screens[9]);
    }

    [Fact]
    public void QOpensAndClosesTheInventoryAndFTogglesTheFlashlightOnceItIsPickedUp()
    {
        var lines = Play("key Q", "key Q", "key F", "key X", "enter flashlight", "key E", "key F", "key F");
        var screens = Screens(lines);

        Assert.Contains("panel [(empty)] [(empty)] [(empty)] [(empty)] | prompts none | light off | time 0", screens[1]);
        Assert.Contains("prompts none | light off | time 1", screens[2]);
        Assert.DoesNotContain("panel", screens[2]);
        Assert.Contains("light off", screens[3]);
        Assert.Contains("\"key X\" is not a command", lines);
        Assert.Contains("light on", screens[6]);
        Assert.Contains("light off", screens[7]);
    }

    [Fact]
    public void AThoughtIsShownWithASoundAndClearedAfterTenSecondsOfGameTime()
    {
        const string zone = "thought \"It is so dark in here... I need some light.\"";
        var lines = Play("enter zone", "wait 11", "enter zone", "key Q", "wait 11");
        var screens = Screens(lines);

        Assert.StartsWith(zone, screens[1]);
        Assert.Contains(lines, l => l.StartsWith("sound: "));
        Assert.StartsWith("thought \"\"", screens[2]);
        Assert.StartsWith(zone, screens[5]);
    }
}
