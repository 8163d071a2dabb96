/*
 * Exercises the game's scripts end to end through Play. Each test loads a scene with Level and
 * feeds the host command lines such as "50 W" or "send Turret ShootingPlayer". It moves objects
 * with Place and then checks components, the scene index, Time.timeScale, the cursor lock and the
 * player's battery energy. In level 1 a player left in the start zone holds 37.5 energy, so most
 * ranges below are that value shifted by one zone's effect. A restart replaces the Player, so
 * objects are fetched again afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, through the example's scenes and commands.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void MenuLoadsLevelsAndUnfreezesTime()
    {
        Level(2);
        Assert.Equal(2, Scene);
        // Time is frozen first so that the check below proves loading the menu sets timeScale back
        // to 1.
        Time.timeScale = 0;
        Run("1 Escape", "1");
        Assert.Equal(0, Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // From the menu, an argument of 0 must land in scene 1.
        Run("send Menu LoadNextLevelByIndex 0", "1");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void ExitButtonQuits()
    {
        Run("send Menu ExitGame");
        Assert.True(Application.quitCalled);
        // The host writes to the StringWriter that Play gives it, so its last printed line is read
        // back here.
        Assert.EndsWith("quit", output.ToString().Trim());
    }

    [Fact]
    public void MenuCameraOrbitsTheLogoWhoseTextureScrolls()
    {
        Run("50");
        Transform camera = Object("Main Camera").transform;
        // Yaw falls 20 degrees per second of Time.time from 360, so at 2 s it reads 320; the
        // camera stays 10 units from the vertical axis, and the logo's texture offset grows 0.5
        // per second, reaching 1 at 2 s.
        Assert.Equal(360 - 20 * Time.time, camera.eulerAngles.y, 1);
        Assert.Equal(10, new Vector3(camera.position.x, 0, camera.position.z).magnitude, 2);
        Assert.Equal(0.5f * Time.time, Get<Renderer>("Logo").material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void PlayerWalksJumpsAndSprintsAfterTheIntro()
    {
        Level(1);
        // 1599 steps still leave movement locked (see the tutorial test), so 1601 clears the
        // intro; fifty steps holding W then bring the player to z 6.
        Run("1601", "50 W");
        Transform player = Object("Player").transform;
        Assert.Equal(6, player.position.z, 1);
        // Ten steps after Space the player is above height 2, and sixty more bring it back to rest
        // at height 1.
        Run("1 Space", "10");
        Assert.True(player.position.y > 2);
        Run("60");
        Assert.Equal(1, player.position.y, 2);
        PlayerMove move = Get<PlayerMove>("Player");
        Run("5 W LeftShift");
        Assert.Equal(move.sprintSpeed, move.speed);
        // With energy forced down to 10, a single W step without LeftShift gives three quarters of
        // baseSpeed instead of the sprint speed seen just before.
        Battery.currentEnergy = 10;
        Run("1 W");
        Assert.Equal(move.baseSpeed * 0.75f, move.speed);
    }

    [Fact]
    public void MouseTurnsTheBodyAndPitchIsClamped()
    {
        Level(1);
        // The look script is switched on by hand instead of through the tutorial steps that enable
        // it.
        Get<PlayerLook>("Main Camera").enabled = true;
        Run("10 MouseX=2");
        Assert.Equal(40, Object("Player").transform.eulerAngles.y, 1);
        Run("10 MouseY=100");
        // Pitch is clamped both ways: a large upward MouseY ends at 270, which is 90 degrees above
        // the horizon in the 0 to 360 range that eulerAngles reports, and a large downward one
        // ends at 55.
        Assert.Equal(270, Object("Main Camera").transform.eulerAngles.x, 1);
        Run("10 MouseY=-100");
        Assert.Equal(55, Object("Main Camera").transform.eulerAngles.x, 1);
        Run("1 Escape", "1");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void DashBreaksTheWeakPointOfWorldB()
    {
        Level(1);
        // The dash is enabled by hand, and Fire2 then switches to world B, where the WeakPoint is
        // shown (see the next test).
        Get<SCR_Dash>("Player").enabled = true;
        Run("1 Fire2");
        Place("Player", 0, 1, 31);
        Run("1", "1 Fire1", "15");
        Assert.True(Object("Player").transform.position.z > 34);
        Assert.False(Get<SCR_WallChangeWorld>("Walls").destructibleWall);
        // Seventeen steps after the placement, the dash gauge sits between 0.2 and 0.4.
        Assert.InRange(Get<Image>("DashImage").fillAmount, 0.2f, 0.4f);
    }

    [Fact]
    public void Fire2SwitchesPlatformsWallsAndMusic()
    {
        Level(1);
        Run("1 Fire2", "1");
        Assert.True(Get<SCR_ChangeWorld>("Player").worldToggle);
        Assert.False(Get<Collider>("PlatformATuto").enabled);
        Assert.True(Get<Collider>("PlatformBTuto").enabled);
        // In world B the B platforms glow and the A ones keep Standard, for both the main and the
        // tutorial pair.
        Assert.Equal(new[] { "Standard", "Glow", "Standard", "Glow" }, new[] { "PlatformA", "PlatformB", "PlatformATuto", "PlatformBTuto" }.Select(p => Get<Renderer>(p).material.shader.name));
        Assert.False(Object("IndestructibleWall").activeSelf);
        Assert.True(Object("WeakPoint").activeSelf);
        // The first AudioSource on Music is silenced and the second plays at 0.75.
        Assert.Equal(new[] { 0f, 0.75f }, Object("Music").GetComponents<AudioSource>().Select(a => a.volume));
        Place("Player", 0, 1, 28);
        // After 110 steps at z 28, PlatformA ends on layer 9 and turns black.
        Run("110");
        Assert.Equal(9, Object("PlatformA").layer);
        Assert.Equal(new Color(0, 0, 0), Get<Renderer>("PlatformA").material.color);
    }

    [Fact]
    public void BatteryDrainsOutsideTheStartZoneUntilGameOver()
    {
        Level(1);
        Transform spinner = Object("Spinner").transform;
        Run("50");
        // Fifty steps in the start zone leave energy at 37.5 and turn the spinner about 10
        // degrees.
        Assert.Equal(37.5f, Battery.currentEnergy);
        Assert.InRange(spinner.eulerAngles.y, 10, 10.5f);
        Place("Player", 0, 1, 10);
        Run("50");
        // At z 10, fifty steps drain about 1, from 37.5 to near 36.5, while the text reads 37.
        Assert.InRange(Battery.currentEnergy, 36.4f, 36.6f);
        Assert.Equal("37", Get<Text>("EnergyText").text);
        Place("Player", 0, 1, 0);
        Run("1");
        // One step back at z 0 settles the player in the start zone, and the energy read then must
        // not change over fifty steps.
        float held = Battery.currentEnergy;
        Run("50");
        Assert.Equal(held, Battery.currentEnergy);
        // With energy at zero, one step shows the game-over screen and freezes time.
        Battery.currentEnergy = 0;
        Run("1");
        Assert.True(Object("GameOverScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PylonGivesEnergyAndDrawsItsParticlesToThePlayer()
    {
        Level(1);
        Place("Player", 0, 1, 20);
        Run("1");
        // One step at z 20 adds about 10 (37.5 to near 47.45) and marks the pylon green; one step
        // at z 24 adds about 25 more.
        Assert.InRange(Battery.currentEnergy, 47.4f, 47.5f);
        Assert.Equal(new Color(0, 1, 0), Get<Image>("GreenMark").color);
        Place("Player", 0, 1, 24);
        Run("1");
        Assert.InRange(Battery.currentEnergy, 72.4f, 72.5f);
        Run("150");
        // After 150 steps, emission is off and the spawn is inactive, yet live particles remain,
        // each within 0.01 of the player at (0, 1, 24).
        ParticleSystem lightning = Get<ParticleSystem>("LightningSpawn");
        Assert.False(lightning.enableEmission);
        Assert.False(Object("LightningSpawn").activeSelf);
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[100];
        int count = lightning.GetParticles(particles);
        Assert.True(count > 0);
        Assert.All(particles.Take(count), p => Assert.True((p.position - new Vector3(0, 1, 24)).magnitude < 0.01f));
    }

    [Fact]
    public void DamageZoneCostsEnergyAndLayer10EndsTheGame()
    {
        Level(1);
        Place("Player", 0, 1, 38);
        Run("1");
        // One step at z 38 costs about 5, from 37.5 to near 32.45.
        Assert.InRange(Battery.currentEnergy, 32.4f, 32.5f);
        // Movement is enabled by hand before the player is sent to z -30; forty steps later the
        // game must be over.
        Get<PlayerMove>("Player").enabled = true;
        Place("Player", 0, 1, -30);
        Run("40");
        Assert.True(Object("GameOverScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TurretOfWorldAShowsAndItsBulletsCostEnergy()
    {
        Level(1);
        Place("Player", 0, 1, 44);
        Run("2");
        Assert.True(Object("TurretA").activeSelf);
        Assert.False(Object("TurretB").activeSelf);
        Run("20");
        // Twenty steps near the turret leave energy between 30 and 32.5, that is 5 to 7.5 below
        // 37.5.
        Assert.InRange(Battery.currentEnergy, 30, 32.5f);
        // No bullet clone remains from those steps, so the clone found after the ShootingPlayer
        // message comes from that message.
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Bullet(Clone)");
        Run("send Turret ShootingPlayer");
        Assert.Contains(Engine.Objects, o => o.name == "Bullet(Clone)");
    }

    [Fact]
    public void MovingPlatformCarriesThePlayer()
    {
        Level(1);
        // Placed just above height 1, the player is parented to MovingPlatform within 20 steps and
        // carried from x 20 to between 20.9 and 21.
        Place("Player", 20, 1.005f, 0);
        Run("20");
        Transform player = Object("Player").transform;
        Assert.Equal("MovingPlatform", player.parent.gameObject.name);
        Assert.InRange(player.position.x, 20.9f, 21f);
    }

    [Fact]
    public void TeleporterSendsThePlayerToItsDestination()
    {
        Level(1);
        Place("Player", 0, 1, 60);
        Run("1");
        // One step at z 60 teleports the player to z 70.
        Assert.Equal(70, Object("Player").transform.position.z, 2);
    }

    [Fact]
    public void PauseRestartAndFinishScreen()
    {
        Level(1);
        Run("1 Escape");
        Assert.True(Object("PauseMenu").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Run("1", "1 Escape");
        Assert.False(Object("PauseMenu").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        GameObject player = Object("Player");
        // R restarts the level: Player is then a new object, so any reference taken before the
        // restart is stale.
        Run("1 R", "1");
        Assert.NotSame(player, Object("Player"));
        Place("Player", 0, 1, 80);
        Run("1");
        Assert.True(Object("FinishScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // The finish text is the energy with no decimals, so 32.46 would read 32.
        Assert.Equal(Battery.currentEnergy.ToString("F0"), Get<Text>("FinishText").text);
    }

    [Fact]
    public void TutorialPlaysItsLinesAndUnlocksMoves()
    {
        Level(1);
        // 1599 steps keep the move script off; two more turn it on and start the deplacement line.
        Run("1599");
        Assert.False(Get<PlayerMove>("Player").enabled);
        Run("2");
        Assert.True(Get<PlayerMove>("Player").enabled);
        Assert.True(Get<SCR_Tuto_Intro>("TutoIntro").deplacement.isPlaying);
        Run("50 W");
        Assert.True(Get<PlayerLook>("Main Camera").enabled);
        // After 120 W steps in all, the dash is unlocked and its visual shown, the camera and
        // world-change audio are muted and the dash line plays at full volume; twenty more start
        // the gym line and mute the dash one.
        Run("70 W");
        Assert.True(Get<SCR_Dash>("Player").enabled);
        Assert.True(Object("DashVisual").activeSelf);
        Assert.Equal(0, Get<SCR_Tuto_MursObstacle>("TutoMursObstacle").cameraAudio.volume);
        Assert.Equal(0, Get<SCR_Tuto_Dash>("TutoDash").WorldChange.volume);
        Assert.Equal(1, Get<SCR_Tuto_Dash>("TutoDash").Dash.volume);
        Run("20 W");
        Assert.True(Get<SCR_Tuto_Gym>("TutoGym").gym.isPlaying);
        Assert.Equal(0, Get<SCR_Tuto_Dash>("TutoDash").Dash.volume);
    }

    [Fact]
    public void RigidbodyPlayerChargesJumpsLooksWallRunsAndDrainsOnLayer9()
    {
        Level(2);
        // Twenty steps holding Space charge JumpMultiplier to 13.5 and fill the jump bar to
        // between 0.7 and 0.9; the step after release launches the body upward at 13.5, the
        // charged value.
        Run("20 Space");
        Assert.Equal(13.5f, Get<PlayerController>("Player").JumpMultiplier);
        Assert.InRange(Get<Image>("JumpBar").fillAmount, 0.7f, 0.9f);
        Run("1");
        Assert.Equal(13.5f, Get<Rigidbody>("Player").velocity.y, 2);
        // After 150 steps, LeftShift starts a wall run: the TiltDroite view replaces Principale
        // and gravity is off, and thirty steps later both return.
        Run("150", "1 LeftShift");
        SCR_WallRun wallRun = Get<SCR_WallRun>("Player");
        Assert.True(wallRun.TiltDroite.enabled);
        Assert.False(wallRun.Principale.enabled);
        Assert.False(Get<Rigidbody>("Player").useGravity);
        Run("30");
        Assert.True(wallRun.Principale.enabled);
        Assert.True(Get<Rigidbody>("Player").useGravity);
        // Mouse motion turns the body's yaw and the camera's local pitch.
        Run("5 MouseX=1 MouseY=1");
        Assert.NotEqual(0, Object("Player").transform.eulerAngles.y);
        Assert.NotEqual(0, Object("Main Camera").transform.localRotation.x);
        // At x 13, fifty steps drain energy to about 35.5.
        Place("Player", 13, 1, 0);
        Run("50");
        Assert.InRange(Battery.currentEnergy, 35.4f, 35.6f);
        Vector3 start = Object("Player").transform.position;
        Run("50 W");
        // Fifty W steps then move the player about 3 units.
        Assert.Equal(3, (Object("Player").transform.position - start).magnitude, 1);
    }
}
