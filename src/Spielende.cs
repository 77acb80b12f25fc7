using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Startet die Endszenen: "Sieg" bei erreichtem Spielziel, "Niederlage" bei leerem Thermometer.
/// </summary>
public class Spielende : MonoBehaviour
{
    public void OnSieg()
    {
        SceneManager.LoadScene("Sieg");
    }

    public void OnNiederlage()
    {
        SceneManager.LoadScene("Niederlage");
    }
}
