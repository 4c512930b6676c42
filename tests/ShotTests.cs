/*
 * Checks a shot from press to results. It covers the power bar and aim while the pointer is held,
 * then the distance, gold, leaderboard and quest counts afterwards. It also covers the camera and
 * speed limit on a long shot, a press outside the angle limits, and when the results screen
 * closes. Commands go through Game's host, and the assertions read the printed screen, the game
 * manager and SaveGame.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BayatGames.SaveGameFree;
using UnityEngine;
using Xunit;

public class ShotTests
{
    /// <summary>
    /// Leaderboard id that the best score is read from.
    /// </summary>
    const string Board = GPGSIds.leaderboard_high_score;

    [Fact]
    public void AShotReleasedAtTheTopIsASuperShotThatTheResultsScreenCountsAndRewards()
    {
        using Game game = new Game().Launch();
        game.Run("wait 120", "press 500 400", "wait 30");

        string held = game.Run("screen");
        Assert.Contains("open: HUD, Power Bar, Ad Menu", held);
        Assert.Contains("Power Rest Bar: 0.37\n  Power Level Bar: 0.13", held);
        Assert.Contains("barrel at 45 degrees, muzzle on screen at (282.43, 182.43)", held);
        // The \d patterns let the last digits of the dotted path's end point vary.
        Assert.Matches(@"dots: \d+ from \(1.06, -2.44\) to \(6.3\d, 2.8\d\)", held);

        string results = game.Run("wait 30", "release", "wait 400", "screen");

        int distance = game.gms.maxDistanceReached;
        Assert.InRange(distance, 18, 26);
        // A record is sent to the leaderboard and paid out as the same amount of gold.
        Assert.Equal(distance, Social.BestScore(Board));
        Assert.Equal(distance, game.gms.gold);
        Assert.Contains("Gold: " + distance, results);
        Assert.Contains("Distance Quest: " + game.gms.finDeTirMenu.distance + "/100", results);
        Assert.Contains("Shots Quest: 1/5", results);
        Assert.Contains("Super Shot Quest: 0/2", results);
        // Four default levels of 1, plus one from the super shot quest, make 5.
        Assert.Equal(5, game.Levels);
        Assert.Equal(new[] { 1, 1 }, new[] { game.gms.DQMGUI.quest1Value, game.gms.DQMGUI.quest3Value });
        Assert.Equal(distance, SaveGame.Load<int>("distance max"));
        Assert.Equal(30, game.gms.speedLimit);
        Assert.Contains("at (-1.5, -3.8) speed 0", results);

        // Closed while the super shot's reward still moves, the screen lets it finish and save.
        Assert.Equal("", game.Run("click Close Results", "wait 200"));
        // Quest 4's goal rises from its launch default of 1 to 2, and is saved even though the
        // screen was closed.
        Assert.Equal(2, SaveGame.Load<int>("quest4ValueToReach"));
    }

    [Fact]
    public void ASecondWeakerShotAddsToQuestOneAndLeavesTheRecord()
    {
        using Game game = new Game().Launch();
        game.Run("wait 120", "press 500 400", "wait 60", "release", "wait 700");
        int first = game.gms.finDeTirMenu.quest1Value;
        int record = game.gms.maxDistanceReached;

        // Held past the top, the power goes back down; the log shows what the leaderboard is sent.
        StringWriter log = new StringWriter();
        // Console.Error is swapped for a StringWriter and restored in finally, so later tests
        // write to the real stream.
        TextWriter error = Console.Error;
        Console.SetError(log);
        string results;
        try
        {
            results = game.Run("press 500 400", "wait 90", "release", "wait 300", "screen");
        }
        finally
        {
            Console.SetError(error);
        }

        int second = game.gms.finDeTirMenu.distance;
        // The second shot falls at least 5 short of the record.
        Assert.InRange(second, 1, record - 5);
        Assert.Contains("Distance Quest: " + (first + second) + "/100", results);
        Assert.Contains("Shots Quest: 2/5", results);
        Assert.Equal(record, game.gms.maxDistanceReached);
        // The second distance is not a record, so nothing is reported to the leaderboard.
        Assert.DoesNotContain("reported to", log.ToString());
    }

    [Fact]
    public void APressOutsideTheAngleLimitsDropsTheAimAndFiresNothing()
    {
        using Game game = new Game().Launch();

        // A press at x 100 is outside the angle limits: no aim dots are drawn, nothing is thrown
        // and no shot is counted.
        string screen = game.Run("wait 120", "press 100 400", "wait 5", "release", "wait 60", "screen");

        Assert.Contains("open: HUD, Ad Menu", screen);
        Assert.Contains("dots: 0", screen);
        Assert.False(game.gms.projectile.isBeingThrown);
        Assert.Equal(0, game.gms.DQMGUI.quest1Value);
    }

    [Fact]
    public void AShotPastTheSpeedLimitRaisesItWhileTheGroundKeepsUnderTheProjectile()
    {
        using Game game = new Game();
        // Saved before Launch, so the scene loads with throwing force 10.
        SaveGame.Save("throwing force level", 10);
        game.Launch();

        Vector3 rest = Camera.main.transform.position;
        string rising = game.Run("wait 120", "press 500 400", "wait 60", "release", "wait 40", "screen");
        Assert.Contains("New Record: New record !", rising);
        // The camera follows the projectile, offset by its rest position, 2.5 down and the
        // shooting point, and keeps its own z.
        Vector3 followed = game.gms.projectile.transform.position + rest - new Vector3(0, 2.5f, 0) - game.gms.canon.shootingPoint.position;
        Assert.True(followed.x > rest.x && followed.y > rest.y);
        Assert.Equal(new Vector3(followed.x, followed.y, rest.z), Camera.main.transform.position);

        Assert.Matches(@"Height Text: \d\d", game.Run("wait 70", "screen"));

        // The screen of every frame while the shot stops and the results count.
        string frames = game.Run(Enumerable.Repeat(new[] { "wait 1", "screen" }, 480).SelectMany(c => c).ToArray());
        Assert.Equal(180, game.gms.speedLimit);
        Assert.InRange(game.gms.maxDistanceReached, 100, 400);
        Assert.Equal(rest, Camera.main.transform.position);
        // Past 100, quest 1 stops at its goal, gives its level and starts again under a higher goal;
        // the super shot's quest 4 gives the other level.
        Assert.Equal(100, Regex.Matches(frames, @"Distance Quest: (\d+)/100\n").Max(m => int.Parse(m.Groups[1].Value)));
        // Force 10 plus three levels of 1 gives 13; quest 1 and quest 4 add one each, making 15.
        Assert.Equal(new[] { 0, 15 }, new[] { game.gms.finDeTirMenu.quest1Value, game.Levels });
        Assert.True(game.gms.finDeTirMenu.quest1ValueToReach > 100);
    }

    [Fact]
    public void TheResultsScreenClosesByItsButtonOnlyOnceCountedElseByItselfThreeSecondsLater()
    {
        using Game game = new Game().Launch();
        game.Run("wait 120", "press 500 400", "wait 40", "release", "wait 200");
        Assert.Contains("open: HUD, Results", game.Run("screen"));
        // Clicking a hidden button prints that it is not shown.
        Assert.Contains("Close Results is not shown", game.Run("click Close Results"));

        game.Run("wait 60", "click Close Results");
        Assert.Contains("open: HUD, Ad Menu", game.Run("screen"));

        game.Run("press 500 400", "wait 40", "release", "wait 260");
        Assert.Contains("open: HUD, Results", game.Run("screen"));
        // Without a click, the results close by themselves within the further wait 180.
        Assert.Contains("open: HUD, Ad Menu", game.Run("wait 180", "screen"));
    }
}
