// The start: builds and loads the main scene as Unity's editor holds it, then takes taps.
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
    /// <summary>
    /// Load must run before OpenStore: activating the scene wakes PurchaseDelegate, which registers
    /// with VoodooSauce, and OpenStore then calls that delegate. With no argument the screen is
    /// 1080x1920.
    /// </summary>
    public static void Main(string[] _Args)
    {
        GameObject root = Load(_Args.FirstOrDefault() ?? "1080x1920");
        VoodooSauce.OpenStore(new Dictionary<string, string> { { "gems", "$0.99" } });
        Console.Write(Screen(root));
        // Reads one button name per line until input ends; the loop's step prints the screen again
        // after every line, even when nothing was tapped.
        for (string name; (name = Console.ReadLine()) != null; Console.Write(Screen(root)))
            if (!Tap(root, name))
                Console.WriteLine("nothing to tap");
    }

    // The root holds the managers.
    public static GameObject Load(string _ScreenSize)
    {
        // The root starts inactive, so Awake, OnEnable and Start wait for the final
        // SetActive(true), when every manager and view exists; GameManager's Awake, for one, looks
        // up a CurrencyView that is added after it.
        Transform scene = Add<Transform>("Scene", null, false);
        scene.gameObject.AddComponent(new StatsManager { m_Currency = 1000, m_SelectedGun = "Pistol", m_FreeGunCount = 1 });
        scene.gameObject.AddComponent<PurchaseDelegate>();
        scene.gameObject.AddComponent(new GameManager
        {
            m_FreeGuns = new List<SkinData> { Skin("Pistol", 0, 0), Skin("Revolver", 1, 0), Skin("Shotgun", 2, 0) },
            m_BuyableGuns = new List<SkinData> { Skin("Rifle", 3, 300), Skin("Laser", 4, 800) },
            m_RewardView = Add<Transform>("Reward", scene, false).gameObject
        });

        // "1080x2160" splits into 1080 and 2160, giving an aspect of 0.5; a size without an x
        // fails at size[1].
        float[] size = _ScreenSize.Split('x').Select(float.Parse).ToArray();
        Add<FixedWidthCamera>("Camera", scene).gameObject.AddComponent(new Camera { aspect = size[0] / size[1] });
        Add<CurrencyView>("CurrencyView", scene).m_CurrencyText = Add<Text>("Currency", scene);

        ProgressionView progressionView = Add<ProgressionView>("Progression", scene);
        // The progression bar's Image also serves as the gun image; it starts hidden, with Fill
        // and Percent inside it.
        Image progressionBar = progressionView.m_GunImage = Add<Image>("ProgressionBar", progressionView, false);
        progressionView.m_ProgressionBar = progressionBar.gameObject;
        progressionView.m_FillBar = Add<Image>("Fill", progressionBar);
        progressionView.m_PercentText = Add<Text>("Percent", progressionBar);

        ConfirmationView confirmationView = Add<ConfirmationView>("Confirmation", scene, false);
        confirmationView.m_Description = Add<Text>("Description", confirmationView);
        AddButton("Yes", confirmationView, confirmationView.OnConfirm);
        AddButton("No", confirmationView, confirmationView.OnCancel);

        SkinView skinView = Add<SkinView>("SkinShop", scene, false);
        // The Skins button sits on the scene itself, so it stays tappable while the shop is
        // hidden, and tapping it shows the shop.
        AddButton("Skins", scene, () => skinView.gameObject.SetActive(true));
        skinView.m_Group = Add<RectTransform>("Group", skinView);
        skinView.m_SkinSelector = Add<RectTransform>("Selected", skinView.m_Group);
        AddButton("Back", skinView, skinView.OnReturnButton);

        SkinUnlockedView skinUnlockedView = Add<SkinUnlockedView>("SkinUnlocked", scene, false);
        skinUnlockedView.m_SkinContainer = Add<RectTransform>("Preview", skinUnlockedView);
        AddButton("Equip", skinUnlockedView, skinUnlockedView.OnEquipButton);
        AddButton("Return", skinUnlockedView, skinUnlockedView.OnReturnButton);

        scene.gameObject.AddComponent(new IAPView { m_CurrencyPerHour = 25 });
        AddPriceButton("Gems", scene, new IAPButton { m_ProductId = "gems" });
        AddPriceButton("x2", scene, new MultiplierButton { m_Price = 200, m_Value = 2 });
        AddPriceButton("Timewarp", scene, new TimewarpButton { m_Price = 100, m_HourCount = 4 });

        scene.gameObject.SetActive(true);
        return scene.gameObject;
    }

    public static bool Tap(GameObject _Root, string _Name)
    {
        // GetComponentsInChildren skips inactive objects and their children, so only buttons in
        // shown views count; the first interactable one with the name wins, and false means none
        // matched.
        Button button = _Root.GetComponentsInChildren<Button>().FirstOrDefault(found => found.gameObject.name == _Name && found.interactable);
        button?.onClick.Invoke();
        return button != null;
    }

    public static string Screen(GameObject _Root, string _Indent = "")
    {
        // A hidden object prints nothing, and neither do its children. Each level adds two spaces,
        // so the Currency text under the root prints as "  Currency: 1000".
        if (!_Root.activeSelf)
            return "";
        string screen = _Indent + _Root.name
            + (_Root.GetComponent<Text>() is Text text ? ": " + text.text : "")
            + (_Root.GetComponent<Button>()?.interactable == false ? " (disabled)" : "")
            + (_Root.GetComponent<Camera>() is Camera camera ? ": size " + camera.orthographicSize : "") + "\n";
        for (int i = 0; i < _Root.transform.childCount; ++i)
            screen += Screen(_Root.transform.GetChild(i).gameObject, _Indent + "  ");
        return screen;
    }

    private static T Add<T>(string _Name, Component _Parent, bool _Active = true) where T : Component, new()
    {
        GameObject gameObject = new GameObject(_Name);
        gameObject.SetActive(_Active);
        gameObject.transform.SetParent(_Parent?.transform);
        // A new object already holds a RectTransform, so Add<Transform> and Add<RectTransform>
        // return that one instead of adding a second.
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }

    private static void AddButton(string _Name, Component _Parent, Action _OnClick) => Add<Button>(_Name, _Parent).onClick.AddListener(_OnClick);

    private static void AddPriceButton(string _Name, Component _Parent, MonoBehaviour _Button)
    {
        Text priceText = Add<Text>(_Name, _Parent);
        priceText.gameObject.AddComponent<Button>();
        priceText.gameObject.AddComponent(_Button);
        // The three price scripts share only the field name m_PriceText, so it is set by
        // reflection; a script without that public field makes GetField return null and this line
        // throw.
        _Button.GetType().GetField("m_PriceText").SetValue(_Button, priceText);
    }

    private static SkinData Skin(string _Name, int _Order, int _Price)
    {
        // Previews have no parent and sit outside the scene, so Screen and Tap reach them only
        // through copies placed under the root. The Price text is shown only for guns that cost
        // something.
        Button preview = Add<Button>(_Name, null);
        Add<Text>("Price", preview, _Price > 0);
        return new SkinData { m_SkinName = _Name, m_Order = _Order, m_Buyable = _Price > 0, m_Price = _Price, m_SkinPreview = preview.gameObject };
    }
}
