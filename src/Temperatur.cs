using UnityEngine;

/// <summary>
/// Hält die aktuelle Temperatur und meldet jede Änderung.
/// </summary>
public class Temperatur : MonoBehaviour
{
    public event System.Action TemperaturChangedEvent;

    float aktuelleTemperatur;

    public float AktuelleTemperatur
    {
        get { return aktuelleTemperatur; }
        set
        {
            aktuelleTemperatur = value;
            TemperaturChangedEvent?.Invoke();
        }
    }
}
