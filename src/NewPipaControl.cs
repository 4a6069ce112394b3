using UnityEngine;

/// <summary>
/// The player's kite in the festival, steered by SwipeDetector's swipes and taps.
/// </summary>
public class NewPipaControl : MonoBehaviour
{
    public static bool EstouDescarregando;

    public bool PodeVoar, Retornando, podeVoltar;
    public float velocidadeAdicional, velocidadeAdicionalVoltar;
    public int PipaCount;

    void Update()
    {
        // Climbs and comes back along the kite's own up axis, so a turned kite climbs that way.
        if (PodeVoar)
        {
            transform.position += transform.up * velocidadeAdicional * Time.deltaTime;
        }
        if (Retornando && podeVoltar)
        {
            transform.position -= transform.up * velocidadeAdicionalVoltar * Time.deltaTime;
        }
    }

    public void Disbicar(string lado)
    {
        if (lado == "Esquerda")
        {
            transform.Rotate(new Vector3(0, 0, 30));
        }
        else if (lado == "Direita")
        {
            transform.Rotate(new Vector3(0, 0, -30));
        }
    }
}
