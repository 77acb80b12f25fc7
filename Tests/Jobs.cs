/*
 * xUnit tests that feed input lines to a Szene through Frame and check the archer's movement and
 * turns, the axe throw, the thermometer's fill, sounds and end scenes, and the Holzlager binding.
 * Each test builds its own Szene, whose constructor resets the static engine state.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, as the engine's state is static.
public class Jobs
{
    readonly Szene szene = new();
    Transform Archer => szene.Archer.transform;

    void Frames(int anzahl, string zeile = "")
    {
        for (int i = 0; i < anzahl; i++) szene.Frame(zeile);
    }

    // A quaternion's component for a turn about one axis.
    static float Q(float grad) => MathF.Sin(grad * MathF.PI / 360);

    [Fact]
    public void Mausblick()
    {
        // Four frames of Mouse X 30 add up to a 120-degree turn.
        Frames(4, "Maus,Mouse X=30,Mouse Y=-10");
        Assert.Equal(Q(120), Archer.rotation.Y, 4);
        Assert.Equal(Q(29.8f), szene.Archer.MainCamera.transform.rotation.x, 4);
    }

    [Fact]
    public void Drehen()
    {
        szene.Frame("Horizontal=1");
        Assert.Equal(Q(1), Archer.rotation.Y, 4);
    }

    [Fact]
    public void Gehen()
    {
        // Half forward speed moves 0.005 in one 0.02-second frame, and the same speed backward
        // returns to zero.
        szene.Frame("Vertical=0.5");
        Assert.Equal(0.5f, szene.Archer.anim.GetFloat("Speed"));
        Assert.Equal(0.005f, Archer.position.Z, 5);
        szene.Frame("Vertical=-0.5");
        Assert.Equal(0f, Archer.position.Z, 5);
    }

    [Fact]
    public void Rennen()
    {
        // Holding E sets Speed 3 and moves 0.08 in one frame, sixteen times the walk above.
        szene.Frame("E,Vertical=1");
        Assert.Equal(3f, szene.Archer.anim.GetFloat("Speed"));
        Assert.Equal(0.08f, Archer.position.Z, 5);
    }

    [Fact]
    public void Axtwurf()
    {
        szene.Frame("Maus,Mouse Y=-10");
        szene.Frame("Q");
        // Thirty-two frames after the mouse line no axe has spawned. By frame 42 one has, pitched
        // 100 times Q(10) degrees. The hand axe is hidden by frame 132 and back by 152.
        Frames(30);
        Assert.Null(szene.Geworfen);
        Frames(10);
        Assert.Equal(Q(Q(10) * 100), szene.Geworfen.rotation.x, 4);
        Assert.Equal(0f, szene.Archer.Axt_spawn.rotation.x, 4);
        Frames(90);
        Assert.False(szene.Archer.Axt.activeSelf);
        Frames(20);
        Assert.True(szene.Archer.Axt.activeSelf);
    }

    [Fact]
    public void Kein_Wurf_ohne_Weapon()
    {
        szene.Frame("Q");
        // Clearing Weapon right after Q keeps any axe from spawning in the next 40 frames.
        szene.Archer.anim.SetBool("Weapon", false);
        Frames(40);
        Assert.Null(szene.Geworfen);
    }

    [Fact]
    public void Thermometer()
    {
        // Fill is the temperature divided by 100: 50 gives 0.5, and 75 gives 0.75.
        Assert.Equal(0.5f, szene.Anzeige.AktuelleTemperatur.fillAmount);
        szene.Frame("Temperatur=75");
        Assert.Equal(0.75f, szene.Anzeige.AktuelleTemperatur.fillAmount);
    }

    [Fact]
    public void Sieg()
    {
        szene.Frame("Temperatur=100");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Sieg", SceneManager.requested);
    }

    [Fact]
    public void Niederlage()
    {
        szene.Frame("Temperatur=0");
        Assert.Equal("Niederlage", SceneManager.requested);
    }

    [Fact]
    public void Jede_zwanzigste_Anzeige_spielt_einen_Sound()
    {
        // Eighteen frames stay silent, and the nineteenth plays exactly one of the four sources.
        Frames(18, "Temperatur=50");
        Assert.DoesNotContain(szene.Anzeige.ObdetixSounds, s => s.isPlaying);
        szene.Frame("Temperatur=50");
        Assert.Single(szene.Anzeige.ObdetixSounds, s => s.isPlaying);
    }

    [Fact]
    public void Ein_Holzlager_je_Container()
    {
        var container = szene.Installer.Container;
        Assert.Same(container.Resolve<Holzlager>(), container.Resolve<Holzlager>());
        var andere = new GameObject("Andere").AddComponent<MainInstaller>();
        andere.InstallBindings();
        Assert.NotSame(container.Resolve<Holzlager>(), andere.Container.Resolve<Holzlager>());
    }
}
