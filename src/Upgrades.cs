/*
 * Sells up to four paid upgrades on each of three tracks, Forca, Defesa and Velocidade, for either
 * of two currencies, and shows progress as rows of indicator objects. buyUpgrade records the
 * chosen track in the static currentUpgrade, shows both prices and opens a confirmation panel.
 * RealBuyUpgrade then charges the chosen currency on the shared Inventario, advances that track's
 * index, saves it and calls CheckUpgrades to redraw. Awake loads the saved counters before Start
 * redraws once in the Loja scene. Default indicators come from pairs of stored counters, value1 to
 * value6, not from purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrades : MonoBehaviour {

    public Inventario inventoryAcess;

    [Header("Configuração dos Upgrades Pagos")]
    public int upgradeIndexForca;
    public int upgradeIndexDefesa;
    public int upgradeIndexVelocidade;

    public GameObject telaDeConfirmacaoDeUpgrade;

    /// <summary>
    /// Static, so all instances share it and it outlives scene loads. buyUpgrade sets it and
    /// RealBuyUpgrade reads it to pick the track. While it is null or unknown, RealBuyUpgrade
    /// changes nothing.
    /// </summary>
    public static string currentUpgrade;

    /// <summary>
    /// Price tables indexed by the upgrade counters. buyUpgrade reads indices 0 to 3, so each table
    /// needs at least four entries.
    /// </summary>
    public int[] UpgradeValuesDinheiro;
    public int[] UpgradeValuesOuro;

    [Header("Configuracao de UI")]
    public Text dinheiro_Text;
    public Text ouro_Text;
    public GameObject SemDinheiroText, TerminoUpgrade;

    [Header("Configuracao dos Calculos default vindos da loja")]
    public int value1;
    public int value2;
    public int value3;
    public int value4;
    public int value5;
    public int value6;

    [Header("Configuracao do Upgrade de Força")]
    public GameObject[] UpgradesForcaDefault;
    public GameObject[] UpgradesForcaPagos;
    /// <summary>
    /// Number of leading indicator objects to show in each row. CheckUpgrades recomputes these
    /// counts from the counters, so any loaded or assigned value is replaced at the next redraw.
    /// </summary>
    public int UpgradesForcaDefaultValue;
    public int UpgradesForcaPagosValue;

    [Header("Configuracao do Upgrade da Defesa")]
    public GameObject[] UpgradesDefesaDefault;
    public GameObject[] UpgradesDefesaPagos;
    public int UpgradesDefesaDefaultValue;
    public int UpgradesDefesaPagosValue;

    [Header("Configuracao do Upgrade da Velocidade")]
    public GameObject[] UpgradesVelocidadeDefault;
    public GameObject[] UpgradesVelocidadePagos;
    public int UpgradesVelocidadeDefaultValue;
    public int UpgradesVelocidadePagosValue;

    /// <summary>
    /// The arg string is never read. Every call recomputes all six counts and redraws all six rows.
    /// </summary>
    public void CheckUpgrades(string arg)
    {
        UpgradesForcaDefaultValue = value1 + value2;
        UpgradesDefesaDefaultValue = value3 + value4;
        UpgradesVelocidadeDefaultValue = value5 + value6;

        UpgradesForcaPagosValue = upgradeIndexForca;
        UpgradesDefesaPagosValue = upgradeIndexDefesa;
        UpgradesVelocidadePagosValue = upgradeIndexVelocidade;


        // Each row shows its first N objects and hides the rest. Example: value1 = 1 and value2 =
        // 2 give N = 3, so with five objects indices 0 to 2 are active and 3 and 4 are hidden. An
        // N of 0 or less hides the whole row, and an N at or above the length shows all of it.
        for (int i = 0; i < UpgradesForcaDefault.Length; i++)
        {
            if (i < UpgradesForcaDefaultValue)
            {
                UpgradesForcaDefault[i].SetActive(true);
            }
            else
            {
                UpgradesForcaDefault[i].SetActive(false);
            }
        }

        for (int i = 0; i < UpgradesForcaPagos.Length; i++)
        {
            if (i < UpgradesForcaPagosValue)
            {
                UpgradesForcaPagos[i].SetActive(true);
            }
            else
            {
                UpgradesForcaPagos[i].SetActive(false);
            }
        }

        for (int i = 0; i < UpgradesDefesaDefault.Length; i++)
        {
            if (i < UpgradesDefesaDefaultValue)
            {
                UpgradesDefesaDefault[i].SetActive(true);
            }
            else
            {
                UpgradesDefesaDefault[i].SetActive(false);
            }
        }

        for (int i = 0; i < UpgradesDefesaPagos.Length; i++)
        {
            if (i < UpgradesDefesaPagosValue)
            {
                UpgradesDefesaPagos[i].SetActive(true);
            }
            else
            {
                UpgradesDefesaPagos[i].SetActive(false);
            }
        }

        for (int i = 0; i < UpgradesVelocidadeDefault.Length; i++)
        {
            if (i < UpgradesVelocidadeDefaultValue)
            {
                UpgradesVelocidadeDefault[i].SetActive(true);
            }
            else
            {
                UpgradesVelocidadeDefault[i].SetActive(false);
            }
        }

        for (int i = 0; i < UpgradesVelocidadePagos.Length; i++)
        {
            if (i < UpgradesVelocidadePagosValue)
            {
                UpgradesVelocidadePagos[i].SetActive(true);
            }
            else
            {
                UpgradesVelocidadePagos[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Loading in Awake puts the counters in place before Start draws the rows.
    /// </summary>
    private void Awake()
    {
        isPlayerPrefs("Get");
    }

    private void Start()
    {
        if (Application.loadedLevelName == "Loja")
        {
            CheckUpgrades("All");
        }
    }

    public void isPlayerPrefs(string getOrSet)
    {
        // Missing keys read as 0, so a first run starts with no upgrades. The PagosValue keys read
        // here are replaced by the upgrade indices at the next CheckUpgrades.
        if (getOrSet == "Get")
        {
            value1 = PlayerPrefs.GetInt("value1");
            value2 = PlayerPrefs.GetInt("value2");
            value3 = PlayerPrefs.GetInt("value3");
            value4 = PlayerPrefs.GetInt("value4");
            value5 = PlayerPrefs.GetInt("value5");
            value6 = PlayerPrefs.GetInt("value6");

            upgradeIndexForca = PlayerPrefs.GetInt("upgradeIndexForca");
            upgradeIndexDefesa = PlayerPrefs.GetInt("upgradeIndexDefesa");
            upgradeIndexVelocidade = PlayerPrefs.GetInt("upgradeIndexVelocidade");

            UpgradesVelocidadePagosValue = PlayerPrefs.GetInt("UpgradesVelocidadePagosValue");
            UpgradesDefesaPagosValue = PlayerPrefs.GetInt("UpgradesDefesaPagosValue");
            UpgradesForcaPagosValue = PlayerPrefs.GetInt("UpgradesForcaPagosValue");

        }
        else if (getOrSet == "Set" && Inventario.currentScene == "Inventario")
        {
            // Saving happens only when Inventario.currentScene is "Inventario". The upgrade
            // indices are not written here, because RealBuyUpgrade stores each one when it is
            // bought.
            PlayerPrefs.SetInt("value1", value1);
            PlayerPrefs.SetInt("value2", value2);
            PlayerPrefs.SetInt("value3", value3);
            PlayerPrefs.SetInt("value4", value4);
            PlayerPrefs.SetInt("value5", value5);
            PlayerPrefs.SetInt("value6", value6);
            PlayerPrefs.SetInt("UpgradesVelocidadePagosValue", UpgradesVelocidadePagosValue);
            PlayerPrefs.SetInt("UpgradesDefesaPagosValue", UpgradesDefesaPagosValue);
            PlayerPrefs.SetInt("UpgradesForcaPagosValue", UpgradesForcaPagosValue);
        }
    }

    public void RealBuyUpgrade(string Moeda)
    {
        // Moeda picks the currency. "Dinheiro" charges dinheiro_DINHEIRO against
        // UpgradeValuesDinheiro, "Ouro" charges dinheiro_OURO against UpgradeValuesOuro, and any
        // other string does nothing. The six branches below differ only in track and currency.
        if (Moeda == "Dinheiro")
        {
            if (currentUpgrade == "Forca")
            {
                // The price is read at the current index before the increment, and a balance equal
                // to the price is enough. Example: index 0, price 10 and balance 15 leave 5 and
                // move the index to 1, so the next offer uses the second price.
                if (inventoryAcess.dinheiro_DINHEIRO >= UpgradeValuesDinheiro[upgradeIndexForca])
                {
                    inventoryAcess.dinheiro_DINHEIRO -= UpgradeValuesDinheiro[upgradeIndexForca];
                    upgradeIndexForca++;

                    // The new index and the reduced balance are saved at once, so the purchase
                    // persists even if the Set branch of isPlayerPrefs never runs.
                    PlayerPrefs.SetInt("upgradeIndexForca", upgradeIndexForca);
                    PlayerPrefs.SetInt("dinheiro_DINHEIRO", inventoryAcess.dinheiro_DINHEIRO);

                    // The confirmation closes, then CheckUpgrades shows one more paid indicator on
                    // this track.
                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    CheckUpgrades("Upgrade");
                }
                else
                {
                    // With too little money nothing is charged or saved. The confirmation closes
                    // and the no-money notice appears.
                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    SemDinheiroText.SetActive(true);
                }
            }
            else if (currentUpgrade == "Defesa")
            {
                if (inventoryAcess.dinheiro_DINHEIRO >= UpgradeValuesDinheiro[upgradeIndexDefesa])
                {
                    inventoryAcess.dinheiro_DINHEIRO -= UpgradeValuesDinheiro[upgradeIndexDefesa];
                    upgradeIndexDefesa++;

                    PlayerPrefs.SetInt("upgradeIndexDefesa", upgradeIndexDefesa);
                    PlayerPrefs.SetInt("dinheiro_DINHEIRO", inventoryAcess.dinheiro_DINHEIRO);

                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    CheckUpgrades("Upgrade");
                }
                else
                {
                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    SemDinheiroText.SetActive(true);

                }
            }
            else if (currentUpgrade == "Velocidade")
            {
                if (inventoryAcess.dinheiro_DINHEIRO >= UpgradeValuesDinheiro[upgradeIndexVelocidade])
                {
                    inventoryAcess.dinheiro_DINHEIRO -= UpgradeValuesDinheiro[upgradeIndexVelocidade];
                    upgradeIndexVelocidade++;

                    PlayerPrefs.SetInt("upgradeIndexVelocidade", upgradeIndexVelocidade);
                    PlayerPrefs.SetInt("dinheiro_DINHEIRO", inventoryAcess.dinheiro_DINHEIRO);

                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    CheckUpgrades("Upgrade");
                }
                else
                {
                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    SemDinheiroText.SetActive(true);
                }
            }
        }
        else if(Moeda == "Ouro")
        {
            if (currentUpgrade == "Forca")
            {
                // Same flow as the money branch, but paid in gold against UpgradeValuesOuro.
                if (inventoryAcess.dinheiro_OURO >= UpgradeValuesOuro[upgradeIndexForca])
                {
                    inventoryAcess.dinheiro_OURO -= UpgradeValuesOuro[upgradeIndexForca];
                    upgradeIndexForca++;

                    PlayerPrefs.SetInt("upgradeIndexForca", upgradeIndexForca);
                    PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);

                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    CheckUpgrades("Upgrade");
                }
                else
                {
                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    SemDinheiroText.SetActive(true);
                }
            }
            else if (currentUpgrade == "Defesa")
            {
                if (inventoryAcess.dinheiro_OURO >= UpgradeValuesOuro[upgradeIndexDefesa])
                {
                    inventoryAcess.dinheiro_OURO -= UpgradeValuesOuro[upgradeIndexDefesa];
                    upgradeIndexDefesa++;

                    PlayerPrefs.SetInt("upgradeIndexDefesa", upgradeIndexDefesa);
                    PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);

                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    CheckUpgrades("Upgrade");
                }
                else
                {
                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    SemDinheiroText.SetActive(true);

                }
            }
            else if (currentUpgrade == "Velocidade")
            {
                if (inventoryAcess.dinheiro_OURO >= UpgradeValuesOuro[upgradeIndexVelocidade])
                {
                    inventoryAcess.dinheiro_OURO -= UpgradeValuesOuro[upgradeIndexVelocidade];
                    upgradeIndexVelocidade++;

                    PlayerPrefs.SetInt("upgradeIndexVelocidade", upgradeIndexVelocidade);
                    PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);

                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    CheckUpgrades("Upgrade");
                }
                else
                {
                    telaDeConfirmacaoDeUpgrade.SetActive(false);
                    SemDinheiroText.SetActive(true);
                }
            }
        }


    }


    /// <summary>
    /// Index 1 selects Forca, 2 selects Defesa and 3 selects Velocidade; any other value does
    /// nothing.
    /// </summary>
    public void buyUpgrade(int index)
    {
        if (index == 1)
        {
            // Each track caps at four purchases. Indices 0 to 3 open the confirmation with that
            // step's prices, and at 4 the finished notice appears instead. RealBuyUpgrade does not
            // repeat this check, so the cap holds only for purchases that start here.
            if (upgradeIndexForca < 4)
            {
                // Kept for RealBuyUpgrade, which runs when the player confirms with a currency.
                currentUpgrade = "Forca";
                dinheiro_Text.text = UpgradeValuesDinheiro[upgradeIndexForca].ToString();
                ouro_Text.text = UpgradeValuesOuro[upgradeIndexForca].ToString();
                telaDeConfirmacaoDeUpgrade.SetActive(true);
            }
            else
            {
                TerminoUpgrade.SetActive(true);
            }
        }
        else if (index == 2)
        {
            if (upgradeIndexDefesa < 4)
            {
                currentUpgrade = "Defesa";
                dinheiro_Text.text = UpgradeValuesDinheiro[upgradeIndexDefesa].ToString();
                ouro_Text.text = UpgradeValuesOuro[upgradeIndexDefesa].ToString();
                telaDeConfirmacaoDeUpgrade.SetActive(true);
            }
            else
            {
                TerminoUpgrade.SetActive(true);
            }
        }
        else if (index == 3)
        {
            if (upgradeIndexVelocidade < 4)
            {
                currentUpgrade = "Velocidade";
                dinheiro_Text.text = UpgradeValuesDinheiro[upgradeIndexVelocidade].ToString();
                ouro_Text.text = UpgradeValuesOuro[upgradeIndexVelocidade].ToString();
                telaDeConfirmacaoDeUpgrade.SetActive(true);
            }
            else
            {
                TerminoUpgrade.SetActive(true);
            }
        }
    }

}
