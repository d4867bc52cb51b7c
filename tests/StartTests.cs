/*
 * Starts the game with a French system language and checks the shown tip, the tips counter and the
 * French music tutorial.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void EachStartShowsTheNextTipAndAFirstStartTheMusicTutorialInTheDeviceLanguage()
    {
        // The language is set before Game.Start, and the finally restores English for the other
        // tests.
        Application.systemLanguage = SystemLanguage.French;
        try
        {
            Host host = Game.Start();
            Assert.Contains("Tips: Use the Shield to easily get combos", host.Screen());
            Assert.Equal(1, PlayerPrefs.GetInt("tips"));
            host.Wait(3);
            Assert.Contains("TutoSelectMusic: Choisissez votre propre musique", host.Screen());
        }
        finally { Application.systemLanguage = SystemLanguage.English; }
    }
}
