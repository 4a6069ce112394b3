/*
 * Drives the shop's customization previews and currency labels. SetRabiolaColor, SetLine and
 * SetCarretilha called with "Active" raise flags. While a flag is up, Update recolors preview
 * images from scrollbars and sliders by sampling gradients held on the shared Inventario. Called
 * with "Save", the same method writes the chosen values to PlayerPrefs, copies them onto
 * Inventario, lowers the flag and asks Inventario.MakeKite to rebuild that part. UpdateMoney, and
 * Start in the Loja scene, copy both balances into the HUD texts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector record pairing a collection name with its sprites, the sprite counterpart of
/// ItemClass.
/// </summary>
[System.Serializable]
public class ItemClassSprite
{
    public string ColecaoName;
    public Sprite[] Colecoes;
}

public class UiManager : MonoBehaviour
{
    [Header("Configuração da Festival de COIN")]
    public Text _Coins;
    public Text _CoinsAdquiridos, _FatorMultiplicacao;


    [Header("Configuracao de HUD")]
    public Text Ouro;
    public Text Dinheiro;
    public Text Ouro_Text, Dinheiro_Text;
    public int IdiomaID;

    [Header("Textos da Loja")]
    public Text nomeItem;

    public Image[] HUDColecao;

    public Inventario inventoryAcess;

    [Header("HUD TROCAR DE COR A RABIOLA")]
    public Scrollbar FirstColor;
    public Image[] HudImagePrimario;
    public Scrollbar SecondColor;
    public Image[] HudImageSecundario;
    [HideInInspector] public bool UpdateRabiola;
    /// <summary>
    /// Seconds gathered since the last tail recolor; Update resets it to zero after each refresh.
    /// </summary>
    float rabiolaTimer;

    [Header("HUD TROCAR LINHA")]
    public Slider lineWidth;
    public RectTransform LinhaImage;
    public Slider lineColor;
    public Image LinhaRender;
    public bool UpdateLine;
    public Image LinhaRenderCarretel;

    [Header("HUD TROCAR CARRETILHA")]
    public Slider FirstColorCarretilha;
    public Slider SecondColorCarretilha, ThirdColorCarretilha;
    public bool UpdateCarretilha;
    public Image HudCarretilha1, HudCarretilha2;

    void changeLineWidth()
    {
        // The slider value divided by ten gives the horizontal scale. A value of 5 halves the line
        // image's width, and height and depth stay at 1.
        LinhaImage.localScale = new Vector3(lineWidth.value / 10, 1, 1);
    }

    void changeLineColor()
    {
        // A slider at exactly zero means no tint, so both line images turn white instead of
        // sampling the gradient's start.
        if (lineColor.value != 0)
        {
            LinhaRender.color = inventoryAcess.Arco_Iris.Evaluate(lineColor.value);
            LinhaRenderCarretel.color = inventoryAcess.Arco_Iris.Evaluate(lineColor.value);
        }
        else
        {
            LinhaRender.color = Color.white;
            LinhaRenderCarretel.color = Color.white;
        }
    }

    [Header("Traducoes")]
    public List<IdiomaManager> idiomaManager = new List<IdiomaManager>();

    private void Awake()
    {

    }

    void Start()
    {
        // Balances are written only when the active scene is named Loja. In other scenes the texts
        // keep their inspector content until UpdateMoney runs.
        if (Application.loadedLevelName == "Loja")
        {
            Ouro_Text.text = inventoryAcess.dinheiro_OURO.ToString();
            Dinheiro_Text.text = inventoryAcess.dinheiro_DINHEIRO.ToString();

        }

    }

    void ChangeCarretilhaColor()
    {
        // The first image samples Arco_Iris with the first slider, and the second samples
        // Arco_Iris_Escuro with the third slider. The second slider is only stored on Save.
        HudCarretilha1.color = inventoryAcess.Arco_Iris.Evaluate(FirstColorCarretilha.value);
        HudCarretilha2.color = inventoryAcess.Arco_Iris_Escuro.Evaluate(ThirdColorCarretilha.value);
    }

    void Update()
    {
        // The line and reel previews refresh every frame while their flags are up. The tail
        // preview below is throttled.
        if (UpdateCarretilha)
        {
            ChangeCarretilhaColor();
        }

        if (UpdateLine)
        {
            changeLineWidth();
            changeLineColor();
        }

        if (UpdateRabiola)
        {
            // Throttles tail recoloring to about ten refreshes a second. At 60 fps the loops run
            // roughly every sixth frame, because the timer resets to zero and drops the overshoot.
            rabiolaTimer += Time.deltaTime;

            if (rabiolaTimer >= 0.1f)
            {
                for (int i = 0; i < HudImagePrimario.Length; i++)
                {
                    if (FirstColor.value != 0)
                    {
                        HudImagePrimario[i].color = inventoryAcess.Arco_Iris.Evaluate(FirstColor.value);
                    }
                    else
                    {
                        HudImagePrimario[i].color = Color.white;
                    }
                }
                // The secondary images follow the same zero-means-white rule, using the second
                // scrollbar.
                for (int i = 0; i < HudImageSecundario.Length; i++)
                {
                    if (SecondColor.value != 0)
                    {
                        HudImageSecundario[i].color = inventoryAcess.Arco_Iris.Evaluate(SecondColor.value);
                    }
                    else
                    {
                        HudImageSecundario[i].color = Color.white;
                    }
                }
                rabiolaTimer = 0;
            }
        }
    }

    /// <summary>
    /// Call this after changing Inventario's balances, because Update never refreshes these labels.
    /// </summary>
    public void UpdateMoney()
    {
        Ouro_Text.text = inventoryAcess.dinheiro_OURO.ToString();
        Dinheiro_Text.text = inventoryAcess.dinheiro_DINHEIRO.ToString();
    }

    public void SetRabiolaColor(string Arg)
    {
        // The Active and Save checks are independent, and any other argument does nothing.
        if (Arg == "Active")
        {
            UpdateRabiola = true;
        }

        // Saving stores both scrollbar positions, mirrors them on Inventario and stops the live
        // preview, then MakeKite is asked to rebuild the tail.
        if (Arg == "Save")
        {
            PlayerPrefs.SetFloat("currentColor1", FirstColor.value);
            PlayerPrefs.SetFloat("currentColor2", SecondColor.value);

            inventoryAcess.currentColor1 = FirstColor.value;
            inventoryAcess.currentColor2 = SecondColor.value;
            UpdateRabiola = false;

            inventoryAcess.MakeKite("Rabiola");
        }
    }

    public void SetLine(string Arg)
    {
        if (Arg == "Active")
        {
            UpdateLine = true;
        }


        // Width and color go to PlayerPrefs and Inventario before MakeKite is asked to rebuild the
        // line.
        if (Arg == "Save")
        {
            PlayerPrefs.SetFloat("lineWidth", lineWidth.value);
            PlayerPrefs.SetFloat("lineColor", lineColor.value);

            inventoryAcess.lineColor = lineColor.value;
            inventoryAcess.lineWidth = lineWidth.value;
            UpdateLine = false;
            inventoryAcess.MakeKite("Linha");
        }
    }


    public void SetCarretilha(string Arg)
    {
        if (Arg == "Active")
        {
            UpdateCarretilha = true;
        }


        // All three reel sliders are saved, including the second one that the live preview never
        // shows.
        if (Arg == "Save")
        {
            PlayerPrefs.SetFloat("carretelColor1", FirstColorCarretilha.value);
            PlayerPrefs.SetFloat("carretelColor2", SecondColorCarretilha.value);
            PlayerPrefs.SetFloat("carretelColor3", ThirdColorCarretilha.value);

            inventoryAcess.carretelColor1 = FirstColorCarretilha.value;
            inventoryAcess.carretelColor2 = SecondColorCarretilha.value;
            inventoryAcess.carretelColor3 = ThirdColorCarretilha.value;
            UpdateCarretilha = false;
            inventoryAcess.MakeKite("Carretilha");
        }
    }
}
