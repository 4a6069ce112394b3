// The game's scenes, built in code with the game's components wired as each scene file would hold
// them (engine scenes are not written here).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Names are matched exactly; an unknown one returns false before Engine.LoadScene, so the
    /// scene already loaded stays in place.
    /// </summary>
    public static bool Load(string name)
    {
        Action build = name switch
        {
            "Loja" => Loja,
            "Inventario" => Inventario,
            "Festival" => Festival,
            "Festival3D" => Festival3D,
            _ => null
        };
        if (build == null)
        {
            return false;
        }
        Engine.LoadScene(name, build);
        return true;
    }

    /// <summary>
    /// The object is set active or inactive before its component is added; Engine.LoadScene gives
    /// Awake and OnEnable only to objects active after build, so one made with false waits until
    /// something activates it.
    /// </summary>
    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    static Image[] Images(string name, int count)
    {
        // Names count from 1: Images("Rabiola", 3) makes Rabiola 1, Rabiola 2 and Rabiola 3, each
        // an object of its own.
        return Enumerable.Range(1, count).Select(i => Add<Image>(name + " " + i)).ToArray();
    }

    static GameObject[] Markers(string name)
    {
        // Always four objects with no component, as many as the prices in each Upgrades price
        // array.
        return Enumerable.Range(1, 4).Select(i => new GameObject(name + " " + i)).ToArray();
    }

    static Gradient Gradient(params Color[] colors)
    {
        // Keys are spaced evenly from 0 to 1: four colours sit at 0, 1/3, 2/3 and 1, three at 0,
        // 0.5 and 1.
        return new Gradient { colorKeys = colors.Select((c, i) => new GradientColorKey(c, i / (colors.Length - 1f))).ToArray() };
    }

    static Inventario Inventory()
    {
        Inventario inventory = Add<Inventario>("Inventario");
        // These are only first values: Inventario.Awake replaces each with its PlayerPrefs entry
        // when one is saved.
        inventory.dinheiro_OURO = 5;
        inventory.dinheiro_DINHEIRO = 100;
        inventory.Arco_Iris = Gradient(new Color(1, 0, 0), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 0, 1));
        inventory.Arco_Iris_Escuro = Gradient(new Color(.4f, 0, 0), new Color(0, .4f, 0), new Color(0, 0, .4f));
        // lineColor 1 is the last key of Arco_Iris, so the line paints blue: Evaluate finds the
        // key at time 1 and blends from green with weight 1. lineWidth 10 gives the line pieces an
        // x scale of 1.
        inventory.lineColor = 1;
        inventory.lineWidth = 10;
        return inventory;
    }

    /// <summary>Each text with its Portuguese and English words, in that order.</summary>
    static void Translations(params (Text text, string pt, string en)[] texts)
    {
        // textos and idiomaManager pair up by index, and each Idioma holds the Portuguese word at
        // 0 and the English at 1.
        Traducoes traducoes = Add<Traducoes>("Traducoes");
        traducoes.textos = texts.Select(t => t.text).ToArray();
        traducoes.idiomaManager = texts.Select(t => new IdiomaManager { Idioma = new[] { t.pt, t.en } }).ToList();
    }

    static void Loja()
    {
        // UiManager, Upgrades and DailyReward all get this one Inventario, so a balance changed by
        // one is the balance the others read.
        Inventario inventory = Inventory();
        UiManager ui = Add<UiManager>("UiManager");
        ui.inventoryAcess = inventory;
        ui.Ouro_Text = Add<Text>("Ouro");
        ui.Dinheiro_Text = Add<Text>("Dinheiro");

        Upgrades upgrades = Add<Upgrades>("Upgrades");
        upgrades.inventoryAcess = inventory;
        upgrades.UpgradeValuesDinheiro = new[] { 20, 40, 80, 160 };
        upgrades.UpgradeValuesOuro = new[] { 2, 4, 8, 16 };
        // The confirmation, no-money and upgrade-complete texts start inactive, are handed to
        // Upgrades as GameObjects, and still get translations below.
        Text confirmacao = Add<Text>("Confirmacao", false);
        upgrades.telaDeConfirmacaoDeUpgrade = confirmacao.gameObject;
        upgrades.dinheiro_Text = Add<Text>("Preco Dinheiro");
        upgrades.ouro_Text = Add<Text>("Preco Ouro");
        Text semDinheiro = Add<Text>("SemDinheiro", false);
        semDinheiro.gameObject.AddComponent<desableThis>();
        upgrades.SemDinheiroText = semDinheiro.gameObject;
        Text termino = Add<Text>("TerminoUpgrade", false);
        upgrades.TerminoUpgrade = termino.gameObject;
        upgrades.UpgradesForcaDefault = Markers("Forca");
        upgrades.UpgradesForcaPagos = Markers("Forca Paga");
        upgrades.UpgradesDefesaDefault = Markers("Defesa");
        upgrades.UpgradesDefesaPagos = Markers("Defesa Paga");
        upgrades.UpgradesVelocidadeDefault = Markers("Velocidade");
        upgrades.UpgradesVelocidadePagos = Markers("Velocidade Paga");

        DailyReward reward = Add<DailyReward>("DailyReward");
        reward.inventoryAcess = inventory;
        reward.rewardButton = Add<Button>("Presente Diario");
        // Starts not interactable, so show prints it as disabled until a script changes that.
        reward.rewardButton.interactable = false;

        Translations((Add<Text>("Titulo"), "Loja", "Shop"), (confirmacao, "Comprar upgrade?", "Buy upgrade?"),
            (semDinheiro, "Dinheiro insuficiente", "Not enough money"), (termino, "Upgrade completo", "Upgrade complete"));

        Loja loja = Add<Loja>("Loja");
        // Item = { ... } is a collection initializer: it adds to the list ConfiguracaoLoja already
        // holds, so that list must be created by the class itself.
        loja.LojaItem.Add(new ConfiguracaoLoja { Item =
        {
            new StoreInventory { ItemName = new[] { "Pipa Azul", "Blue Kite" }, isDefault = true, isFree = true, tipoDeMudanca = AtributoItem.Velocidade, valor = 2 },
            new StoreInventory { ItemName = new[] { "Pipa de Fogo", "Fire Kite" }, Preco_Ouro = 3, Preco_Dinheiro = 60, tipoDeMudanca = AtributoItem.Ataque, valor = 5 }
        } });
        loja.LojaItem.Add(new ConfiguracaoLoja { Item =
        {
            new StoreInventory { ItemName = new[] { "Linha de Aço", "Steel Line" }, Preco_Dinheiro = 40, Promocional = true, Desconto = 10, tipoDeMudanca = AtributoItem.Defesa, valor = 3 }
        } });
        // UpdateITEMS gets the same Loja whose lists were filled above.
        Add<UpdateITEMS>("UpdateITEMS").lojaAcess = loja;

        Add<screen>("Screen");
        Add<CaptureAndSave>("CaptureAndSave");
    }

    static void Inventario()
    {
        Inventario inventory = Inventory();
        // These are the kite parts for Start's MakeKite: currentColor1 and currentColor2 are not
        // set here, so with nothing saved they stay 0 and the Rabiola pieces paint white.
        inventory.RabiolaPrimario = Images("Rabiola", 3);
        inventory.RabiolaSecundario = Images("Rabiola Segunda", 3);
        inventory.LinhaPecas = Images("Linha", 1);
        inventory.CarretilhaPrimario = Images("Carretilha", 1);
        inventory.CarretilhaSecundario = Images("Carretilha Segunda", 1);
        inventory.CarretilhaTerciario = Images("Carretilha Terceira", 1);

        UiManager ui = Add<UiManager>("UiManager");
        ui.inventoryAcess = inventory;
        ui.FirstColor = Add<Scrollbar>("Cor Rabiola");
        ui.SecondColor = Add<Scrollbar>("Cor Rabiola Segunda");
        ui.HudImagePrimario = Images("Hud Rabiola", 2);
        ui.HudImageSecundario = Images("Hud Rabiola Segunda", 2);
        ui.lineWidth = Add<Slider>("Largura Linha");
        // Set to 10 to match inventory.lineWidth from Inventory().
        ui.lineWidth.value = 10;
        ui.lineColor = Add<Slider>("Cor Linha");
        ui.LinhaImage = Add<RectTransform>("Hud Linha");
        // LinhaImage and LinhaRender are two components of one object, Hud Linha.
        ui.LinhaRender = ui.LinhaImage.gameObject.AddComponent<Image>();
        ui.LinhaRenderCarretel = Add<Image>("Hud Linha Carretel");
        ui.FirstColorCarretilha = Add<Slider>("Cor Carretilha");
        ui.SecondColorCarretilha = Add<Slider>("Cor Carretilha Segunda");
        ui.ThirdColorCarretilha = Add<Slider>("Cor Carretilha Terceira");
        ui.HudCarretilha1 = Add<Image>("Hud Carretilha");
        ui.HudCarretilha2 = Add<Image>("Hud Carretilha Terceira");

        Add<Upgrades>("Upgrades").inventoryAcess = inventory;
        Translations((Add<Text>("Titulo"), "Inventário", "Inventory"), (Add<Text>("Rabiola Titulo"), "Rabiola", "Tail"), (Add<Text>("Linha Titulo"), "Linha", "Line"));
    }

    static SwipeDetector Swipes()
    {
        new GameObject("Main Camera");
        SwipeDetector swipes = Add<SwipeDetector>("SwipeDetector");
        // Both festival scenes share this camera object and a detector with minimum distances of
        // 50 on each axis.
        swipes.minSwipeDistX = 50;
        swipes.minSwipeDistY = 50;
        return swipes;
    }

    static void Festival()
    {
        Swipes().PipaAcess2 = new[] { Add<NewPipaControl>("Pipa") };
    }

    static void Festival3D()
    {
        ControlCamera pipa = Add<ControlCamera>("Pipa");
        // The Rigidbody is added after ControlCamera, yet its Awake still finds it, since
        // Engine.LoadScene calls Awake only after the whole build has run.
        pipa.gameObject.AddComponent<Rigidbody>();
        pipa.transform.position = new Vector3(0, 10, 20);
        Swipes().PipaFestival3D = new[] { pipa };
        // The origin plus the height and 10 in z puts Inimigo 1 at (-30, 25, 70); Inimigo 2 ends
        // at (30, 45, 70).
        Enemy("Inimigo 1", new Vector3(-30, 0, 60), 25);
        Enemy("Inimigo 2", new Vector3(30, 0, 60), 45);
    }

    /// <summary>An enemy kite that height units above its origem, a little behind it.</summary>
    static void Enemy(string name, Vector3 origem, float height)
    {
        TheNew3DAI enemy = Add<TheNew3DAI>(name);
        enemy.gameObject.AddComponent<Rigidbody>();
        enemy._animator = enemy.gameObject.AddComponent<Animator>();
        // The origin is a separate object with no component; only its transform is kept.
        enemy.origem = new GameObject("Origem " + name).transform;
        enemy.origem.position = origem;
        enemy.transform.position = origem + new Vector3(0, height, 10);
    }
}
