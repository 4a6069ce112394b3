/*
 * Drives the game with text commands handed to Program.Run, then checks scene objects, saved prefs
 * and console output. The constructor points the environment variable that
 * Application.persistentDataPath reads at a new empty temporary folder. Because PlayerPrefs
 * reloads whenever that path changes, every test starts with no saved values. Lookups go through
 * Object.FindObjectOfType, so they see only active objects and return the first match. Time moves
 * by wait commands or directly through Engine.Run and Engine.Frame.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine is one world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game through the start's commands, on scenes as the start builds them, with
/// saved data in a folder of its own.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for every test, so this runs before each one.
    /// </summary>
    public GameTests()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// Gives null when no active object holds a T, so a missing scene object fails at the first
    /// member access.
    /// </summary>
    static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    [Fact]
    public void DailyReward_ClaimOnANewDaySavesGoldAndDay_SpaceWipesIt()
    {
        Play("load Loja");
        Assert.True(Find<DailyReward>().rewardButton.interactable);
        int ouro = Find<Inventario>().dinheiro_OURO;
        // Both clicks fall on the same day, so only one pays: the reload expects ouro + 1, not
        // ouro + 2, and the button stays off.
        Play("click DailyReward GetRewardDay", "click DailyReward GetRewardDay");
        Assert.False(Find<DailyReward>().rewardButton.interactable);
        Play("load Loja");
        Assert.Equal(ouro + 1, Find<Inventario>().dinheiro_OURO);
        Assert.False(Find<DailyReward>().rewardButton.interactable);
        // Space is expected to wipe the saved reward, so after the reload gold is back to ouro and
        // the button is offered again.
        Play("key Space", "load Loja");
        Assert.Equal(ouro, Find<Inventario>().dinheiro_OURO);
        Assert.True(Find<DailyReward>().rewardButton.interactable);
    }

    [Fact]
    public void Languages_EveryTextSwitchesAndTheChoiceIsKept()
    {
        void AllIn(int idioma)
        {
            Traducoes t = Find<Traducoes>();
            // Pairs each text with the idiomaManager entry at the same index and expects that
            // entry's string for the given language.
            Assert.All(t.textos.Select((texto, i) => (texto, i)), x => Assert.Equal(t.idiomaManager[x.i].Idioma[idioma], x.texto.text));
        }
        Play("load Loja", "click Traducoes changeLanguage 1");
        AllIn(1);
        // Resetting the static index before the reload shows that language 1 comes back from saved
        // data, not from the field.
        Traducoes.IdiomaIndex = 0;
        Play("load Loja");
        AllIn(1);
    }

    [Fact]
    public void Upgrades_PurchaseLowersTheBalanceLightsAMarkerAndIsKept()
    {
        Play("load Loja", "click Upgrades buyUpgrade 1");
        Upgrades upgrades = Find<Upgrades>();
        // With no level bought, option 1 shows index 0 of both price arrays.
        int preco = upgrades.UpgradeValuesDinheiro[0];
        Assert.Equal(preco.ToString(), upgrades.dinheiro_Text.text);
        Assert.Equal(upgrades.UpgradeValuesOuro[0].ToString(), upgrades.ouro_Text.text);
        int dinheiro = Find<Inventario>().dinheiro_DINHEIRO;
        // UpdateMoney refreshes the money text, which must show the old balance minus the index-0
        // price.
        Play("click Upgrades RealBuyUpgrade Dinheiro", "click UiManager UpdateMoney");
        Assert.Equal((dinheiro - preco).ToString(), Find<UiManager>().Dinheiro_Text.text);
        Play("load Loja");
        Assert.Equal(dinheiro - preco, Find<Inventario>().dinheiro_DINHEIRO);
        // One purchase lights only the first of the four markers, and the reload keeps it.
        Assert.Equal(new[] { true, false, false, false }, Find<Upgrades>().UpgradesForcaPagos.Select(m => m.activeSelf));
    }

    [Fact]
    public void Upgrades_TooLittleMoneyShowsTheText_LevelFourTheFinishedPanel()
    {
        // Saved before the scene loads, so it starts with 1 gold and the defense upgrade at level
        // 4.
        PlayerPrefs.SetInt("dinheiro_OURO", 1);
        PlayerPrefs.SetInt("upgradeIndexDefesa", 4);
        Play("load Loja", "click Upgrades buyUpgrade 1", "click Upgrades RealBuyUpgrade Ouro");
        Upgrades upgrades = Find<Upgrades>();
        Assert.True(upgrades.SemDinheiroText.activeSelf);
        // Too little gold leaves the balance at 1 and lights no marker.
        Assert.Equal(1, Find<Inventario>().dinheiro_OURO);
        Assert.False(upgrades.UpgradesForcaPagos[0].activeSelf);
        // With level 4 saved for defense, option 2 is expected to show the finished panel.
        Play("click Upgrades buyUpgrade 2");
        Assert.True(upgrades.TerminoUpgrade.activeSelf);
    }

    [Theory]
    [InlineData("Inventario", 3)]
    [InlineData("Loja", 0)]
    public void Upgrades_SetSavesOnlyInTheInventory(string cena, int salvo)
    {
        Play("load " + cena);
        Find<Upgrades>().UpgradesForcaPagosValue = 3;
        Play("click Upgrades isPlayerPrefs Set");
        // Only the Inventario scene saves the 3; in Loja the key stays unset and GetInt returns
        // its default 0.
        Assert.Equal(salvo, PlayerPrefs.GetInt("UpgradesForcaPagosValue"));
    }

    [Fact]
    public void ShopItems_KeepValorOne()
    {
        Play("load Loja");
        Assert.All(Find<Loja>().LojaItem.SelectMany(c => c.Item), item => Assert.Equal(1, item.valor));
    }

    [Fact]
    public void SelfHiding_HidesFourTenthsOfASecondAfterItShows()
    {
        Play("load Loja");
        GameObject texto = Find<Upgrades>().SemDinheiroText;
        texto.SetActive(true);
        // Still shown at exactly 0.4 seconds but hidden by 0.44, so the delay ends between those
        // two times.
        Engine.Run(0.4f);
        Assert.True(texto.activeSelf);
        Engine.Run(0.04f);
        Assert.False(texto.activeSelf);
    }

    [Fact]
    public void Tail_PreviewEveryTenthOfASecond_SaveRepaintsTheKite()
    {
        Play("load Inventario", "click UiManager SetRabiolaColor Active", "drag UiManager FirstColor 0.5");
        Inventario inventario = Find<Inventario>();
        Color cor = inventario.Arco_Iris.Evaluate(0.5f);
        Image hud = Find<UiManager>().HudImagePrimario[0];
        // The drag alone does not change the preview; it catches up once 0.1 seconds have run.
        Assert.Equal(Color.white, hud.color);
        Engine.Run(0.1f);
        Assert.Equal(cor, hud.color);
        Play("click UiManager SetRabiolaColor Save");
        // The saved value is the slider position, 0.5, not the colour.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("currentColor1"));
        Assert.Equal(cor, inventario.RabiolaPrimario[0].color);
        Play("load Inventario");
        Assert.All(Find<Inventario>().RabiolaPrimario, peca => Assert.Equal(cor, peca.color));
    }

    [Fact]
    public void Line_PreviewShowsZeroAsWhite_SaveRepaintsTheKite()
    {
        Play("load Inventario", "click UiManager SetLine Active", "drag UiManager lineColor 0.5", "drag UiManager lineWidth 5");
        UiManager ui = Find<UiManager>();
        Assert.Equal(Find<Inventario>().Arco_Iris.Evaluate(0.5f), ui.LinhaRender.color);
        // A width of 5 is expected to give an x scale of 0.5.
        Assert.Equal(0.5f, ui.LinhaImage.localScale.x);
        // Position 0 shows white rather than the gradient's start colour.
        Play("drag UiManager lineColor 0");
        Assert.Equal(Color.white, ui.LinhaRender.color);
        Play("click UiManager SetLine Save", "load Inventario");
        Image linha = Find<Inventario>().LinhaPecas[0];
        Assert.Equal(Color.white, linha.color);
        Assert.Equal(0.5f, linha.transform.localScale.x);
    }

    [Fact]
    public void Reel_PreviewAndSaveRepaintTheReel()
    {
        Play("load Inventario", "click UiManager SetCarretilha Active", "drag UiManager FirstColorCarretilha 0.5", "drag UiManager ThirdColorCarretilha 1");
        UiManager ui = Find<UiManager>();
        Inventario inventario = Find<Inventario>();
        Assert.Equal(inventario.Arco_Iris.Evaluate(0.5f), ui.HudCarretilha1.color);
        Assert.Equal(inventario.Arco_Iris_Escuro.Evaluate(1), ui.HudCarretilha2.color);
        // The second colour is set after the preview checks; the save and reload must keep all
        // three.
        Play("drag UiManager SecondColorCarretilha 0.25", "click UiManager SetCarretilha Save", "load Inventario");
        inventario = Find<Inventario>();
        Assert.Equal(inventario.Arco_Iris.Evaluate(0.5f), inventario.CarretilhaPrimario[0].color);
        Assert.Equal(inventario.Arco_Iris.Evaluate(0.25f), inventario.CarretilhaSecundario[0].color);
        Assert.Equal(inventario.Arco_Iris_Escuro.Evaluate(1), inventario.CarretilhaTerciario[0].color);
    }

    [Theory]
    [InlineData("Festival")]
    [InlineData("Festival3D")]
    public void Festival_SwipeDownClimbsUpReelsInAndTapsTurnOppositeWays(string cena)
    {
        Play("load " + cena);
        Transform pipa = GameObject.Find("Pipa").transform;
        float inicio = pipa.position.y;
        // From y 600 to y 100 is the downward swipe of the test name, expected to raise the kite
        // within a second; the opposite swipe lowers it.
        Play("swipe 100 600 100 100", "wait 1");
        float alto = pipa.position.y;
        Assert.True(alto > inicio);
        Play("swipe 100 100 100 600", "wait 1");
        Assert.True(pipa.position.y < alto);
        // A vertical move shorter than minSwipeDistY is a tap: on the left half it turns the kite.
        Play("swipe 100 300 100 320", "wait 0.5");
        // Precision 2 compares to two decimal places: the tap must tilt the kite's up vector
        // sideways.
        Assert.NotEqual(0, pipa.up.x, 2);
        // x 1000 lies in the right half of the 1280-wide screen, and that tap is expected to turn
        // the kite back upright.
        Play("swipe 1000 300 1000 300", "wait 0.5");
        Assert.Equal(0, pipa.up.x, 2);
    }

    [Fact]
    public void EnemyKites_IdleFlyAndIdleAgain()
    {
        Play("load Festival3D");
        Animator[] animators = Engine.objects.SelectMany(o => o.GetComponents<TheNew3DAI>()).Select(ai => ai._animator).ToArray();
        // Even phases wait for IsFly to turn true, odd ones for IsFly false with IdleEnemy true,
        // so phase 2 means idle, flight and idle again.
        int[] fase = new int[animators.Length];
        for (int frame = 0; frame < 1500; frame++)
        {
            for (int i = 0; i < animators.Length; i++)
            {
                // GetValueOrDefault reads false before IsFly has ever been set.
                bool voa = animators[i].parameters.GetValueOrDefault("IsFly");
                if (fase[i] % 2 == 0 ? voa : !voa && animators[i].parameters["IdleEnemy"])
                {
                    fase[i]++;
                }
            }
            Engine.Frame();
        }
        // Every enemy kite must finish at least one idle-fly-idle round within the 1500 frames;
        // extra rounds are allowed.
        Assert.All(fase, f => Assert.True(f >= 2));
    }

    [Fact]
    public void Screenshot_SavesAPngOfTheScreenInTheAlbum_OrPrintsTheError()
    {
        StringWriter saida = new StringWriter();
        Console.SetOut(saida);
        Play("load Loja", "click screen SaveScreen");
        // Takes the path printed after "Success : ".
        string caminho = saida.ToString().Split("Success : ")[1].Trim();
        Assert.StartsWith(Path.Combine(Application.persistentDataPath, "Album"), caminho);
        byte[] png = File.ReadAllBytes(caminho);
        // A PNG opens with an 8-byte signature, then the IHDR chunk's 4-byte length and 4-byte
        // type, so the width is the big-endian int at byte 16 and the height at byte 20.
        Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
        Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
        // GetTempFileName creates a file, so no Album folder can be made under that path and the
        // save must print an error.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.GetTempFileName());
        Play("click screen SaveScreen");
        Assert.Contains("Error : ", saida.ToString());
    }

    [Fact]
    public void Start_SaysWhatItDoesNotKnowAndReadsOn()
    {
        StringWriter saida = new StringWriter();
        Console.SetOut(saida);
        Play("load Loja", "voar", "load Lua", "click Upgrades comprar", "key Q", "click Traducoes changeLanguage 1");
        // The test expects four lines, one each for voar, load Lua, comprar and key Q;
        // RemoveEmptyEntries drops the empty piece after the last newline.
        Assert.Equal(4, saida.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
        // The command after the unknown ones still runs and switches the language.
        Assert.Equal(1, Traducoes.IdiomaIndex);
    }
}
