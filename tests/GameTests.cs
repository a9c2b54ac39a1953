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
}
