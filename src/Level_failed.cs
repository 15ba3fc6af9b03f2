/*
 * Builds the results screen shown after a failed level. Start sizes the scene's GUITexture boxes
 * and buttons to fractions of the screen, slides three buttons in, works out the day's cash totals
 * into globalVar, adds that day total to the saved "AllDaysEarning" float, raises the saved
 * unlocked-level count and requests an ad. OnGUI then redraws the labels every frame from those
 * globalVar values. Update passes left clicks to MovementControl, which hit-tests the buttons; the
 * home and retry buttons subtract the day total back out of "AllDaysEarning" before loading
 * another scene.
 */
using UnityEngine;

public class Level_failed : MonoBehaviour {
	
	private GUITexture title,_box,_fbShare,_achvmnt,_leader,_retry,_homeBtn,text_box1,text_box2,text_box3,text_box4,text_box5,score_box1,score_box2,score_box3,score_box4,score_box5;
	private GUIText dollar_value,passenger_count,total_cash,bonus_value,cash_count,bonus_cash,timeBonus_value,timeBonus_count,timeBonus;
	/// <summary>
	/// Set in Start to the current level plus one and saved to PlayerPrefs if it beats the stored
	/// count.
	/// </summary>
	public static int unlocklevel;
	public static int maxunlocked ;
	private GUITexture next;
	public static int nextlevel;
	GUIStyle style;
	GUIText day_earning;
	public GUISkin guiskin;
	public Font f;
	
	void Start () {
		title = GameObject.Find ("title").guiTexture;
		// pixelInset is in pixels, so each size follows the current resolution; on 1920x1080 the
		// title becomes 960 by about 163.
		title.pixelInset = new Rect( 0, 0,Screen.width*0.5f,Screen.height*0.151f ); 
		_box = GameObject.Find ("box").guiTexture;
		_box.pixelInset = new Rect( 0, 0,Screen.width*1,Screen.height*1 ); 
		_fbShare = GameObject.Find ("fbShare").guiTexture;
		_fbShare.pixelInset = new Rect( 0, 0,Screen.width*0.07525f,Screen.height*0.087f ); 
		_achvmnt = GameObject.Find ("achvmnt").guiTexture;
		_achvmnt.pixelInset = new Rect( 0, 0,Screen.width*0.071f,Screen.height*0.11f ); 
		_leader = GameObject.Find ("leader").guiTexture;
		_leader.pixelInset = new Rect( 0, 0,Screen.width*0.071f,Screen.height*0.11f ); 
		_retry = GameObject.Find ("retry").guiTexture;
		_retry.pixelInset = new Rect( 0, 0,Screen.width*0.07525f,Screen.height*0.087f ); 
		_homeBtn = GameObject.Find ("homeBtn").guiTexture;
		_homeBtn.pixelInset = new Rect( 0,0,Screen.width*0.07525f,Screen.height*0.087f ) ; 
	
		text_box1 = GameObject.Find ("textBox1").guiTexture;
		text_box1.pixelInset = new Rect( 0,0,Screen.width*0.63f, Screen.height*0.05f ) ;
		text_box2 = GameObject.Find ("textBox2").guiTexture;
		text_box2.pixelInset = new Rect( 0,0,Screen.width*0.63f, Screen.height*0.05f ) ;
		text_box3 = GameObject.Find ("textBox3").guiTexture;
		text_box3.pixelInset = new Rect( 0,0,Screen.width*0.63f, Screen.height*0.05f ) ;
		text_box4 = GameObject.Find ("textBox4").guiTexture;
		text_box4.pixelInset = new Rect( 0,0,Screen.width*0.63f, Screen.height*0.05f ) ;
		text_box5 = GameObject.Find ("textBox5").guiTexture;
		text_box5.pixelInset = new Rect( 0,0,Screen.width*0.63f, Screen.height*0.05f ) ;

		score_box1 = GameObject.Find ("scoreBox1").guiTexture;
		score_box1.pixelInset = new Rect( 0,0,Screen.width*0.1f, Screen.height*0.05f ) ;
		score_box2 = GameObject.Find ("scoreBox2").guiTexture;
		score_box2.pixelInset = new Rect( 0,0,Screen.width*0.1f, Screen.height*0.05f ) ;
		score_box3 = GameObject.Find ("scoreBox3").guiTexture;
		score_box3.pixelInset = new Rect( 0,0,Screen.width*0.1f, Screen.height*0.05f ) ;
		score_box4 = GameObject.Find ("scoreBox4").guiTexture;
		score_box4.pixelInset = new Rect( 0,0,Screen.width*0.1f, Screen.height*0.05f ) ;
		score_box5 = GameObject.Find ("scoreBox5").guiTexture;
		score_box5.pixelInset = new Rect( 0,0,Screen.width*0.1f, Screen.height*0.05f ) ;
	
		next = GameObject.Find ("nextlevel").guiTexture;
		next.pixelInset= new Rect (0,0,Screen.width*0.2f,Screen.width*0.08f);
		
		// The label size set here is replaced by OnGUI each frame, so only the box size set here
		// remains in effect.
		ControlFontSize(guiskin);
		
		// MoveFrom starts each button at viewport y -0.5, below the screen, and eases it up to its
		// placed position over one second after a 0.1 second delay.
		iTween.MoveFrom(_homeBtn.gameObject, iTween.Hash("y", -0.5, "time", 1f, "delay", 0.1, "easetype", "easeInStrong"));
		iTween.MoveFrom(_retry.gameObject, iTween.Hash("y", -0.5, "time", 1f, "delay", 0.1, "easetype", "easeInStrong"));
		iTween.MoveFrom(_fbShare.gameObject, iTween.Hash("y", -0.5, "time", 1f, "delay", 0.1, "easetype", "easeInStrong"));
		
		// Each total is a rate times a count; for example 4 passengers at 5 give 20, 2 bonus
		// pickups at 10 give 20 and 3 time bonuses at 1 give 3, so dayEarningTotal is 43.
		globalVar.totalCash = globalVar.passengerCount * globalVar.dollarValue;
		globalVar.totalBonus = globalVar.bonusValue * globalVar.cashCollected;
		globalVar.totaltimeBonus = globalVar.timeBonusValue * globalVar.timebonusCollected;
		globalVar.dayEarningTotal = globalVar.totalCash + globalVar.totaltimeBonus + globalVar.totalBonus;
		
		// GetFloat returns 0 for a missing key, so the first run starts the running sum from zero;
		// the add happens every time this screen starts.
		PlayerPrefs.SetFloat("AllDaysEarning", (PlayerPrefs.GetFloat("AllDaysEarning") + globalVar.dayEarningTotal));
		
		nextlevel = JControlledCar.currentlevel;

		// Example: currentlevel 3 gives unlocklevel 4; a stored count of 2 becomes 4, while a
		// stored 5 is left alone because the check only ever raises it.
		unlocklevel = nextlevel;
		unlocklevel++;

		if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked ,unlocklevel);
		}
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		Invoke("addDelayLFail", 0.2f);
	}
	
	void addDelayLFail()
	{
	}
	
	void OnGUI()
	{
		GUI.skin = guiskin;
		// Integer division, so on a 1920-wide screen labels are 38 points.
		guiskin.label.fontSize = Screen.width / 50;
		
		#region Text Value
		//Text
		GUI.skin.label.normal.textColor = Color.black;
		GUI.skin.label.font = f;
		GUI.Label(new Rect (Screen.width*0.09f, Screen.height*0.3f, Screen.width*0.8f,Screen.height*0.4f), "CASH COLLECTED");
		GUI.Label(new Rect (Screen.width*0.09f, Screen.height*0.36f, Screen.width*0.8f,Screen.height*0.4f), "BONUS CASH COLLECTED");
		GUI.Label(new Rect (Screen.width*0.09f, Screen.height*0.42f, Screen.width*0.8f,Screen.height*0.4f), "TIME BONUS");
		GUI.Label(new Rect (Screen.width*0.09f, Screen.height*0.48f, Screen.width*0.8f,Screen.height*0.4f), "DAY EARNING");
		GUI.Label(new Rect (Screen.width*0.09f, Screen.height*0.54f, Screen.width*0.8f,Screen.height*0.4f), "TOTAL EARNING");
		
		// These middle columns show each rate next to the count it multiplies, matching the
		// products computed in Start.
		GUI.Label(new Rect (Screen.width*0.45f, Screen.height*0.3f, Screen.width*0.8f,Screen.height*0.4f), ""+globalVar.dollarValue+"$ X");
		GUI.Label(new Rect (Screen.width*0.45f, Screen.height*0.36f, Screen.width*0.8f,Screen.height*0.4f), ""+globalVar.bonusValue+"$ X");
		GUI.Label(new Rect (Screen.width*0.45f, Screen.height*0.42f, Screen.width*0.8f,Screen.height*0.4f), ""+globalVar.timeBonusValue+"$ X");
		
		GUI.Label(new Rect (Screen.width*0.58f, Screen.height*0.3f, Screen.width*0.8f,Screen.height*0.4f), ""+globalVar.passengerCount);
		GUI.Label(new Rect (Screen.width*0.58f, Screen.height*0.36f, Screen.width*0.8f,Screen.height*0.4f), ""+globalVar.cashCollected);
		GUI.Label(new Rect (Screen.width*0.58f, Screen.height*0.42f, Screen.width*0.8f,Screen.height*0.4f), ""+globalVar.timebonusCollected);
		
		GUI.skin.label.normal.textColor = Color.white;
		// Totals column switches to white and a smaller size, 27 points at 1920 wide.
		guiskin.label.fontSize = Screen.width / 70;
		GUI.Label(new Rect (Screen.width*0.75f, Screen.height*0.3f, Screen.width*0.8f,Screen.height*0.4f), "$ "+globalVar.totalCash);
		GUI.Label(new Rect (Screen.width*0.75f, Screen.height*0.36f, Screen.width*0.8f,Screen.height*0.4f), "$ "+globalVar.totalBonus);
		GUI.Label(new Rect (Screen.width*0.75f, Screen.height*0.42f, Screen.width*0.8f,Screen.height*0.4f), "$ "+globalVar.totaltimeBonus);
		GUI.Label(new Rect (Screen.width*0.75f, Screen.height*0.48f, Screen.width*0.8f,Screen.height*0.4f), "$ "+globalVar.dayEarningTotal);
		// Read from PlayerPrefs each frame, so it already includes the day total added in Start.
		GUI.Label(new Rect (Screen.width*0.75f, Screen.height*0.54f, Screen.width*0.8f,Screen.height*0.4f), "$ "+ PlayerPrefs.GetFloat("AllDaysEarning"));
		#endregion
		
	}
	
	void Update()
	{
		// GetMouseButtonDown stays true for the rest of this frame, so the same checks repeated in
		// MovementControl still pass.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	
	void resetValues()
	{
		globalVar.dollarValue=0;
		globalVar.passengerCount=0;
		globalVar.totalCash=0;
		globalVar.bonusValue=0;
		globalVar.cashCollected=0;
		globalVar.totalBonus=0;
		globalVar.timeBonusValue=0;
		globalVar.timebonusCollected=0;
		globalVar.totaltimeBonus=0;
		globalVar.dayEarningTotal=0;
	}
	
	//	to handle inputs on the screen
	void MovementControl(Vector2 position){
		
		if(_leader.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
		}
		
		if(_achvmnt.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
		}
		if(_fbShare.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0)){
			IntegerMoreGames.Share ();
		}
		if(_homeBtn.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0)){
			// Undoes the add made in Start, so leaving through this button does not keep the day's
			// earnings in the saved sum.
			PlayerPrefs.SetFloat("AllDaysEarning", (PlayerPrefs.GetFloat("AllDaysEarning") - globalVar.dayEarningTotal));
			Application.LoadLevel("JMenu");
		}
		if(_retry.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0)){
			
			PlayerPrefs.SetFloat("AllDaysEarning", (PlayerPrefs.GetFloat("AllDaysEarning") - globalVar.dayEarningTotal));
			// resetValues clears the day's rates, counts and totals, so the next run's Start
			// recomputes from zero.
			globalVar.dayEarningTotal = 0;
			resetValues();
			
			// Chooses the scene to replay: dayCount 1 picks LEVEL1, 2 picks LEVEL2, and any other
			// value falls back to LEVEL1.
			if (globalVar.dayCount ==1) 
			{ 
				Loading.levelName="LEVEL1";
			}
			else if (globalVar.dayCount ==2) 
			{ 
				Loading.levelName="LEVEL2";
			}
			else
			{
				Loading.levelName="LEVEL1";
			}
			
			newsmoothfollow.showbtns=false;
			// Loading.levelName must be set before this call, which is why the scene name is
			// chosen first.
			Application.LoadLevel("Loading");
		}
	}
	
	void ControlFontSize(GUISkin gSkin)
	{
		// Screens wider than 1024 use a smaller fraction: 1280 wide gives 26, while 800 wide gives
		// 33.
		if(Screen.width > 1024)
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
