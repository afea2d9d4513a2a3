/*
 * Checks the game's screens, score, clock, sound lines and wave balancers. xUnit makes a new
 * GameTests for each test, so every test starts from a freshly built scene after one frame. The
 * redirected console collects what SoundManager prints. ScoreManager is a process-wide singleton,
 * and Time.time keeps running across tests, so a zero score at the start rests on the reset done
 * during that first frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using renvalix.api;
using Xunit;

// The game through the example program's scene and the stand-in's frame loop, taps delivered as OnMouseDown.
public class GameTests
{
    readonly StringWriter console = new StringWriter();
    readonly Program scene;

    public GameTests()
    {
        // Captures SoundManager's console lines, such as "BGM _BGM (loop)", for the sound
        // assertions.
        Console.SetOut(console);
        scene = Program.BuildScene();
        // One frame runs each behaviour's Start, so GameStarter resets the game before any test
        // acts.
        scene.Wait(Program.FrameTime);
    }

    static int Score => Singleton<ScoreManager>.Instance.GetScore();

    static void Tap(ParticleBase particle)
    {
        // This is the same delivery as Program's tap command, but to a particle held directly. It
        // reaches the particle even after it is no longer active, because SendMessage here does
        // not check activeSelf.
        particle.gameObject.SendMessage("OnMouseDown");
    }

    bool Shown(ParticleManager.GameState state)
    {
        return scene.Panels[(int)state].activeSelf;
    }

    [Fact]
    public void OpeningShowsStartPanelAndPlaysBgm()
    {
        Assert.Equal(new[] { true, false, false }, scene.Panels.Select(p => p.activeSelf));
        Assert.Contains("BGM _BGM (loop)", console.ToString());
        Assert.Equal(1, scene.Particles.CurrentLevel);
        Assert.Equal(0, Score);
    }

    [Fact]
    public void StartShowsTheGameWithTheStartParticleAndTheClock()
    {
        scene.Run("start");
        scene.Wait(1);

        Assert.True(Shown(ParticleManager.GameState.StateInGame));
        Assert.False(Shown(ParticleManager.GameState.StateStart));
        Assert.Equal(Vector3.zero, Assert.Single(Program.OnScreen()).transform.position);
        // Precision 1 compares to one decimal place, so a clock text such as 1.02 passes.
        Assert.Equal(1, float.Parse(scene.TimeText.text), 1);
    }

    [Fact]
    public void TapScoresShowsTheEffectPlaysTheClickAndASpawnerBringsAWaveWhereItWas()
    {
        scene.Run("start");
        scene.Run("tap 0");
        scene.Wait(0.5f);
        // Hides the first tap's effect, so the TouchSphere that Find returns afterwards is the one
        // shown for the spawner's tap.
        GameObject.Find("TouchSphere").SetActive(false);
        var spawner = Program.OnScreen().First(p => p.GetData().particleToSpawn > 0);
        var place = spawner.transform.position;

        Tap(spawner);

        Assert.False(spawner.gameObject.activeSelf);
        Assert.Equal(1, Score);
        Assert.Equal(place, GameObject.Find("TouchSphere").transform.position);
        // Split yields one more piece than there are matches, so the three pieces here mean two
        // clicks, one for each tap.
        Assert.Equal(2, console.ToString().Split("SFX _click").Length - 1);
        // The new wave, two particles for an easy group, starts at the spawner's old position.
        Assert.Equal(2, Program.OnScreen().Count(p => p.transform.position.Equals(place)));
        // Each wave raises the level by its size: 1 + 2 + 2 = 5.
        Assert.Equal(5, scene.Particles.CurrentLevel);
    }

    [Fact]
    public void ParticlesMoveBounceBackIntoViewAndExpire()
    {
        scene.Run("start");
        scene.Run("tap 0");
        var wave = Program.OnScreen();
        // Vector2 is a struct, so these are copies that keep the first directions after Reflect
        // changes the shared data.
        var dirs = wave.Select(p => p.GetData().dir).ToArray();

        scene.Wait(0.5f);
        // After half a second each particle is about one unit from the origin, where the start
        // particle was, to one decimal place.
        Assert.All(wave, p => Assert.Equal(1, Math.Sqrt(p.transform.position.x * p.transform.position.x + p.transform.position.y * p.transform.position.y), 1));

        // By 3 s each particle of an easy wave has met one edge of the view.
        scene.Wait(2.5f);
        for (int i = 0; i < wave.Length; i++)
        {
            Assert.NotEqual(dirs[i], wave[i].GetData().dir);
            // With the camera at the origin, size 5 and aspect 9/16, viewport x = wx / 5.625 +
            // 0.5, so wx = 2.8125 maps to 1.
            var view = Camera.main.WorldToViewportPoint(wave[i].transform.position);
            Assert.InRange(view.x, 0.01f, 0.99f);
            Assert.InRange(view.y, 0.01f, 0.99f);
        }

        // Counting the frame after the tap, the wave is now 5.9 s plus one frame old and still
        // shown; a tenth of a second later it has expired.
        scene.Wait(2.9f);
        Assert.Equal(2, Program.OnScreen().Length);
        scene.Wait(0.1f);
        Assert.Empty(Program.OnScreen());
    }

    [Fact]
    public void GameIsOverWhenNoParticleIsLeft()
    {
        scene.Run("start");
        var start = Program.OnScreen()[0];
        scene.Run("tap 0");
        scene.Run("tap 0");
        scene.Wait(7);
        // The clock reading must not change over the next second and the tap, so the clock has
        // stopped by this point.
        var time = scene.TimeText.text;

        scene.Wait(1);
        // A late tap on the hidden start particle must leave the result, clock and score as they
        // are.
        Tap(start);

        Assert.True(Shown(ParticleManager.GameState.StateGameover));
        Assert.False(Shown(ParticleManager.GameState.StateInGame));
        Assert.Equal("1", scene.ResultText.text);
        Assert.Equal(time, scene.TimeText.text);
        // Only the one wave particle that was tapped scored, since the start particle scores
        // nothing.
        Assert.Equal(1, Score);
        Assert.Empty(Program.OnScreen());
    }

    [Fact]
    public void EscapeLoadsTheTitleScene()
    {
        // BuildScene's NewScene cleared the scene name, so nothing is loaded before the key is
        // pressed.
        Assert.Null(SceneManager.LoadedScene);
        scene.Run("esc");
        Assert.Equal("Title", SceneManager.LoadedScene);
    }

    [Fact]
    public void EasyGroupsAreTwoOppositeParticlesWithOneSpawner()
    {
        for (int type = 0; type < (int)ParticleGroupEasyType.COUNT; type++)
        {
            var wave = new EasyBalancer().CreateData(type);
            Assert.Equal(2, wave.Length);
            // Opposite directions sum to exactly zero, as (1, 0) and (-1, 0) do.
            Assert.Equal(0, wave[0].dir.x + wave[1].dir.x);
            Assert.Equal(0, wave[0].dir.y + wave[1].dir.y);
            Assert.Equal(1, wave.Sum(d => d.particleToSpawn));
        }
    }

    [Fact]
    public void MediumGroupsHaveTheirSizesColoursInOrderAndASpawner()
    {
        var sizes = new[] { 5, 4, 4, 5 };
        var colours = new[] { Color.green, Color.blue, Color.red, Color.yellow, Color.magenta };
        for (int type = 0; type < (int)ParticleGroupMediumType.COUNT; type++)
        {
            var wave = new MediumBalancer().CreateData(type);
            Assert.Equal(sizes[type], wave.Length);
            // Colours follow the list in order, so a four-particle group is green, blue, red and
            // yellow.
            Assert.Equal(colours.Take(wave.Length), wave.Select(d => d.color));
            Assert.InRange(wave.Count(d => d.particleToSpawn > 0), 1, 2);
        }

        // The third particle of GroupMedium4 stands still, with zero direction and zero speed.
        var still = new MediumBalancer().CreateData((int)ParticleGroupMediumType.GroupMedium4)[2];
        Assert.Equal(Vector2.zero, still.dir);
        Assert.Equal(0, still.speed);
    }

    [Fact]
    public void HardWaveHasEightDistinctDirectionsAndOneOrTwoSpawners()
    {
        for (int i = 0; i < 50; i++)
        {
            var wave = new HardBalancer().CreateData();
            // Distinct compares Vector2 values by default struct equality, which is exact in x and
            // y, since Vector2 defines no Equals of its own.
            Assert.Equal(8, wave.Select(d => d.dir).Distinct().Count());
            Assert.InRange(wave.Sum(d => d.particleToSpawn), 1, 2);
        }
    }

    /// <summary>
    /// Level 14 still gives an easy wave of two, 15 a medium wave of four or five, and 50 a hard
    /// wave of eight.
    /// </summary>
    [Theory]
    [InlineData(14, 2, 2)]
    [InlineData(15, 4, 5)]
    [InlineData(50, 8, 8)]
    public void LevelChoosesTheWaveThatStartsWhereTheTapWas(int level, int least, int most)
    {
        scene.Run("start");
        var start = Program.OnScreen()[0];
        // Moving the start particle off the origin lets the wave's starting point be checked
        // against a distinct place.
        start.transform.position = new Vector3(1, 2, 0);
        scene.Particles.CurrentLevel = level;

        Tap(start);

        var wave = Program.OnScreen();
        Assert.InRange(wave.Length, least, most);
        // The level rises by the wave's size, so 14 + 2 = 16.
        Assert.Equal(level + wave.Length, scene.Particles.CurrentLevel);
        Assert.All(wave, p => Assert.Equal(start.transform.position, p.transform.position));
    }

    [Fact]
    public void TheStartParticleNeverExpiresAndScoresNothing()
    {
        scene.Run("start");
        // Twenty seconds is well past a wave's lifetime, yet the start particle, with null data,
        // stays alive.
        scene.Wait(20);
        var start = Assert.Single(Program.OnScreen());

        Tap(start);

        Assert.Null(start.GetData());
        Assert.Equal(0, Score);
        // Tapping the start particle still brings an easy wave of two, which replaces it on
        // screen.
        Assert.Equal(2, Program.OnScreen().Length);
    }
}
