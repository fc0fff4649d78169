/*
 * Builds every object of a scene in code and fills in the references between scripts that an
 * editor would otherwise set. The first read of Current makes the single instance. Its constructor
 * creates four shared assets (a caution canvas, a chat canvas, a flash overlay and a scrolling
 * notice) and hooks Build to SceneManager.sceneLoaded, so the instance must exist before the first
 * scene loads. Build then runs on each load, makes that scene's objects afresh and hands the
 * shared assets to the scripts that need them. Host reads the public fields and OnClick to
 * describe the world and to route presses.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene from its scripts whenever a scene is loaded, wiring each field as the
/// Unity inspector would. Every scene (Home, NetBar, WineBar, Library, SuperMarket, Loan) gets the
/// same layout.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Created on the first read of Current and kept for the rest of the program; the constructor
    /// is private, so this is the only instance.
    /// </summary>
    static GameScene current;

    public static GameScene Current
    {
        get { return current ?? (current = new GameScene()); }
    }

    /// <summary>
    /// Built once, as assets, in the constructor and handed to each scene's scripts by Build and
    /// EventPanel, so every scene shares these same four objects rather than getting new ones.
    /// </summary>
    readonly GameObject caution, chat, flash, notice;

    /// <summary>
    /// Reassigned by each Build, so they point at the latest scene's objects; Host.Screen reads
    /// them to describe the world.
    /// </summary>
    public GameObject MainCamera, Sun, CatObject;
    /// <summary>
    /// Order matters in both arrays: Host.Screen reports the lamps as on or off from Lamps[0]
    /// alone, and Build hands People[0], People[1] and People[2] to PeopleShow by index.
    /// </summary>
    public GameObject[] Lamps, People;
    /// <summary>Buttons whose object name differs from the method their click calls.</summary>
    public readonly Dictionary<string, System.Action> OnClick = new Dictionary<string, System.Action>();

    GameScene()
    {
        caution = GameObject.CreateAsset("CautionCanvas");
        caution.AddComponent<Canvas>();
        // Scale 0 leaves the caution panel (and the chat bubble below) hidden by Host.Shown's
        // measure until a script scales it up.
        GameObject cautionPanel = Make("Caution", caution.transform, 0);
        CautionCanvas cautionCanvas = cautionPanel.AddComponent<CautionCanvas>();
        cautionPanel.AddComponent<AudioSource>();
        cautionCanvas.cautionCanvas = caution;
        cautionCanvas.ConfirmClip = Clip("confirm");
        Label("CautionText", cautionPanel.transform, "");

        chat = GameObject.CreateAsset("ChatImageCanvas");
        chat.AddComponent<Canvas>();
        GameObject bubble = Make("ChatImage", chat.transform, 0);
        ChatImage chatImage = bubble.AddComponent<ChatImage>();
        bubble.AddComponent<AudioSource>().clip = Clip("close");
        chatImage.chatImageCanvas = chat;
        Label("ChatName", bubble.transform, "");
        chatImage.chatText = Label("ChatText", bubble.transform, "").gameObject;

        flash = GameObject.CreateAsset("Flash");
        flash.AddComponent<Image>().color = Color.clear;
        flash.AddComponent<FlashAfterAcitve>().FlashCanvas = flash;

        // The notice asset is also given to Property in every Build, so all scenes' Property
        // scripts share this one object.
        notice = GameObject.CreateAsset("PropertyScrollText");
        notice.tag = Tag.PropertyScrollText;
        notice.AddComponent<Text>();
        notice.AddComponent<PropertyScrollText>();

        // Because Build is hooked here, GameScene.Current must be read before the first
        // SceneManager.LoadScene, or that scene gets no objects; the handler stays for the
        // program's life, so every later load rebuilds.
        SceneManager.sceneLoaded += (scene, mode) => Build();
    }

    /// <summary>
    /// Creates a named object under parent (a root object when parent is null) at a uniform scale;
    /// passing 0 is how this class hides an object, since Host.Shown treats any object with a
    /// near-zero-scale ancestor as not shown.
    /// </summary>
    static GameObject Make(string name, Transform parent, float scale = 1)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localScale = new Vector3(scale, scale, scale);
        return go;
    }

    /// <summary>
    /// When the text is a method name such as RollDice or ShowAD, the label doubles as the command
    /// to type, because Host.Screen prints each shown Text and Host.Press looks the method up on
    /// whichever script declares it.
    /// </summary>
    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The clip holds only a name and no sound data; the name is all that identifies it.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Every menu is a root object at scale 0, so it starts hidden by Host.Shown's measure, and it
    /// carries the VerticalLayOut tag together with a ShowVerticalLayOut script.
    /// </summary>
    static ShowVerticalLayOut Menu(string name)
    {
        GameObject menu = Make(name, null, 0);
        menu.tag = Tag.VerticalLayOut;
        return menu.AddComponent<ShowVerticalLayOut>();
    }

    void Build()
    {
        // Emptied first because the old entries point at the previous scene's scripts; fresh
        // entries for PublishBtn and ADBtn are added further down.
        OnClick.Clear();
        GameObject canvas = Make("Canvas", null);
        canvas.AddComponent<Canvas>();

        DayTimeWeek clock = Make("DayTimeWeek", canvas.transform).AddComponent<DayTimeWeek>();
        clock.DayText = Label("Day", clock.transform, "");
        clock.TimeText = Label("Time", clock.transform, "");
        clock.WeekText = Label("Week", clock.transform, "");

        Property property = Make("Property", canvas.transform).AddComponent<Property>();
        // Each name must match a public field on Property called name plus "Text", such as
        // StrengthText; GetField gives null for any that doesn't exist, and the SetValue call on
        // that null then throws and stops the build.
        foreach (string stat in new[] { "Strength", "Intelligence", "Cham", "Wine", "Home", "Music", "Action", "Healthy", "Clean" })
            typeof(Property).GetField(stat + "Text").SetValue(property, Label(stat, property.transform, ""));
        property.PropertyScrollText = notice;
        property.Canvas = canvas;
        property.CautionCanvas_Go = caution;

        MoneyProperty money = Make("MoneyProperty", canvas.transform).AddComponent<MoneyProperty>();
        money.MoneyText = Label("Money", money.transform, "");
        money.RentText = Label("Rent", money.transform, "");
        money.RentRateText = Label("RentRate", money.transform, "");
        money.Caution = caution;

        var menu = Menu("VerticalLayOut");
        GameObject button = Make("ActionBtn", menu.transform);
        // The chooser sits on a button inside the menu, which is at scale 0. When no shown object
        // has the method, Host.Press falls back to active but unshown objects, so commands such as
        // RollDice still reach it.
        ChooseBtnController chooser = button.AddComponent<ChooseBtnController>();
        button.AddComponent<AudioSource>();
        chooser.chatText = new[] { "嗯。", "好。" };
        chooser.specialChatText = new[] { "唉……" };
        chooser.property = property;
        chooser.money = money;
        chooser.FlashAfterAcitve = flash;
        chooser.ChatImageCanvas = chat;
        chooser.CautionCanvas_Go = caution;
        chooser.clips = new[] { Clip("click"), Clip("action") };
        // Each input menu is its own root at scale 0 holding an InputField. The field's object
        // name (RollDiceInput, LoanInput) is what a "Field=text" command matches in Host.TypeInto.
        chooser.VerticalLayOut_rollDiceInput = Menu("VerticalLayOut_RollDice").gameObject;
        chooser.RollDiceInput = Make("RollDiceInput", chooser.VerticalLayOut_rollDiceInput.transform).AddComponent<InputField>();
        Label("RollDiceBtn", chooser.VerticalLayOut_rollDiceInput.transform, "RollDice");
        chooser.VerticalLayOut_LoanInput = Menu("VerticalLayOut_Loan").gameObject;
        chooser.LoanInput = Make("LoanInput", chooser.VerticalLayOut_LoanInput.transform).AddComponent<InputField>();
        Label("LoanBtn", chooser.VerticalLayOut_LoanInput.transform, "LoanAction");
        // Hidden at scale 0. The ActionDataText section below also parents its prize label here,
        // so both sections share this object.
        chooser.NetBarGame = Make("NetBarGame", null, 0);
        chooser.NetBarGame.AddComponent<NetBarGameEvent>();
        Label("ConfirmBtn", chooser.NetBarGame.transform, "ConfirmNetBarGame");

        GameObject person = Make("Townsperson", null);
        NameBtnController townsperson = person.AddComponent<NameBtnController>();
        person.AddComponent<AudioSource>().clip = Clip("hello");
        Label("Name", person.transform, "路人");
        townsperson.ChatImageCanvas = chat;
        // Writes through the townsperson script's own chat member, not the chat canvas field. That
        // member must already hold an object once the component is added, or this line throws.
        townsperson.chat.ChatText = new[] { "你好。", "今天天气不错。" };
        townsperson.specialChat = new[] { "谢谢你！" };
        townsperson.VerticalLayOut_Active = Menu("VerticalLayOut_Townsperson").gameObject;
        Label("ChatBtn", townsperson.VerticalLayOut_Active.transform, "NormalChat");

        Develop develop = Make("Develop", canvas.transform).AddComponent<Develop>();
        develop.DevelopAbilityText = Label("DevelopAbility", develop.transform, "");
        develop.DevelopProGressText = Label("DevelopProgress", develop.transform, "");
        develop.DevelopBtn = Label("DevelopBtn", develop.transform, "DevelopBtn").gameObject;
        develop.PublishBtn = Label("PublishBtn", develop.transform, "PublishGame").gameObject;
        // The PublishBtn object holds only a Text, so a press on it is routed through OnClick to
        // the chooser's PublishGame. Host.Press uses this entry when the command is "PublishBtn"
        // and that button is shown.
        OnClick["PublishBtn"] = chooser.PublishGame;

        LiveAndFans live = Make("LiveAndFans", canvas.transform).AddComponent<LiveAndFans>();
        live.FansAmountText = Label("Fans", live.transform, "");
        live.PriceText = Label("LivePrice", live.transform, "");
        live.RankingText = Label("Ranking", live.transform, "");

        Loan loan = Make("Loan", canvas.transform).AddComponent<Loan>();
        loan.OpenLoanBtn = Label("OpenLoanBtn", loan.transform, "OpenLoanInput").gameObject;
        // LoanInterestInOpenBtn hangs under the open button, and the three loan texts hang under
        // LoaningBtn, so each group is shown or hidden along with its button.
        loan.LoanInterestTextInOpenBtn = Label("LoanInterestInOpenBtn", loan.OpenLoanBtn.transform, "");
        loan.LoaningBtn = Label("LoaningBtn", loan.transform, "RepayLoan").gameObject;
        loan.LoanValueText = Label("LoanValue", loan.LoaningBtn.transform, "");
        loan.LoanInterestText = Label("LoanInterest", loan.LoaningBtn.transform, "");
        loan.LoanTimeText = Label("LoanTime", loan.LoaningBtn.transform, "");
        loan.LoanBG = Make("LoanBG", loan.transform);
        loan.LoanBGText = Label("LoanBGText", loan.LoanBG.transform, "");

        ActionDataText prices = Make("ActionDataText", canvas.transform).AddComponent<ActionDataText>();
        prices.CureText = Label("CurePrice", prices.transform, "");
        prices.SingText = Label("SingPrice", prices.transform, "");
        prices.NetBarJobText = Label("NetBarJobPrice", prices.transform, "");
        // Parented under the chooser's NetBarGame panel rather than under prices, so it is shown
        // only when that panel is.
        prices.NetBarGameText = Label("NetBarGamePrizes", chooser.NetBarGame.transform, "");

        Label("Version", canvas.transform, "").gameObject.AddComponent<Version>();

        GameObject durables = Make("Durables", canvas.transform);
        // Makes one label per public static field of Durable. The field's name names the object,
        // and the field's value, cast to string, becomes durableKey; a static field holding
        // anything other than a string would make the cast throw.
        foreach (FieldInfo key in typeof(Durable).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            Text label = Label(key.Name, durables.transform, "");
            Durable durable = label.gameObject.AddComponent<Durable>();
            durable.DurableText = label;
            durable.durableText = "×";
            durable.durableKey = (string)key.GetValue(null);
        }

        GameObject feelings = Make("Feelings", canvas.transform);
        // For each person tag, a Feeling label gets a child object carrying that tag, which
        // becomes its Feeling_Person, so each listed tag has one matching object in the scene.
        foreach (string who in new[] { Tag.Mother, Tag.Publisher, Tag.Renter, Tag.Cat, Tag.ASong, Tag.AMei, Tag.Na, Tag.DaSao })
        {
            Text label = Label("Feeling_" + who, feelings.transform, "");
            GameObject target = Make(who, label.transform);
            target.tag = who;
            label.gameObject.AddComponent<Feeling>().Feeling_Person = target;
        }

        // One GuestBuyMeat object, shared by every event panel's Event script.
        GameObject guest = Make("GuestBuyMeat", null);
        // On these four scripts, every public Transform field whose name ends in "Event" gets its
        // own new panel. Two scripts with the same field name therefore get two separate panels.
        foreach (MonoBehaviour owner in new MonoBehaviour[] { chooser, townsperson, property, loan })
            foreach (FieldInfo field in owner.GetType().GetFields())
                if (field.FieldType == typeof(Transform) && field.Name.EndsWith("Event"))
                    field.SetValue(owner, EventPanel(field.Name, property, money, guest));

        MainCamera = Make("Main Camera", null);
        // The MainCamera tag is how Camera.main finds this camera.
        MainCamera.tag = "MainCamera";
        MainCamera.AddComponent<Camera>();
        MainCamera.AddComponent<CameraMotion>();
        // Host.Screen reports this start as "camera (0, 60, -40)" until CameraMotion moves the
        // camera.
        MainCamera.transform.position = new Vector3(0, 60, -40);

        Sun = Make("Sun", null);
        Sun.AddComponent<Light>();
        Lamps = new[] { Make("Lamp1", null), Make("Lamp2", null) };
        Sun.AddComponent<SunLight>().Lamplights = Lamps;

        CatObject = Make("Cat", null);
        Make("CatModel", CatObject.transform);
        var spots = new Transform[3];
        // The spots land at (0, 0, 0), (10, 0, 5) and (20, 0, 10): x steps by 10 and z by 5 per
        // index.
        for (int i = 0; i < spots.Length; i++)
        {
            spots[i] = Make("CatSpot" + i, null).transform;
            spots[i].position = new Vector3(10 * i, 0, 5 * i);
        }
        Cat cat = CatObject.AddComponent<Cat>();
        cat.Postions = spots;
        cat.property = property;

        People = new[] { Make("ASong", null), Make("AMei", null), Make("DaShuInWineBar", null), Make("Passerby1", null), Make("Passerby2", null), Make("Passerby3", null) };
        // Only indexes 3 to 5 get the Passerby tag; the first three are named characters handed to
        // PeopleShow by index below.
        for (int i = 3; i < People.Length; i++)
            People[i].tag = Tag.Passerby;
        PeopleShow peopleShow = Make("PeopleShow", null).AddComponent<PeopleShow>();
        peopleShow.ASong = People[0];
        peopleShow.AMei = People[1];
        peopleShow.DaShuInWineBar = People[2];

        Make("TimeForScene", null).AddComponent<TimeForScene>();

        // Starts at scale 0, so the game-over panel and its RestartBtn label stay hidden until a
        // script scales it up.
        GameOver gameOver = Make("GameOver", null, 0).AddComponent<GameOver>();
        gameOver.Reason = Label("Reason", gameOver.transform, "");
        gameOver.Time = Label("Time", gameOver.transform, "");
        Label("RestartBtn", gameOver.transform, "RestartBtn");

        Restart restart = Make("Restart", null).AddComponent<Restart>();
        restart.RestartImage = Make("RestartImage", restart.transform);
        Label("RestartGame", restart.RestartImage.transform, "RestartGame / CloseRestartImage");
        // Deactivated after its label is built. That makes the RestartGame label inactive too, so
        // Host.Press cannot reach anything under it until a script activates the image.
        restart.RestartImage.SetActive(false);

        // A root at scale 0; its three phone panels are also made inactive by PhonePanel.
        GameObject call = Make("NewPlayer", null, 0);
        call.AddComponent<AudioSource>();
        NewPlayer newPlayer = call.AddComponent<NewPlayer>();
        newPlayer.BG = Make("BG", call.transform);
        newPlayer.HangUpTel = Clip("hang up");
        newPlayer.ChatImage0 = PhonePanel(newPlayer.BG, 0);
        newPlayer.ChatImage1 = PhonePanel(newPlayer.BG, 1);
        newPlayer.ChatImage2 = PhonePanel(newPlayer.BG, 2);

        AdvertiseMent advert = Make("AdvertiseMent", null).AddComponent<AdvertiseMent>();
        advert.finishedText = Label("ADResult", advert.transform, "");
        advert.ADBtn = Label("ADBtn", advert.transform, "ShowAD").gameObject;
        advert.GameId = "example";
        // Same routing as PublishBtn: pressing the ADBtn object calls the advert script's ShowAD.
        OnClick["ADBtn"] = advert.ShowAD;

        GameObject fade = Make("FlashSceneStart", null);
        fade.AddComponent<Image>().color = Color.black;
        // A black overlay whose script receives its own object as Canvas.
        fade.AddComponent<FlashSceneStart>().Canvas = fade;

        Make("Test", null).AddComponent<Test>();
    }

    /// <summary>
    /// Makes panel index under bg as an inactive label whose text names its close command; for
    /// index 1 that is "ChatImage1Close". The panel is neither shown nor pressable until a script
    /// activates it.
    /// </summary>
    static GameObject PhonePanel(GameObject bg, int index)
    {
        Text label = Label("ChatImage" + index, bg.transform, "ChatImage" + index + "Close");
        label.gameObject.SetActive(false);
        return label.gameObject;
    }

    /// <summary>
    /// Builds one event panel, named after the field it will fill and hidden at scale 0. Its Event
    /// script gets the same money, property, chat canvas, flash and guest objects as every other
    /// panel, and its EventText label starts out showing the field name.
    /// </summary>
    Transform EventPanel(string name, Property property, MoneyProperty money, GameObject guest)
    {
        GameObject panel = Make(name, null, 0);
        panel.AddComponent<EventPanel>();
        panel.AddComponent<AudioSource>();
        Event choices = panel.AddComponent<Event>();
        Text title = Label("EventText", panel.transform, name);
        choices.money = money;
        choices.property = property;
        choices.ChatImageCanvas = chat;
        choices.chatText = new[] { "……" };
        choices.specialChatText = new[] { "！" };
        choices.FlashAfterAcitve = flash;
        choices.GuestBuyMeat = guest;
        // Only these two field names wire the title label into a text field of Event.
        if (name == "MotherLoveEvent")
            choices.MotherLoveText = title;
        if (name == "TencentChanceEvent")
            choices.TencentChanceText = title;
        return panel.transform;
    }
}
