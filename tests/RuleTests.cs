/*
 * Checks game rules in a loaded level. Each test sets up the scene with Level and Place, advances
 * it with Run, and then reads component state through Get and Object. The tests cover the energy
 * bar, the dash, the jump charge, turrets, pickups, tutorial triggers and the finish screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, grouped by part.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void BatteryBandsColourTheBarAndWorldBDrainsThreeTimesFaster()
    {
        Level(1);
        Place("Player", 0, 1, 10);
        Run("1 Fire2", "49");
        // The drop from 37.5 is checked as a window rather than an exact value, so small
        // differences between frames still pass.
        Assert.InRange(37.5f - Battery.currentEnergy, 2.9f, 3.05f);
        Image bar = Get<Image>("EnergyBar");
        foreach ((float energy, Color colour) in new[] { (60f, new Color(0, 1, 0)), (50f, new Color(0, 1, 1)), (30f, new Color(0, 1, 1)), (20f, new Color(1, 1, 0)), (10f, new Color(1, 0, 0)) })
        {
            // Energy is set directly, and one Run lets the bar refresh before its colour is read.
            Battery.currentEnergy = energy;
            Run("1");
            Assert.Equal(colour, bar.color);
        }
        Run("30");
        // Energy is still 10 from the loop, so the low-energy overlay should be half visible;
        // raising energy to 30 should hide it again.
        Assert.Equal(0.5f, Get<Image>("LowEnergy").color.a);
        Battery.currentEnergy = 30;
        Run("30");
        Assert.Equal(0, Get<Image>("LowEnergy").color.a);
    }

    [Fact]
    public void DashWaitsForItsCooldownAndWalkingLeavesTheWeakPoint()
    {
        Level(1);
        Get<SCR_Dash>("Player").enabled = true;
        Place("Player", 0, 1, 10);
        Run("1", "1 Fire1", "20", "1 Fire1", "20");
        Transform player = Object("Player").transform;
        // Positions are checked as ranges because physics steps move the body by slightly varying
        // amounts.
        Assert.InRange(player.position.z, 13.9f, 14.5f);
        Run("20", "1 Fire1", "20");
        Assert.InRange(player.position.z, 17.9f, 19f);
        Run("1 Fire2");
        Place("Player", 0, 1, 34);
        Run("10");
        Assert.True(Get<SCR_WallChangeWorld>("Walls").destructibleWall);
    }

    [Fact]
    public void JumpChargeStopsAtItsCapAndTheBodyBrakesAndKeepsUnderMaxSpeed()
    {
        Level(2);
        PlayerController controller = Get<PlayerController>("Player");
        Rigidbody body = Get<Rigidbody>("Player");
        Run("100 Space");
        // The charge stays at maxMultiplier + 0.5 even after the key is held for 100 steps, so the
        // cap holds.
        Assert.Equal(controller.maxMultiplier + 0.5f, controller.JumpMultiplier);
        Run("1", "1");
        Assert.Equal(controller.groundValue, controller.JumpMultiplier);
        Assert.True(body.velocity.magnitude <= controller.maxSpeed);
        Run("200", "50 D");
        float pushed = body.velocity.x;
        Assert.True(pushed > 0);
        Run("10");
        // Within 10 steps the sideways speed must fall below half of its pushed value, which shows
        // the braking.
        Assert.True(body.velocity.x < pushed * 0.5f);
    }

    [Fact]
    public void TurretsHoldFireInWorldB()
    {
        Level(1);
        Run("1 Fire2");
        Place("Player", 0, 1, 44);
        Run("60");
        Assert.False(Object("TurretA").activeSelf);
        Assert.True(Object("TurretB").activeSelf);
        Assert.InRange(Battery.currentEnergy, 33.8f, 34f);
    }

    [Fact]
    public void PickupsAndTutorialLinesWorkOnce()
    {
        Level(1);
        // Stops at 20 and 24 are each visited twice, so the energy total confirms that every
        // pickup counts only once.
        foreach (float z in new[] { 20f, 10f, 20f, 24f, 10f, 24f })
        {
            Place("Player", 0, 1, z);
            Run("1");
        }
        Assert.InRange(Battery.currentEnergy, 72.3f, 72.5f);
        PlayerLook look = Get<PlayerLook>("Main Camera");
        Place("Player", 0, 1, 5);
        Run("1");
        look.enabled = false;
        Place("Player", 0, 1, 10);
        Run("1");
        Place("Player", 0, 1, 5);
        Run("1");
        // The look script was switched off by hand and stays off when z 5 is reached again, so
        // that trigger does not fire a second time.
        Assert.False(look.enabled);
    }

    [Fact]
    public void FinishScreenBlocksRestartAndPause()
    {
        Level(1);
        GameObject player = Object("Player");
        Place("Player", 0, 1, 80);
        Run("1", "1 R", "1", "1 Escape", "1");
        // The same player object shows that R did not reload the level, and a time scale of 0
        // shows the game stays stopped.
        Assert.Same(player, Object("Player"));
        Assert.False(Object("PauseMenu").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}
