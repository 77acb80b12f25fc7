using UnityEngine;
using UnityEngine.UI;
using Zenject;

/// <summary>
/// Shows the temperature as a fill fraction of the bar; a full bar triggers victory, an empty one
/// defeat.
/// </summary>
public class TemperaturAnzeige : MonoBehaviour
{
    //Zum Experimentieren im Inspector
    [Tooltip("Dies beeinflusst nicht die tatsächlich dargestellte Größe des Thermometers, sondern viel mehr die konkreten/prozentualen Werte, die dahinter stehen")]
    public float Thermometerbalkengröße = 100;

    public AudioSource[] ObdetixSounds;
    int zählerFürObdetixSounds;

    //Zum anstoßen der Endsequenzen/Szenen benötigt
    [Tooltip("Zum anstoßen der Endsequenzen/Szenen benötigt")]
    public Spielende spielende;

    //Das Thermometerbild, aus dem der Wert "ausgelesen" wird
    [Tooltip("\"Füllstand\" des Thermometers")]
    public Image AktuelleTemperatur;

    //Benötigt, um die eigentliche aktuelle Temperatur zu lesen
    public Temperatur temperatur;


    // Start is called before the first frame update
    void Start()
    {
        // Abonniert den Temperatur changed event
        temperatur.TemperaturChangedEvent += OnTemperaturChanged;

        //Anzeige direkt bei Start updaten, um nicht auf dne Invokefunktion warten zu müssen
        UpdateAnzeige();
    }

    void OnTemperaturChanged()
    {
        UpdateAnzeige();
    }

    void UpdateAnzeige()
    {
        //Für Obdetix! Damit er mehr sounds hat
        zählerFürObdetixSounds++;

        // Plays one random sound every twentieth update, counting the initial update from Start.
        if (zählerFürObdetixSounds >= 20)
        {
            // Cast truncates, so indices 0 to 3 are possible; ObdetixSounds needs at least four
            // entries or this throws.
            int index = (int)Random.Range(0, 3.9f);
            ObdetixSounds[index].Play();
            zählerFürObdetixSounds = 0;
        }

        // Example: temperature 75 with bar size 100 gives 0.75; fillAmount clamps values outside 0
        // to 1.
        float tempInPercent = temperatur.AktuelleTemperatur / Thermometerbalkengröße;

        //eigentliche Anzeige/Darstellung
        AktuelleTemperatur.fillAmount = tempInPercent;

        //regelung, falls die Spielziel erreicht wird
        if (tempInPercent >= 1)
        {
            Debug.Log("Spielziel erreicht!");
            // Pauses scaled time before OnSieg runs, so the victory sequence must not depend on
            // scaled time.
            Time.timeScale = 0;

            spielende.OnSieg();
        }
        else if (tempInPercent <= 0)
        {
            spielende.OnNiederlage();
        }
    }
}
