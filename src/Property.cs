/*
 * Keeps the player's stats in PlayerPrefs under the string keys declared below, and seeds any
 * missing ones on Start. Each frame it refreshes the stat labels, applies hourly health penalties
 * for dirtiness, staying awake and low health, recomputes charm from other stats, and adds
 * intelligence from Na's feeling level. Every stat change except charm goes through Set, which
 * clamps the value and spawns a floating scroll text. DayTimeWeek.changedHours is reset only after
 * every hourly check in the frame has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Property : MonoBehaviour {
    public const string Strength = "Strength";
    public const string Intelligence = "Itelligence";
    public const string Cham = "Cham";
    public const string Wine = "Wine";
    public const string Home = "Home";
    public const string Music = "Music";

    public const string Action = "Action";
    public const string MaxAction = "MaxAction";
    public const string Healthy = "Healthy";
    public const string Clean = "Clean";

    public Text StrengthText;
    public Text IntelligenceText;
    public Text ChamText;
    public Text WineText;
    public Text HomeText;
    public Text MusicText;
    
    public Text ActionText;
    public Text HealthyText;
    public Text CleanText;

    public GameObject PropertyScrollText;
    public GameObject Canvas;
    public GameObject CautionCanvas_Go;

    public Transform YourWeaknessEvent;

    /// <summary>
    /// Ceiling for MaxAction growth. Set leaves MaxAction unchanged when an increase would take it
    /// past 120.
    /// </summary>
    int maxAction = 120;
    // Use this for initialization
    void Start () {
        InitialProperty();
    }

    // Update is called once per frame
    void Update () {
        ShowText();

        LowCleanForHealth();
        SleepLateForHealth();

        ChamRelation();
        NaForIntelli();

        // Runs after the dirtiness and sleep checks, so health they removed this frame already
        // counts toward its thresholds.
        LowHealthEvent();

        DayTimeWeek.changedHours = 0;
    }

    /// <summary>
    /// Writes defaults only for absent keys, so saved progress survives. After Restart.RestartGame
    /// deletes all prefs, every key is seeded again.
    /// </summary>
    void InitialProperty() {
        if (!PlayerPrefs.HasKey(Strength)) {
            PlayerPrefs.SetInt(Strength, 0);
        }
        if (!PlayerPrefs.HasKey(Intelligence)) {
            PlayerPrefs.SetInt(Intelligence, 0);
        }
        if (!PlayerPrefs.HasKey(Cham)) {
            PlayerPrefs.SetInt(Cham, 0);
        }
        if (!PlayerPrefs.HasKey(Wine)) {
            PlayerPrefs.SetInt(Wine, 0);
        }
        if (!PlayerPrefs.HasKey(Home)) {
            PlayerPrefs.SetInt(Home, 0);
        }
        if (!PlayerPrefs.HasKey(Music)) {
            PlayerPrefs.SetInt(Music, 0);
        }
        if (!PlayerPrefs.HasKey(Action)) {
            PlayerPrefs.SetInt(Action, 100);
        }
        if (!PlayerPrefs.HasKey(MaxAction)) {
            PlayerPrefs.SetInt(MaxAction, 100);
        }
        if (!PlayerPrefs.HasKey(Healthy)) {
            PlayerPrefs.SetInt(Healthy, 100);
        }
        if (!PlayerPrefs.HasKey(Clean)) {
            PlayerPrefs.SetInt(Clean, 100);
        }
    }

    void ShowText() {
        StrengthText.text = PlayerPrefs.GetInt(Strength).ToString();
        IntelligenceText.text = PlayerPrefs.GetInt(Intelligence).ToString();
        ChamText.text = PlayerPrefs.GetInt(Cham).ToString();
        WineText.text = PlayerPrefs.GetInt(Wine).ToString();
        HomeText.text = PlayerPrefs.GetInt(Home).ToString();
        MusicText.text = PlayerPrefs.GetInt(Music).ToString();


        ActionText.text = PlayerPrefs.GetInt(Action).ToString();


        HealthyText.text = PlayerPrefs.GetInt(Healthy).ToString();
        // These colour bands match LowHealthEvent: above 50 is white, 20 to 50 is yellow and can
        // roll weakness events, below 20 is red and loses health hourly.
        if (PlayerPrefs.GetInt(Healthy) > 50) {
            HealthyText.color = Color.white;
        } else if (PlayerPrefs.GetInt(Healthy) >= 20 && PlayerPrefs.GetInt(Healthy) <= 50) {
            HealthyText.color = Color.yellow;
        } else {
            HealthyText.color = Color.red;
        }


        CleanText.text = PlayerPrefs.GetInt(Clean).ToString();
        // A Clean of exactly 0 already shows red, but only negative values cost health in
        // LowCleanForHealth.
        if (PlayerPrefs.GetInt(Clean) > 0) {
            CleanText.color = Color.white;
        } else {
            CleanText.color = Color.red;
        }
    }

    public static int Get(string property) {
        return PlayerPrefs.GetInt(property);
    }


    /// <summary>
    /// Adds value to the stored stat within per-stat limits. It then always shows the requested
    /// change as floating text, even when nothing was stored.
    /// </summary>
    public void Set(string property, int value) {
        int beginValue = Get(property);
        // Action, Healthy and Clean cap at 100, except that Action above 100 is capped at
        // MaxAction instead. With Action 90 and MaxAction 120, adding 20 gives 110; with MaxAction
        // 100 it gives 100.
        if (property == Action || property == Healthy || property == Clean) {
            if (beginValue + value > 100) {
                if (property == Action) {
                    int maxvalue = Get(MaxAction);
                    if (beginValue + value >= maxvalue) {
                        PlayerPrefs.SetInt(property, maxvalue);
                    } else {
                        PlayerPrefs.SetInt(property, beginValue + value);
                    }
                } else {
                    PlayerPrefs.SetInt(property, 100);
                }
            } else if (beginValue + value < 0) {
                if (property == Clean) {
                    PlayerPrefs.SetInt(property, beginValue + value);
                } else {
                    PlayerPrefs.SetInt(property, 0);
                }
            } else {
                PlayerPrefs.SetInt(property, beginValue + value);
            }
        }

        // Skill stats and MaxAction floor at 0. Any Cham written here is overwritten by
        // ChamRelation on the next Update.
        if (property == Strength || property == Intelligence || property == Cham || property == Wine || property == Home || property == Music || property==MaxAction) {
            if (beginValue + value < 0) {
                PlayerPrefs.SetInt(property, 0);
            } else {
                // A MaxAction rise past maxAction is dropped rather than clamped, so 115 + 10
                // leaves 115.
                if (property != MaxAction || beginValue + value <= maxAction) {
                    PlayerPrefs.SetInt(property, beginValue + value);
                }
            }
        }

        PropertyScroll(property, value);
    }

    void PropertyScroll(string property, int value) {
        string LanguageText = string.Empty;
        switch (property) {
            case Strength:
                LanguageText = "力量";
                break;
            case Intelligence:
                LanguageText = "智慧";
                break;
            case Cham:
                LanguageText = "魅力";
                break;
            case Wine:
                LanguageText = "酒量";
                break;
            case Home:
                LanguageText = "宅";
                break;
            case Music:
                LanguageText = "音乐";
                break;
            case Action:
                LanguageText = "体力";
                break;
            case Healthy:
                LanguageText = "健康";
                break;
            case Clean:
                LanguageText = "干净";
                break;
            case MaxAction:
                LanguageText = "最大体力";
                break;
        }
        // Each new text sits 25 units lower for every text already showing, so with two on screen
        // the third lands at y = -50.
        int shownCount = GameObject.FindGameObjectsWithTag(Tag.PropertyScrollText).Length;
        GameObject scrollText=Instantiate(PropertyScrollText,Canvas.transform);
        scrollText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -25f * shownCount);
        print(LanguageText + "+" + value);
        // Negative changes turn green. The minus sign comes from the number itself, so no "+" is
        // added.
        if (value >= 0) {
           scrollText.GetComponent<Text>().text = LanguageText + "+" + value;
        } else {
            scrollText.GetComponent<Text>().color = Color.green;
            scrollText.GetComponent<Text>().text = LanguageText  + value;
        }
    }

    /// <summary>
    /// Dirtiness costs health for each passed hour. Clean from -1 to -100 costs 1 per hour and
    /// below -100 costs 2, so Clean -150 over 3 hours removes 6.
    /// </summary>
    void LowCleanForHealth() {
        if (Property.Get(Clean) < 0 && Property.Get(Clean) >= -100) {
            int count = DayTimeWeek.PassedHours();
            if (count > 0) {
                Set(Healthy,-count);
                CautionCanvas.ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
            }
        }
        if (Property.Get(Clean) < -100) {
            int count = DayTimeWeek.PassedHours();
            if (count > 0) {
                Set(Healthy, -count*2);
                CautionCanvas.ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
            }
        }
    }

    /// <summary>
    /// With health from 20 to 50, each passed hour rolls an integer from 1 to health, and rolling a
    /// 1 opens the weakness event. At health 25 that is a 1-in-25 chance per hour, and the break
    /// allows at most one opening per frame.
    /// </summary>
    void LowHealthEvent() {
        if (Property.Get(Healthy) <= 50 && Property.Get(Healthy) >= 20 ) {
            int count = DayTimeWeek.PassedHours();
            if (count > 0) {
                for (int i = 1; i <= count; i++) {
                    if (Random.Range(1, (Property.Get(Healthy) + 1)) == 1) {
                        YourWeaknessEvent.GetComponent<EventPanel>().isClose = false;
                        break;
                    }
                }
            }
        }

        if (Property.Get(Healthy) < 20) {
            int count = DayTimeWeek.PassedHours();
            if (count > 0) {
                Set(Healthy, -count);
                CautionCanvas.ShowCaution(CautionCanvas_Go, "你太不健康了！小心身体！");
            }
        }
    }

    /// <summary>
    /// While GetIfSleep returns 0, hours awake accumulate, and only hours beyond 16 cost health.
    /// Starting at 14 awake, 4 more hours reach 18 and cost 2 health; from 16 on, each passed hour
    /// costs 1.
    /// </summary>
    void SleepLateForHealth() {
        if (DayTimeWeek.GetIfSleep() == 0) {
            int nsleeptime = DayTimeWeek.GetNotSleepTime();
            int count = DayTimeWeek.PassedHours();
            if (count > 0) {
                if (nsleeptime < 16 && (count + nsleeptime) >= 16) {
                    int dValue = 16 - (count + nsleeptime);
                    Set(Healthy, dValue);
                   CautionCanvas.ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");
                }
                if (nsleeptime >= 16) {
                    int dValue = -count;
                    Set(Healthy, dValue);
                   CautionCanvas.ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");
                }
                // The total is stored even when no penalty applies, so the next crossing of 16 is
                // measured from it.
                nsleeptime += count;
                DayTimeWeek.SetNotSleepTime(nsleeptime);
                print(nsleeptime);
            }
        }
    }

    /// <summary>
    /// Na's feeling from 50 to 99 adds 1 intelligence, and exactly 100 adds 2, each time
    /// TimeChangedForDay_Na returns true.
    /// </summary>
    void NaForIntelli() {
        int level = Feeling.Get("Feeling_Na");
        print("娜的好感度" + level);
        if (level >= 50 && level < 100) {
            if (DayTimeWeek.TimeChangedForDay_Na()) {
                Set(Intelligence, 1);
                print("增加智慧1");
            }
        }
        if (level == 100) {
            if (DayTimeWeek.TimeChangedForDay_Na()) {
                Set(Intelligence, 2);
                print("增加智慧2");
            }
        }
    }

    /// <summary>
    /// Charm is strength + intelligence - home, multiplied by Clean / 10 clamped to -1..1. For 30 +
    /// 20 - 10 = 40: Clean 55 gives 40, Clean -20 gives -40, and Clean 5 gives 0.
    /// </summary>
    void ChamRelation() {
        int str = Get(Strength);
        int intel = Get(Intelligence);
        int home = Get(Home);
        int clean = Get(Clean);

        int cham = str + intel - home;
        int c = clean / 10;

        // When both charm and Clean are negative, the multiplier is forced to 1 so the two
        // negatives don't flip charm positive.
        if (cham < 0 && clean < 0) {
            c = 1;
        }

        if (c > 1) {
            c = 1;
        } else if (c < -1) {
            c = -1;
        }

        PlayerPrefs.SetInt(Cham, cham * c);
    }

    void Test() {
        PlayerPrefs.SetInt(Action, 200);
        PlayerPrefs.SetInt(Intelligence, 500);
    }
}
