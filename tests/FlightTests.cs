/*
 * Flies shots with each super power and checks how the power changes gravity, heading, speed and
 * energy, how terrain blocks follow the projectile and return after the shot, and how speed
 * bonuses and monsters act. InFlight gives a shot already in the air. Each test then presses,
 * moves and releases the pointer through Game's host commands, and reads the printed screen, the
 * game manager's fields or the projectile's Rigidbody. Launch seeds Random, so the seed a test
 * passes fixes where bonuses and monsters fall.
 */
using System.Linq;
using BayatGames.SaveGameFree;
using UnityEngine;
using Xunit;

public class FlightTests
{
    /// <summary>Half a second into a full power shot with the super power that the settings
    /// button chooses.</summary>
    static Game InFlight(string power)
    {
        Game game = new Game().Launch();
        // Upgrade opens the settings, where the power argument clicks a super power button. With
        // "" the launch default, Explosion, stays. The press at 500 400, held for wait 60 and then
        // released, is the full-power shot.
        game.Run("wait 120", "click Upgrade", power, "click Close Settings", "press 500 400", "wait 60", "release", "wait 30");
        return game;
    }

    /// <summary>
    /// Velocity is read from the Rigidbody, while Speed is the projectile's own property.
    /// </summary>
    static Rigidbody Body(Game game) => game.gms.projectile.GetComponent<Rigidbody>();

    [Fact]
    public void AntigravityPullsUpWhileHeldAndEnergyLastsThenGravityIsBack()
    {
        using Game game = InFlight("click Super Power -");
        // Vertical velocity before the press, kept to show that antigravity raises it.
        float climbing = Body(game).velocity.y;

        string held = game.Run("press 900 600", "wait 30", "screen");
        // 19.62 is -2 times the normal -9.81, so while the pointer is held the pull is reversed
        // and doubled.
        Assert.Contains("gravity (0, 19.62)", held);
        Assert.Equal(1.5f, game.gms.energy, 3);
        // The particle is printed at the projectile's position, so it moves with the projectile.
        Assert.Contains("Antigravity Particle " + Host.At(game.gms.projectile.transform.position), held);
        Assert.True(Body(game).velocity.y > climbing);

        // One wait after the release is enough for normal gravity to be back.
        string released = game.Run("release", "wait 1", "screen");
        Assert.Contains("gravity (0, -9.81)", released);
        Assert.DoesNotContain("Antigravity Particle", released);

        // Held for 100 waits, the energy runs out and the power stops even though the pointer is
        // still down.
        string spent = game.Run("press 900 600", "wait 100", "screen");
        Assert.True(game.gms.energy <= 0);
        Assert.Contains("gravity (0, -9.81)", spent);
        Assert.DoesNotContain("Antigravity Particle", spent);
    }

    [Fact]
    public void MagnetTurnsTheHeadingTowardAPointerOnTheRightAtTheSpeedItHadWhenPressed()
    {
        using Game game = InFlight("click Super Power +");
        // Speed before the press; the magnet must keep this value while it turns the heading.
        float speed = game.gms.projectile.Speed;

        game.Run("press 100 300", "wait 10");
        // With the pointer on the left no energy is spent, so it is still 2 after 10 waits.
        Assert.Equal(2, game.gms.energy);

        string pulled = game.Run("move 1200 0", "wait 20", "screen");
        // With the pointer moved to the top right, the particle is printed at the pointer's world
        // point.
        Assert.Contains("Magnet Particle " + Host.At(Camera.main.ScreenToWorldPoint(Input.mousePosition)), pulled);
        Assert.True(game.gms.energy < 2);
        Assert.Equal(speed, game.gms.projectile.Speed, 2);
        Vector3 toPointer = Input.mousePosition - Camera.main.WorldToScreenPoint(game.gms.projectile.transform.position);
        // Screen y 0 is below the projectile, so the turned heading goes down. A dot product of at
        // least 0.99 means the velocity points at the pointer within about 8 degrees.
        Assert.True(Body(game).velocity.y < 0);
        Assert.InRange(Vector3.Dot(Body(game).velocity.normalized, toPointer.normalized), 0.99f, 1f);

        // With the pointer on the left the magnet lets go and gravity changes the speed, until the
        // release gives back the speed of the press.
        game.Run("move 100 300", "wait 10");
        Assert.NotEqual(speed, game.gms.projectile.Speed, 2);
        game.Run("release");
        Assert.Equal(speed, game.gms.projectile.Speed, 2);
    }

    [Fact]
    public void ExplosionPushesAwayFromAPointerOnTheLeftForOneEnergyAndNeverBelowOne()
    {
        using Game game = InFlight("");
        float speed = game.gms.projectile.Speed;

        // A press on the right with Explosion does nothing: energy and speed are both unchanged.
        game.Run("press 1000 200", "release");
        Assert.Equal(2, game.gms.energy);
        Assert.Equal(speed, game.gms.projectile.Speed);

        string pushed = game.Run("press 100 200", "release", "screen");
        Assert.Equal(1, game.gms.energy);
        // One push from the left adds more than half the speed again.
        Assert.True(game.gms.projectile.Speed > 1.5f * speed);
        Assert.Contains("SuperPowerExplosionParticle", pushed);

        game.Run("press 100 200", "release");
        float twice = game.gms.projectile.Speed;
        // At energy 0 a further push leaves the speed at what the second push gave, and energy
        // does not drop below 0.
        game.Run("press 100 200", "release");
        Assert.Equal(0, game.gms.energy);
        Assert.Equal(twice, game.gms.projectile.Speed);
    }

    [Fact]
    public void GroundBlocksKeepTwoStepsAheadAirBlocksAGridAboutTheProjectileAndAllGoBackAfterTheShot()
    {
        using Game game = new Game();
        SaveGame.Save("throwing force level", 10);
        game.Launch();
        game.Run("wait 120", "press 500 400", "wait 60", "release", "wait 120");

        Vector3 p = game.gms.projectile.transform.position;
        // n is the 15-wide column the projectile is in. At x 52, n is 3, so ground blocks are
        // expected at 45, 60 and 75, and air blocks in those same columns.
        int n = Mathf.FloorToInt(p.x / 15);
        Assert.True(n >= 3);
        Assert.Equal(new float[] { 15 * n, 15 * (n + 1), 15 * (n + 2) }, game.scene.groundBlocks.Select(b => b.transform.position.x).OrderBy(x => x));
        Assert.Equal(new float[] { 15 * n, 15 * (n + 1), 15 * (n + 2) }, game.scene.airBlocks.Select(b => b.transform.position.x).Distinct().OrderBy(x => x));
        // Three distinct heights over three columns make the air blocks a 3 by 3 grid.
        Assert.Equal(3, game.scene.airBlocks.Select(b => b.transform.position.y).Distinct().Count());
        foreach (BlockPlateauTerrainBehavior block in game.scene.groundBlocks.Concat(game.scene.airBlocks))
        {
            // Each block has exactly one active ground child and at most one active spawnable.
            Assert.Single(Host.Children(block.transform), c => c.tag == "Terain_GroundBlock" && c.gameObject.activeSelf);
            Assert.True(block.spawnableList.Count(o => o.activeSelf) <= 1);
        }

        // Once the shot ends, the blocks return to the launch layout at x 15 to 45.
        string back = game.Run("wait 600", "screen");
        Assert.Contains("ground blocks at x 15, 30, 45", back);
        Assert.Contains("air blocks at (15, 0) (15, 30) (15, 60) (30, 0) (30, 30) (30, 60) (45, 0) (45, 30) (45, 60)", back);
    }

    [Fact]
    public void ASpeedBonusMultipliesTheSpeedByTen()
    {
        using Game game = new Game().Launch(10);
        // The test depends on seed 10 with this aim meeting a speed bonus. Speed is read before it
        // and maxSpeed five waits later.
        game.Run("wait 120", "press 452 352", "wait 60", "release", "wait 112");
        float speed = game.gms.projectile.Speed;

        game.Run("wait 5");

        // The range of 9.5 to 10.5 times leaves room for the speed change over those five waits.
        Assert.InRange(game.gms.maxSpeed, 9.5f * speed, 10.5f * speed);
    }

    [Fact]
    public void AFastProjectileKillsAMonsterThatCountsAndASlowOneOnlyHurtsIt()
    {
        using (Game game = new Game().Launch(3))
        {
            // Single fails unless exactly one monster on the first ground block is active. It is
            // taken before the shot so that its state can be read afterwards.
            MonsterBehavior monster = game.scene.groundBlocks[0].spawnableList.Select(o => o.GetComponent<MonsterBehavior>()).Single(m => m.gameObject.activeSelf);
            game.Run("wait 120", "press 500 290", "wait 60", "release", "wait 110");
            // Idle is filtered out and Distinct keeps first appearances in order, so the monster
            // walked and then died.
            Assert.Equal(new[] { "Walk", "Die" }, monster.GetComponent<Animator>().triggers.Where(t => t != "Idle").Distinct());
            Assert.Contains("MonsterImpact", game.Run("screen"));

            game.Run("wait 70");
            Assert.False(monster.gameObject.activeSelf);
            // The kill is counted in three places: the manager's maxKill, the daily quest and the
            // results screen.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { game.gms.maxKill, game.gms.DQMGUI.quest2Value, game.gms.finDeTirMenu.monsterKilled });
            Assert.Contains("Kills Quest: 1/2", game.Run("wait 120", "screen"));
        }
        using (Game game = new Game().Launch(16))
        {
            // Under seed 16 the same aim leaves the monster alive with 15 hp, and no kill is
            // counted.
            MonsterBehavior monster = game.scene.groundBlocks[0].spawnableList.Select(o => o.GetComponent<MonsterBehavior>()).Single(m => m.gameObject.activeSelf);
            game.Run("wait 120", "press 500 290", "wait 60", "release", "wait 110");
            Assert.Equal(15, monster.hp);
            Assert.Contains("TakeDamage", monster.GetComponent<Animator>().triggers);
            Assert.True(monster.gameObject.activeSelf);
            Assert.Equal(0, game.gms.maxKill);
        }
    }
}
