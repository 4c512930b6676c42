/*
 * Checks a first launch on an empty save folder: the title screen, then the HUD with the default
 * upgrade levels, speed limit, quest goals and sound, and the save that the launch writes.
 */
using BayatGames.SaveGameFree;
using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchShowsTheTitleThenTheHudWithTheDefaultsAndSaves()
    {
        using Game game = new Game().Launch();
        // Before any wait, the title screen is open over the HUD.
        Assert.Contains("open: HUD, Title Screen", game.Run("screen"));

        string screen = game.Run("wait 120", "screen");

        Assert.Contains("open: HUD, Ad Menu", screen);
        Assert.Contains("Distance: Max : 0", screen);
        Assert.Contains("Super Power \"Explosion\", Force \"10\", Critical \"x1.5\"", screen);
        Assert.Equal(new[] { 1, 1, 1, 1, 30 }, new[] { game.gms.throwingForce, game.gms.superShootMultiplicator, game.gms.energyLevel, game.gms.bounceResistance, game.gms.speedLimit });
        FinDeTirMenu results = game.gms.finDeTirMenu;
        Assert.Equal(new[] { 100, 5, 2, 1 }, new[] { results.quest1ValueToReach, results.quest2ValueToReach, results.quest3ValueToReach, results.quest4ValueToReach });
        Assert.Equal(1, AudioListener.volume);
        Assert.True(SaveGame.Exists("first time"));
        // The first time key exists and holds false once the launch has run.
        Assert.False(SaveGame.Load<bool>("first time"));
    }
}
