using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void EachStartShowsTheNextTipAndSavesIt()
    {
        Host host = Game.Start();
        Assert.Contains("Tips: Use the Shield to easily get combos", host.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("tips"));
    }
}
