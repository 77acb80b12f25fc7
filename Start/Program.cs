// Plays the engine's part, as the README tells.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs one frame per input line until standard input ends, printing each frame's state.
var szene = new Szene();
var container = szene.Installer.Container;
Console.WriteLine($"One Holzlager for every resolve: {container.Resolve<Holzlager>() == container.Resolve<Holzlager>()}");
for (string zeile; (zeile = Console.ReadLine()) != null;)
    Console.WriteLine(szene.Frame(zeile));

public class Szene
{
    public Archer_Script Archer;
    public TemperaturAnzeige Anzeige;
    public MainInstaller Installer;

    /// <summary>
    /// Instantiate names a copy "Axt_Prefab(Clone)", so this is the latest thrown axe, or null
    /// before any throw.
    /// </summary>
    public Transform Geworfen => GameObject.scene.LastOrDefault(o => o.name == "Axt_Prefab(Clone)")?.transform;

    public Szene()
    {
        // Invariant culture makes float.Parse and the F-formatted output use a dot for decimals on
        // any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Engine state is static, so each new Szene clears the objects, time scale, scene request
        // and held keys left by an earlier one.
        GameObject.scene.Clear();
        Time.timeScale = 1;
        SceneManager.requested = null;
        Input.held.Clear();
        Installer = new GameObject("SceneContext").AddComponent<MainInstaller>();
        Installer.InstallBindings();

        var archer = new GameObject("Archer");
        archer.AddComponent<Animator>().SetBool("Run", true);
        Archer = archer.AddComponent<Archer_Script>();
        Archer.MainCamera = new GameObject("MainCamera");
        Archer.Axt = new GameObject("Axt");
        Archer.Axt_Prefab = new GameObject("Axt_Prefab");
        Archer.Axt_spawn = new GameObject("Axt_spawn").transform;

        var thermometer = new GameObject("Thermometer");
        Anzeige = thermometer.AddComponent<TemperaturAnzeige>();
        Anzeige.temperatur = thermometer.AddComponent<Temperatur>();
        // Starts at 50, which the Thermometer test expects to show as a fill of 0.5 before any
        // frame.
        Anzeige.temperatur.AktuelleTemperatur = 50;
        Anzeige.AktuelleTemperatur = thermometer.AddComponent<Image>();
        Anzeige.spielende = thermometer.AddComponent<Spielende>();
        Anzeige.ObdetixSounds = [.. Enumerable.Range(0, 4).Select(_ => thermometer.AddComponent<AudioSource>())];

        foreach (var o in GameObject.scene) o.SendMessage("Start");
    }

    public string Frame(string zeile)
    {
        // Each frame is 0.02 seconds of game time, or none once timeScale is 0.
        Time.deltaTime = 0.02f * Time.timeScale;
        foreach (var s in Anzeige.ObdetixSounds) s.isPlaying = false; // the blank clips last one frame
        var gehalten = new HashSet<KeyCode>();
        Input.axes.Clear();
        Input.rightButton = false;
        // Each comma-separated entry works as follows: "Maus" holds the right button, a bare name
        // is a held KeyCode (only E or Q parse), "Temperatur=v" sets the temperature, and any
        // other "name=v" sets an axis, as in "E,Vertical=1".
        foreach (var teil in zeile.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
        {
            var paar = teil.Split('=');
            if (teil == "Maus") Input.rightButton = true;
            else if (paar.Length == 1) gehalten.Add(Enum.Parse<KeyCode>(teil));
            else if (paar[0] == "Temperatur") Anzeige.temperatur.AktuelleTemperatur = float.Parse(paar[1]);
            else Input.axes[paar[0]] = float.Parse(paar[1]);
        }
        // Pressed keys are those held now but not in the last frame, so holding Q over two lines
        // makes GetKeyDown true only on the first.
        Input.pressed = [.. gehalten.Except(Input.held)];
        Input.held = gehalten;
        // Iterates a copy because an Update may instantiate objects, which adds them to the scene
        // list.
        foreach (var o in GameObject.scene.ToList()) o.SendMessage("Update");

        var a = Archer.transform.rotation;
        var w = Geworfen?.rotation;
        return $"archer {Archer.transform.position:F3} turn {Grad(a.Y, a.W):F1} | camera x {Archer.MainCamera.transform.rotation.x:F3} | axe in hand {Archer.Axt.activeSelf} | thrown axe {(w == null ? "-" : Grad(w.Value.X, w.Value.W).ToString("F1"))} | fill {Anzeige.AktuelleTemperatur.fillAmount:F2} | scene {SceneManager.requested} | sounds {string.Concat(Enumerable.Range(0, 4).Where(i => Anzeige.ObdetixSounds[i].isPlaying))}";
    }

    /// <summary>
    /// For a turn θ about one axis, that component is sin(θ/2) and w is cos(θ/2), so 0.5 and 0.866
    /// give 60 degrees.
    /// </summary>
    static float Grad(float achse, float w) => 2 * MathF.Atan2(achse, w) * 180 / MathF.PI;
}
