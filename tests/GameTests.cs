/*
 * Drives the example program with scripted commands and checks the printed screen lines. Play
 * returns every printed line, including sound lines and rejection messages. Screens keeps only the
 * screen lines, so screens[n] follows the nth accepted command; a rejected line shifts later
 * indices.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        Program.Run(new StringReader(string.Join("\n", commands)), output);
        // Splitting on the writer's NewLine recovers the WriteLine lines, plus an empty string
        // after the last one.
        return output.ToString().Split(output.NewLine);
    }

    // What the screen shows: the start, then one line a command.
    private static string[] Screens(string[] lines) => lines.Where(l => l.StartsWith("thought ")).ToArray();

    [Fact]
    public void TheCameraOrbitsThePlayerStopsAtTheUpperLimitAndIsPushedInByTheWall()
    {
        // The distance stays 5 (4.39² + 2.40² ≈ 25) except on screens[2], where z 3.50 is the
        // wall's near face (4 − 1/2) and the camera is pulled in to it. The last y, 4.93, matches
        // 5 × sin 1.4, the YUpperLimit.
        var screens = Screens(Play("mouse -5 0", "mouse -7 0", "mouse 0 -20"));

        Assert.EndsWith("camera (5.00, 0.00, 0.00)", screens[0]);
        Assert.EndsWith("camera (4.39, 0.00, 2.40)", screens[1]);
        Assert.EndsWith("camera (1.36, 0.00, 3.50)", screens[2]);
        Assert.EndsWith("camera (0.31, 4.93, 0.79)", screens[3]);
    }

    [Fact]
    public void AnItemIsPickedUpWithEWhileThePlayerIsInItsTrigger()
    {
        // Page1 raises Book.foundPages from 1 to 2 but takes no slot, so the panel after key Q
        // lists only the flashlight and the book.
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
        // "key X" prints no screen, so screens[6] and [7] follow the two last F presses. "time 0"
        // shows the scale is 0 while the panel is open.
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
        // After key Q the scale is 0, so the second wait passes no game time and screens[5] still
        // shows the thought.
        var lines = Play("enter zone", "wait 11", "enter zone", "key Q", "wait 11");
        var screens = Screens(lines);

        Assert.StartsWith(zone, screens[1]);
        Assert.Contains(lines, l => l.StartsWith("sound: "));
        Assert.StartsWith("thought \"\"", screens[2]);
        Assert.StartsWith(zone, screens[5]);
    }

    [Fact]
    public void TheBookOpensFromItsSlotAndTurnsOnlyToFoundPages()
    {
        const string ripped = "thought \"Hmm... The rest of the pages seems to be ripped out. They might be here somewhere.\"";
        const string found = "thought \"Yes... This looks like a page for the book!\"";
        var screens = Screens(Play(
            "enter book", "key E", "enter flashlight", "key E", "key Q", "click 2", "click 1", "click 0", "next", "close",
            "enter page1", "key E", "click 0", "next", "close",
            "enter page2", "key E", "enter page3", "key E", "enter page4", "key E", "click 0", "prev", "next", "next", "prev", "close"));

        // Clicks on slots 2 and 1 change nothing; slot 0 holds the book, picked up first.
        Assert.Equal(screens[5], screens[6]);
        Assert.Equal(screens[5], screens[7]);
        Assert.StartsWith(ripped, screens[8]);
        Assert.Contains("book [page 1: Battle for power] [page 2: There is the] | light off | time 0", screens[8]);
        Assert.Contains("book [page 1: Battle for power] []", screens[9]);
        // The book's part comes between prompts and light, so this text also shows the book
        // closed.
        Assert.Contains("prompts none | light off | time 1", screens[10]);
        Assert.StartsWith(found, screens[13]);
        Assert.Contains("book [page 3: To achieve greatness] []", screens[14]);
        Assert.Contains("book [page 1: Battle for power] [page 2: There is the]", screens[23]);
        Assert.Contains("book [page 3: To achieve greatness] [page 4: To perform this]", screens[24]);
        Assert.Contains("book [page 5: Another important object] []", screens[25]);
        Assert.Contains("book [page 3: To achieve greatness] [page 4: To perform this]", screens[26]);
        Assert.Contains("prompts none | light off | time 1", screens[27]);
    }

    [Fact]
    public void ANewThoughtIsClearedTenSecondsAfterItselfNotAfterTheOneBefore()
    {
        // screens[4] comes 13 s after the first thought but only 5 s after the second.
        var screens = Screens(Play("enter zone", "wait 8", "enter zone", "wait 5"));

        Assert.StartsWith("thought \"It is so dark in here... I need some light.\"", screens[4]);
    }
}
