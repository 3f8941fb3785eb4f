using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartShowsTheVersion()
    {
        Start("Menu");
        Assert.Equal("Ver: 1.04", Get<UILabel>("Version").text);
    }
}
