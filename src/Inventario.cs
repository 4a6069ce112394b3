using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's balances and kite look. Awake loads them from prefs, Start builds the kite, and
/// MakeKite repaints one part of it after UiManager saves a new look.
/// </summary>
public class Inventario : MonoBehaviour
{
    public static string currentScene;

    [Header("Dinheiro")]
    public int dinheiro_OURO;
    public int dinheiro_DINHEIRO;

    [Header("Cores")]
    public Gradient Arco_Iris;
    public Gradient Arco_Iris_Escuro;

    [Header("Pipa")]
    public float currentColor1, currentColor2;
    public float lineColor, lineWidth;
    public float carretelColor1, carretelColor2, carretelColor3;

    [Header("Pecas da Pipa")]
    public Image[] RabiolaPrimario;
    public Image[] RabiolaSecundario;
    public Image[] LinhaPecas;
    public Image[] CarretilhaPrimario, CarretilhaSecundario, CarretilhaTerciario;

    void Awake()
    {
        currentScene = Application.loadedLevelName;

        // A key not saved yet keeps the value set in the scene.
        dinheiro_OURO = PlayerPrefs.GetInt("dinheiro_OURO", dinheiro_OURO);
        dinheiro_DINHEIRO = PlayerPrefs.GetInt("dinheiro_DINHEIRO", dinheiro_DINHEIRO);
        currentColor1 = PlayerPrefs.GetFloat("currentColor1", currentColor1);
        currentColor2 = PlayerPrefs.GetFloat("currentColor2", currentColor2);
        lineWidth = PlayerPrefs.GetFloat("lineWidth", lineWidth);
        lineColor = PlayerPrefs.GetFloat("lineColor", lineColor);
        carretelColor1 = PlayerPrefs.GetFloat("carretelColor1", carretelColor1);
        carretelColor2 = PlayerPrefs.GetFloat("carretelColor2", carretelColor2);
        carretelColor3 = PlayerPrefs.GetFloat("carretelColor3", carretelColor3);
    }

    void Start()
    {
        MakeKite("Rabiola");
        MakeKite("Linha");
        MakeKite("Carretilha");
    }

    /// <summary>
    /// "Rabiola", "Linha" or "Carretilha" repaints that part the way UiManager's preview paints the
    /// HUD. Any other string does nothing.
    /// </summary>
    public void MakeKite(string parte)
    {
        if (parte == "Rabiola")
        {
            Pintar(RabiolaPrimario, CorOuBranco(currentColor1));
            Pintar(RabiolaSecundario, CorOuBranco(currentColor2));
        }
        else if (parte == "Linha")
        {
            Pintar(LinhaPecas, CorOuBranco(lineColor));
            for (int i = 0; i < LinhaPecas.Length; i++)
            {
                LinhaPecas[i].transform.localScale = new Vector3(lineWidth / 10, 1, 1);
            }
        }
        else if (parte == "Carretilha")
        {
            Pintar(CarretilhaPrimario, Arco_Iris.Evaluate(carretelColor1));
            Pintar(CarretilhaSecundario, Arco_Iris.Evaluate(carretelColor2));
            Pintar(CarretilhaTerciario, Arco_Iris_Escuro.Evaluate(carretelColor3));
        }
    }

    // A value of exactly 0 means white, not the first colour of the gradient.
    Color CorOuBranco(float valor)
    {
        if (valor != 0)
        {
            return Arco_Iris.Evaluate(valor);
        }
        return Color.white;
    }

    void Pintar(Image[] pecas, Color cor)
    {
        for (int i = 0; i < pecas.Length; i++)
        {
            pecas[i].color = cor;
        }
    }
}
