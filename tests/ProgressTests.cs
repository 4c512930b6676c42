/*
 * Plays a launch that changes progress and quits, then launches again on the same save folder with
 * another seed. It checks that distance, gold, super power, sound, boosted shots, kills, speeds,
 * upgrade levels and quest values all come back from the save.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void QuitSavesAndANewLaunchFindsWhatTheLastOneLeft()
    {
        string folder;
        int distance;
        using (Game first = new Game().Launch(3))
        {
            folder = first.saveFolder;
            first.Run("wait 120", "press 500 290", "wait 60", "release", "wait 600");
            first.Run("click Watch Ad", "click Sound", "click Upgrade", "click Super Power +", "click Close Settings");
            distance = first.gms.maxDistanceReached;
            // Set directly, so the second launch can only show 50 by reading it from the save.
            first.gms.speedLimit = 50;
            // Quit prints nothing.
            Assert.Equal("", first.Run("click Quit", "screen"));

            using Game second = new Game(folder).Launch(5);
            string screen = second.Run("wait 120", "screen");

            GameManagerScript gms = second.gms;
            Assert.Contains("Distance: Max : " + distance, screen);
            Assert.Contains("Gold: " + first.gms.gold, screen);
            Assert.Contains("Super Power \"Magnet\"", screen);
            Assert.Contains("Sound Off: shown", screen);
            Assert.Equal(0, AudioListener.volume);
            // The ad gave 3 boosted shots after the only shot, so none has been used.
            Assert.Equal(3, gms.boostedShootsThanksToAdWatechd);
            Assert.Equal(1, gms.maxKill);
            Assert.Equal(first.gms.maxSpeed, gms.maxSpeed);
            Assert.Equal(50, gms.speedLimit);
            Assert.Equal(new[] { first.gms.throwingForce, first.gms.superShootMultiplicator, first.gms.energyLevel, first.gms.bounceResistance },
                new[] { gms.throwingForce, gms.superShootMultiplicator, gms.energyLevel, gms.bounceResistance });
            FinDeTirMenu was = first.gms.finDeTirMenu, now = gms.finDeTirMenu;
            Assert.Equal(new[] { was.quest1Value, was.quest2Value, was.quest3Value, was.quest4Value, was.quest1ValueToReach, was.quest2ValueToReach, was.quest3ValueToReach, was.quest4ValueToReach },
                new[] { now.quest1Value, now.quest2Value, now.quest3Value, now.quest4Value, now.quest1ValueToReach, now.quest2ValueToReach, now.quest3ValueToReach, now.quest4ValueToReach });
        }
    }
}
