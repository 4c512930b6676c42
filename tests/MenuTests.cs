/*
 * Drives the settings panel, the daily reward, the ad button and the sound button through host
 * clicks. Each test checks the printed screen, the game manager's fields and what SaveGame holds.
 * The seeds fix the starting bullet and which shots meet the quests.
 */
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheSettingsPanelChangesBulletColourAndSuperPowerAndOpensOnlyAtRest()
    {
        using Game game = new Game().Launch(4);
        // Seed 4 starts with the Antimatter bullet in red.
        Assert.Contains("projectile Antimatter red", game.Run("wait 120", "click Upgrade", "screen"));

        string changed = game.Run("click Bullet +", "click Colour -", "click Super Power -", "screen");

        // Colour - moves to purple, which shows on the panel, the projectile, the cannon and the
        // particles.
        Assert.Contains("Bullet: Grenade\n  Super Power: Antigravity\n  Colour: shown RGBA(0.500, 0.000, 0.500, 1.000)", changed);
        Assert.Contains("projectile Grenade purple", changed);
        Assert.Contains("cannon Purple", changed);
        Assert.Matches("shown in the world: .*purple particles", changed);
        Assert.Contains("Super Power: Explosion", game.Run("click Super Power +", "screen"));

        Assert.Contains("open: HUD, Ad Menu", game.Run("click Super Power +", "click Close Settings", "screen"));
        // From Antigravity, two + clicks leave index 1, saved when the panel closes.
        Assert.Equal(1, SaveGame.Load<int>("superpower index"));
        // During a shot Upgrade is hidden; once the shot ends, it opens the settings again.
        Assert.Contains("Upgrade is not shown", game.Run("press 500 400", "wait 30", "release", "wait 2", "click Upgrade"));
        Assert.Contains("open: HUD, Settings", game.Run("wait 600", "click Upgrade", "screen"));
    }

    [Fact]
    public void TheDailyRewardIsClaimedOnlyOnceTheThreeQuestsAreMetAndHoldsThePanelOpenWhileGiven()
    {
        using Game game = new Game().Launch(3);
        // Before any shot the quests are unmet, so Claim cannot be clicked.
        Assert.Contains("Claim is not interactable", game.Run("wait 120", "click Upgrade", "click Claim", "click Close Settings"));
        // Under seed 3 the shot at 500 290 kills a monster, as FlightTests shows; the two later
        // shots make three throws.
        game.Run("press 500 290", "wait 60", "release", "wait 600");
        game.Run("press 500 400", "wait 30", "release", "wait 600", "press 500 400", "wait 30", "release", "wait 600");
        string met = game.Run("click Upgrade", "screen");
        Assert.Contains("Throws: 3/3\n  Kills: 1/1\n  Super Shots: 1/1", met);
        // Levels before the claim, kept to count what the reward gives.
        int levels = game.Levels;

        // A second click while the first reward is given gives nothing more.
        string giving = game.Run("click Claim", "wait 1", "click Claim", "wait 10", "click Close Settings", "screen");
        // While the reward is being given, Close Settings leaves the panel open.
        Assert.Contains("open: HUD, Settings", giving);

        string given = game.Run("wait 300", "screen");
        // The reward adds three levels in all, even after two Claim clicks.
        Assert.Equal(levels + 3, game.Levels);
        // The counts restart at 0 under raised goals; the character classes accept each of the
        // possible new goals.
        Assert.Matches(@"Throws: 0/[45]\n  Kills: 0/[234]\n  Super Shots: 0/2", given);
        Assert.Contains("[Claim] not interactable", given);
        Assert.Equal(1, SaveGame.Load<int>("player level"));
        Assert.Contains("open: HUD, Ad Menu", game.Run("click Close Settings", "screen"));
    }

    [Fact]
    public void AWatchedAdTicksTheAdQuestAndGivesBoostedShotsThatRelaunchAStoppingShotOnce()
    {
        using Game game = new Game().Launch();

        string watched = game.Run("wait 120", "click Watch Ad", "wait 1", "click Upgrade", "screen");

        Assert.Contains("Boosted Shots Left: 3", watched);
        Assert.Contains("open: HUD, Settings\n", watched);
        Assert.Contains("Ad Watched: shown", watched);
        Assert.Equal(2, game.gms.energy);
        game.Run("click Close Settings", "press 500 400", "wait 20", "release", "wait 600");
        // Of the three boosted shots the ad gave, this shot uses one.
        Assert.Equal(2, game.gms.boostedShootsThanksToAdWatechd);
        Assert.InRange(game.gms.maxDistanceReached, 15, 60);
    }

    [Fact]
    public void ASkippedAdGivesNothing()
    {
        using Game game = new Game().Launch();
        // Advertisement.result is static, so the finally block puts Finished back for the tests
        // that follow.
        Advertisement.result = ShowResult.Skipped;
        try
        {
            Assert.Contains("open: HUD, Ad Menu", game.Run("wait 120", "click Watch Ad", "wait 1", "screen"));
            Assert.Equal(0, game.gms.boostedShootsThanksToAdWatechd);
            Assert.False(game.gms.DQMGUI.quest4AdWatched);
        }
        finally
        {
            Advertisement.result = ShowResult.Finished;
        }
    }

    [Fact]
    public void TheSoundButtonTurnsSoundOffAndOnAndSaves()
    {
        using Game game = new Game().Launch();

        Assert.Contains("Sound Off: shown", game.Run("wait 120", "click Sound", "screen"));
        // Sound off sets the listener volume to 0 and saves false.
        Assert.Equal(0, AudioListener.volume);
        Assert.False(SaveGame.Load<bool>("audio pref"));

        Assert.Contains("Sound On: shown", game.Run("click Sound", "screen"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(SaveGame.Load<bool>("audio pref"));
    }
}
