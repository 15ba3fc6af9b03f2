/*
 * Runs once a day of play ends. Start moves the saved day counters forward, works out and stores
 * the day's earnings from the counts in globalVar, and sizes and animates the screen's textures.
 * OnGUI draws the earnings table every frame from those same globalVar values and the saved
 * running total. Update sends each left click to MovementControl, which hit-tests the buttons.
 * Retry puts back the counters and earnings that Start wrote, Next goes on through the loading
 * scene, and Home opens the menu.
 */
using UnityEngine;

public class Level_complete : MonoBehaviour
{
    private GUITexture title;
    private GUITexture _box;
    private GUITexture _next;
    private GUITexture _fbShare;
    private GUITexture _achvmnt;
    private GUITexture _leader;
    private GUITexture _retry;
    private GUITexture _homeBtn;

    private GUITexture text_box1;
    private GUITexture text_box2;
    private GUITexture text_box3;
    private GUITexture text_box4;
    private GUITexture text_box5;
    private GUITexture score_box1;
    private GUITexture score_box2;
    private GUITexture score_box3;
    private GUITexture score_box4;
    private GUITexture score_box5;
    private GUIText dollar_value;
    private GUIText passenger_count;
    private GUIText total_cash;
    private GUIText bonus_value;
    private GUIText cash_count;
    private GUIText bonus_cash;
    private GUIText timeBonus_value;
    private GUIText timeBonus_count;
    private GUIText timeBonus;
    /// <summary>
    /// Static value that a retry compares against the saved LevelsUnlocked count, raising that
    /// count when this value is higher.
    /// </summary>
    public static int unlocklevel;
    public static int maxunlocked;
    private GUITexture next;
    public static int nextlevel = 0;
    GUIStyle style;
    GUIText day_earning;

    /// <summary>
    /// Day number after Start advances it (saved Day + 1); retry stores day - 1 back into Day.
    /// </summary>
    int day;
    /// <summary>
    /// Value of the current button's CurbtnDay key, read before Start overwrites it; it is drawn as
    /// the "DAY" heading, and retry writes it back to that key.
    /// </summary>
    int guiDay;

    public GUISkin guiskin;
    public Font f;
    void Start()
    {

        // The string in CurbtnDayText forms part of the key name, so each day button keeps its own
        // counter. It must be read before the writes below to keep the old value.
        guiDay = PlayerPrefs.GetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"));
        Debug.Log(PlayerPrefs.GetFloat("AllDaysEarning").ToString());
        Debug.Log(guiDay+"dayy");
        // Stores the button caption under the key named by CurbtnDayText, using the day number
        // from before the increment.
        PlayerPrefs.SetString(PlayerPrefs.GetString("CurbtnDayText"),"DAY\n "+PlayerPrefs.GetInt("Day"));
        PlayerPrefs.SetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"),PlayerPrefs.GetInt("Day"));

        // Worked example: Day = 4 and the old button counter = 2 give guiDay = 2, the caption
        // "DAY\n 4", and then day = 5. Both the button counter and Day end as 5.
        day = PlayerPrefs.GetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"))+1;

        PlayerPrefs.SetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"), PlayerPrefs.GetInt("Day") + 1);
        PlayerPrefs.SetInt("Day", day);
        // Copies the new day into globalVar.dayCount and JControlledCar.currentlevel, so the later
        // level checks in this method see the advanced day.
        globalVar.dayCount = day;

        Debug.Log("dayss"+day);

        Debug.Log("gui day"+guiDay);

        JControlledCar.currentlevel = day;
        Debug.Log(globalVar.dayCount + "day count");

        Debug.Log(JControlledCar.currentlevel + " jcontrl car level");
        // Every inset is a fraction of the screen size, so the layout scales with resolution. The
        // GameObject.Find lookups expect these object names in the scene.
        title = GameObject.Find("title").GetComponent<GUITexture>();
        title.pixelInset = new Rect(0, 0, Screen.width * 0.5f, Screen.height * 0.151f);

        _box = GameObject.Find("box").GetComponent<GUITexture>();
        _box.pixelInset = new Rect(0, 0, Screen.width * 1f, Screen.height * 1f);

        _next = GameObject.Find("next").GetComponent<GUITexture>();
        _next.pixelInset = new Rect(0, 0, Screen.width * 0.07525f, Screen.height * 0.087f);

        _fbShare = GameObject.Find("fbShare").GetComponent<GUITexture>();
        _fbShare.pixelInset = new Rect(0, 0, Screen.width * 0.07525f, Screen.height * 0.087f);

        _achvmnt = GameObject.Find("achvmnt").GetComponent<GUITexture>();
        _achvmnt.pixelInset = new Rect(0, 0, Screen.width * 0.071f, Screen.height * 0.11f);

        _leader = GameObject.Find("leader").GetComponent<GUITexture>();
        _leader.pixelInset = new Rect(0, 0, Screen.width * 0.071f, Screen.height * 0.11f);

        _retry = GameObject.Find("retry").GetComponent<GUITexture>();
        _retry.pixelInset = new Rect(0, 0, Screen.width * 0.07525f, Screen.height * 0.087f);

        _homeBtn = GameObject.Find("homeBtn").GetComponent<GUITexture>();
        _homeBtn.pixelInset = new Rect(0, 0, Screen.width * 0.07525f, Screen.height * 0.087f);

        text_box1 = GameObject.Find("textBox1").GetComponent<GUITexture>();
        text_box1.pixelInset = new Rect(0, 0, Screen.width * 0.63f, Screen.height * 0.05f);

        text_box2 = GameObject.Find("textBox2").GetComponent<GUITexture>();
        text_box2.pixelInset = new Rect(0, 0, Screen.width * 0.63f, Screen.height * 0.05f);

        text_box3 = GameObject.Find("textBox3").GetComponent<GUITexture>();
        text_box3.pixelInset = new Rect(0, 0, Screen.width * 0.63f, Screen.height * 0.05f);

        text_box4 = GameObject.Find("textBox4").GetComponent<GUITexture>();
        text_box4.pixelInset = new Rect(0, 0, Screen.width * 0.63f, Screen.height * 0.05f);

        text_box5 = GameObject.Find("textBox5").GetComponent<GUITexture>();
        text_box5.pixelInset = new Rect(0, 0, Screen.width * 0.63f, Screen.height * 0.05f);

        score_box1 = GameObject.Find("scoreBox1").GetComponent<GUITexture>();
        score_box1.pixelInset = new Rect(0, 0, Screen.width * 0.1f, Screen.height * 0.05f);

        score_box2 = GameObject.Find("scoreBox2").GetComponent<GUITexture>();
        score_box2.pixelInset = new Rect(0, 0, Screen.width * 0.1f, Screen.height * 0.05f);

        score_box3 = GameObject.Find("scoreBox3").GetComponent<GUITexture>();
        score_box3.pixelInset = new Rect(0, 0, Screen.width * 0.1f, Screen.height * 0.05f);

        score_box4 = GameObject.Find("scoreBox4").GetComponent<GUITexture>();
        score_box4.pixelInset = new Rect(0, 0, Screen.width * 0.1f, Screen.height * 0.05f);

        score_box5 = GameObject.Find("scoreBox5").GetComponent<GUITexture>();
        score_box5.pixelInset = new Rect(0, 0, Screen.width * 0.1f, Screen.height * 0.05f);

        // Finds the same "next" object as _next, so this inset replaces the one set above, and its
        // height scales with screen width instead of height.
        next = GameObject.Find("next").GetComponent<GUITexture>();
        next.pixelInset = new Rect(0, 0, Screen.width * 0.08f, Screen.width * 0.06f);

        ControlFontSize(guiskin);

        // MoveFrom slides each button in from y = -0.5 to its placed position over 1 s, after a
        // 0.1 s delay. MoveTo instead slides Next across to x = 0.83.
        iTween.MoveFrom(_homeBtn.gameObject, iTween.Hash("y", -0.5, "time", 1.0f, "delay", 0.1, "easetype", "easeInStrong"));
        iTween.MoveFrom(_retry.gameObject, iTween.Hash("y", -0.5, "time", 1.0f, "delay", 0.1, "easetype", "easeInStrong"));
        iTween.MoveFrom(_fbShare.gameObject, iTween.Hash("y", -0.5, "time", 1.0f, "delay", 0.1, "easetype", "easeInStrong"));
        iTween.MoveTo(next.gameObject, iTween.Hash("x", 0.83, "time", 1.0f, "delay", 0.1, "easetype", "easeInStrong"));

        // Each line is a count times a unit value. For example, 3 passengers at 10 each give
        // totalCash 30, and with a bonus of 5 and a time bonus of 0 the day earns 35.
        globalVar.totalCash = globalVar.passengerCount * globalVar.dollarValue;
        globalVar.totalBonus = globalVar.bonusValue * globalVar.cashCollected;
        globalVar.totaltimeBonus = globalVar.timeBonusValue * globalVar.timebonusCollected;
        globalVar.dayEarningTotal = globalVar.totalCash + globalVar.totaltimeBonus + globalVar.totalBonus;
        // Saves the day's earning under the current button, then adds it to AllDaysEarning. Retry
        // later subtracts that same dayEarningTotal.
        PlayerPrefs.SetFloat("CurbtnScore" + PlayerPrefs.GetString("CurbtnDayText"),globalVar.dayEarningTotal);
        PlayerPrefs.SetFloat("AllDaysEarning",PlayerPrefs.GetFloat("AllDaysEarning") + globalVar.dayEarningTotal);
        // The cast drops any fraction from the running float total, so 35.7 becomes a score of 35.
        globalVar.totalScore = (int)PlayerPrefs.GetFloat("AllDaysEarning");
        print("testing score : " + globalVar.totalScore);
        PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
        // These calls run 0.3 s and 0.5 s after Start, once the ad request has been made.
        Invoke("addDelayLCompl",0.3f);
       
        Invoke("delaySubmitScore", 0.5f);

        GSConfig.checkAchievments();

        if (JControlledCar.currentlevel == 3)
        {
        }
        if (JControlledCar.currentlevel == 5)
        {
        }
        if (JControlledCar.currentlevel == 7)
        {
        }
    }

    void addDelayLCompl()
    {
    }
    void delaySubmitScore()
    {
    }



    void OnGUI()
    {

        // Sets the font size, and then the label colour, on the shared skin before each group of
        // labels. The last colour set, white, stays on the skin into the next frame, so the DAY
        // heading is drawn white from the second frame on.
        GUI.skin = guiskin;
        GUI.skin.label.font = f;
        guiskin.label.fontSize = Screen.width / 24;
        GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.205f, Screen.width * 0.8f, Screen.height * 0.4f), "DAY " + guiDay.ToString());
        GUI.skin.label.normal.textColor = Color.black;
        guiskin.label.fontSize = Screen.width / 50;
        // The table has four columns at x = 0.09, 0.45, 0.58 and 0.75 of the width. The rows are
        // 0.06 of the height apart, so each label sits in line with its value.
        GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), "CASH COLLECTED");
        GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.36f, Screen.width * 0.8f, Screen.height * 0.4f), "BONUS CASH COLLECTED");
        GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.42f, Screen.width * 0.8f, Screen.height * 0.4f), "TIME BONUS");
        GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.48f, Screen.width * 0.8f, Screen.height * 0.4f), "DAY EARNING");
        GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.54f, Screen.width * 0.8f, Screen.height * 0.4f), "TOTAL EARNING");
        GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.dollarValue.ToString() + "$ X");
        GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.36f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.bonusValue.ToString() + "$ X");
        GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.42f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.timeBonusValue.ToString() + "$ X");
        GUI.Label(new Rect(Screen.width * 0.58f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.passengerCount.ToString());
        GUI.Label(new Rect(Screen.width * 0.58f, Screen.height * 0.36f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.cashCollected.ToString());
        GUI.Label(new Rect(Screen.width * 0.58f, Screen.height * 0.42f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.timebonusCollected.ToString());
        GUI.skin.label.normal.textColor = Color.white;
        guiskin.label.fontSize = Screen.width / 70;
        GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.totalCash.ToString());
        GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.36f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.totalBonus.ToString());
        GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.42f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.totaltimeBonus.ToString());
        GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.48f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.dayEarningTotal.ToString());
        // Reads the running total straight from PlayerPrefs each frame, so it shows the sum that
        // Start saved.
        GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.545f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + PlayerPrefs.GetFloat("AllDaysEarning").ToString());
    }

    private void Update()
    {

        // A button fires only in the frame where the left button goes down. The position comes
        // from Input.mousePosition in screen pixels, which GetScreenRect also uses.
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
    }
    /// <summary>
    /// Sets every per-day input and product in globalVar back to zero, so the next earnings
    /// calculation starts from empty counts.
    /// </summary>
    void resetValues()
    {
        globalVar.dollarValue = 0;
        globalVar.passengerCount = 0;
        globalVar.totalCash = 0;
        globalVar.bonusValue = 0;
        globalVar.cashCollected = 0;
        globalVar.totalBonus = 0;
        globalVar.timeBonusValue = 0;
        globalVar.timebonusCollected = 0;
        globalVar.totaltimeBonus = 0;
        globalVar.dayEarningTotal = 0;

    }

    void MovementControl(Vector2  position)
    {
        if (_leader.GetScreenRect().Contains(Input.mousePosition))
        {
        }
        if (_achvmnt.GetScreenRect().Contains(Input.mousePosition))
        {
        }
        // Input.GetMouseButtonDown is still true here because this is called in the same frame
        // from Update.
        if (_fbShare.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
        {

            IntegerMoreGames.Share();
        }
        if (_retry.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
        {
            // This takes the day's earning back off the running total, and puts back the day counts
            // that Start advanced, before the day is replayed. Zeroing the earning afterwards means
            // that a second press in the same session subtracts nothing.
            PlayerPrefs.SetFloat("AllDaysEarning",PlayerPrefs.GetFloat("AllDaysEarning")- globalVar.dayEarningTotal);
            globalVar.dayEarningTotal=0;
            PlayerPrefs.SetInt("Day", day - 1);
            // Puts back the counter value that Start read into guiDay before it overwrote the key,
            // which undoes both writes Start made to that key.
            PlayerPrefs.SetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"), guiDay);

            newsmoothfollow.showbtns = false;
			// The loading scene reads Loading.levelName to decide which scene it opens next, here
			// LEVEL1.
			Loading.levelName = "LEVEL1";
			
			Application.LoadLevel ("Loading");
			// This check runs after the load call in the same frame. It only raises the saved
			// LevelsUnlocked value and never lowers it.
			if (unlocklevel > PlayerPrefs.GetInt (gameEnum.LevelsUnlocked)) {
				
				PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, unlocklevel);
				
			}
        }
        if (_homeBtn.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
        {
			Application.LoadLevel ("JMenu");
        }
        if (_next.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
        {
            // nextlevel is static, so it keeps counting up across scenes for the whole session.
            nextlevel++;
            Debug.Log(nextlevel + "next level");
            Debug.Log(JControlledCar.currentlevel + "JControlledCar.currentlevel level");
            newsmoothfollow.showbtns = false;
            selectedBikeData.cameFromLevelCompeter = true;
            // Sets the flags that the truck selection screen reads: it is reached from a completed
            // level, and CarNOpen is "false".
            PlayerPrefs.SetString ("CarNOpen", "false");
			Loading.levelName = "Truckselection";
			
			Application.LoadLevel ("Loading");

        }
    }
    void ControlFontSize(GUISkin gSkin)
    {
        // Screens wider than 1024 px use a smaller ratio: 1280 px gives 26, while 800 px gives 33.
        // OnGUI sets the label size again on each pass, so what this sets for labels lasts only
        // until the first draw.
        if (Screen.width > 1024)
        {
            gSkin.label.fontSize = Screen.width / 48;
            gSkin.box.fontSize = Screen.width / 48;
        }
        else
        {
            gSkin.label.fontSize = Screen.width / 24;
            gSkin.box.fontSize = Screen.width / 24;
        }
    }

}
