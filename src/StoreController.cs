/*
 * Runs a jet store screen that shows one model from helis at a time, labels it, and spends the
 * "cash" PlayerPrefs balance to unlock jets. The selected index i is restored from and saved to
 * the "helinum" key. A next or previous press flies the current model forward, swaps to the
 * neighbouring model 1.7 seconds later (wrapping at both ends), eases the new one in, and
 * refreshes the labels at 2.25 seconds. These delayed steps are called through Invoke by method
 * name, so renaming those methods breaks them without a compile error.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreController : MonoBehaviour {
	public GameObject[] helis;
	/// <summary>
	/// Index of the shown jet in helis. It must stay a valid index, since every method uses
	/// helis[i] without a bounds check, and helicheker and Buy only handle indices 0 to 10.
	/// </summary>
	int i;
	/// <summary>
	/// Set when a switch is scheduled and cleared by the switch callback 1.7 seconds later, so
	/// presses in between are ignored.
	/// </summary>
	bool chk;
	public Text dollartext;
	public GameObject play;
	public GameObject buy;
	public GameObject price;
	/// <summary>
	/// While true, Update flies the current jet forward. Set by next and previous, cleared when the
	/// swap happens.
	/// </summary>
	bool boost;
	/// <summary>
	/// While true, Update eases the newly shown jet's z toward 0. Cleared by disboolin one second
	/// after the swap.
	/// </summary>
	bool boostin;
	int speed;
	public AudioClip ButtonClick;
	public Text JetName;
	public Text JetDes;
	public Text jetPrice;
	public GameObject PurchaseBundle;
	public GameObject NextButton;
	public GameObject PreviousButton;


	void Awake(){

		// Logs three ownership flags to the console at startup.
		print (PlayerPrefs.GetInt ("f16", 0).ToString ());
		print (PlayerPrefs.GetInt ("mirage", 0).ToString ());
		print (PlayerPrefs.GetInt ("rafale", 0).ToString ());
		if (PlayerPrefs.GetInt ("remove_ads") == 0) {
		}
	}
	void Start () {
		
		if (PlayerPrefs.GetInt ("remove_ads") == 0) {
		}

		// -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on while the store is open.
		Screen.sleepTimeout = -1;
		// A stored "helinum" outside the range of helis makes the next line throw, so the key must
		// hold a valid index.
		i =PlayerPrefs.GetInt("helinum",0);
		helis[i].SetActive (true);
		helicheker ();
	}


	void Update () {
		// Back/Escape first closes the purchase panel if it is showing, and only otherwise leaves
		// to menu2.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (PurchaseBundle.activeInHierarchy) {
				ClosePurchaseBundle();
			} else {
				
				Application.LoadLevel ("menu2");
			}
		}

		if (boost) {
			// Mathf.Lerp clamps its t of 220 to 1, so the factor is always 75 whatever speed
			// holds. The jet moves 75 units per second along its local forward axis, about 127
			// units during the 1.7-second wait.
			helis[i].transform.Translate(Vector3.forward*Time.deltaTime*Mathf.Lerp(speed,75,220));
	
		}
		
		if (boostin) {
			// Each frame covers a fraction 4 × deltaTime of the remaining distance. At 60 fps the
			// first step goes from -300 to -280, and after the one second before disboolin the jet
			// sits a few units short of 0.
			helis[i].transform.localPosition=new Vector3(0,0,Mathf.Lerp(helis[i].transform.localPosition.z,0,Time.deltaTime*4));
			
		}
	}

	public void next(){
		// The chk gate drops presses until the scheduled swap has run.
		if (!chk) {
			// Click volume comes from the "sound" preference, which reads as 0 (silent) when it
			// was never set.
			AudioSource.PlayClipAtPoint(ButtonClick,Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			
			boost=true;
			// At the last index the swap goes to next3 instead, which wraps to 0. For example,
			// with 11 jets, i = 10 wraps to 0.
			if(i<helis.Length-1)
			Invoke ("next2", 1.7f);
			else
				Invoke ("next3", 1.7f);
			// Fires after the 1.7-second swap, so the labels describe the new index.
			Invoke ("helicheker", 2.25f);

			chk=true;
		}
	}


	/// <summary>
	/// Hides the current jet, advances i by one and saves it. It then shows the new jet at z = -300
	/// so the boostin easing in Update brings it forward.
	/// </summary>
	void next2(){
		boost=false;
		helis [i].SetActive (false);
		i = i + 1;

		PlayerPrefs.SetInt("helinum",i);
		helis [i].SetActive (true);
		helis [i].transform.localPosition = new Vector3 (0, 0, -300);
		boostin = true;
		// disboolin stops the easing after one second, and clearing chk re-enables next and
		// previous.
		Invoke ("disboolin", 1);
		chk = false;
		
	}


	/// <summary>
	/// Same swap as next2, but wraps from the last jet to index 0.
	/// </summary>
	void next3(){
		boost=false;
		helis [i].SetActive (false);
		i =0;
		
		PlayerPrefs.SetInt("helinum",i);
		helis [i].SetActive (true);
		
		helis [i].transform.localPosition = new Vector3 (0, 0, -300);
		boostin = true;
		Invoke ("disboolin", 1);
		chk = false;
		
	}




	/// <summary>
	/// Mirror of next. From index 0 it schedules previous3, which wraps to the last index.
	/// </summary>
	public void previous(){
		if (!chk) {
			AudioSource.PlayClipAtPoint(ButtonClick,Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			boost=true;
			if(i>0)
			Invoke ("previous2", 1.7f);
			else
				Invoke ("previous3", 1.7f);
			Invoke ("helicheker", 2.25f);
			
			chk=true;
		}
	}
	
	
	
	/// <summary>
	/// Steps i down by one, persists it, and starts the ease-in from z = -300.
	/// </summary>
	void previous2(){
		boost=false;
		helis [i].SetActive (false);
		i = i-1;
		
		PlayerPrefs.SetInt("helinum",i);
		helis [i].SetActive (true);
		
		helis [i].transform.localPosition = new Vector3 (0, 0, -300);
		boostin = true;
		Invoke ("disboolin", 1);
		chk = false;
		
	}
	
	
	
	/// <summary>
	/// Wraps from index 0 to helis.Length - 1, persists it, and starts the ease-in.
	/// </summary>
	void previous3(){
		boost=false;
		helis [i].SetActive (false);
		i =helis.Length-1;
		
		PlayerPrefs.SetInt("helinum",i);
		helis [i].SetActive (true);
		
		helis [i].transform.localPosition = new Vector3 (0, 0, -300);
		boostin = true;
		Invoke ("disboolin", 1);
		chk = false;
		
	}

	/// <summary>
	/// Rewrites the cash label with a "$" prefix, then sets name, description and price for index
	/// i. It shows play when that jet's ownership flag equals 1, and buy otherwise. Indices above
	/// 10 change only the cash label.
	/// </summary>
	void helicheker(){

		dollartext.text="$"+PlayerPrefs.GetInt("cash",0).ToString();

		// Index 0 counts as always owned, so it has no price and never shows buy.
		if (i == 0) {
			jetPrice.text = string.Empty;
			play.SetActive(true);
			buy.SetActive(false);
			JetName.text = "\tTYPHOON";
			JetDes.text = "The Eurofighter Typhoon \nis a twin-engine, canard-delta \n wing, multirole fighter.";
		} else if (i == 1) {
			JetName.text="F16";
			JetDes.text = "The General Dynamics \nF-16 Fighting Falcon is a \nsingle-engine multirole\n fighter aircraft.";
			jetPrice.text = "PRICE : $5500";
			// Ownership flags default to 0, so every jet except index 0 starts locked.
			if (PlayerPrefs.GetInt ("f16", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
				
			}
			else
			{
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		} else if (i == 2) {
			JetName.text="RAFALE";
			JetDes.text = "The Dassault Rafale\n is a French twin-engine\n, canard delta wing, \nmultirole fighter aircraft";
			jetPrice.text = "PRICE : $9000";
			if (PlayerPrefs.GetInt ("rafale", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		} else if (i == 3) {
			JetName.text="MIRAGE";
			JetDes.text = "The Dassault Mirage 2000\n is a French multirole,\n single-engine fourth-generation \njet fighter";
			jetPrice.text = "PRICE : $12500";
			if (PlayerPrefs.GetInt ("mirage", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		} else if (i == 4) {
			JetName.text="F15";
			JetDes.text = "The McDonnell Douglas \nF-15 Eagle is an American \ntwin-engine, all-weather \ntactical fighter aircraft";
			jetPrice.text = "PRICE : $16000";
			if (PlayerPrefs.GetInt ("f15", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		}else if (i == 5) {
			JetName.text="F35";
			JetDes.text = "The Lockheed Martin \nF-35 Lightning II is a family \nof single-seat, single-engine \nfighter";
			jetPrice.text = "PRICE : $24000";
			if (PlayerPrefs.GetInt ("f35", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		}else if (i == 6) {
			JetName.text="F22";
			JetDes.text = "The Lockheed Martin F-22 \nRaptor is a fifth-generation \nsingle-seat, twin-engine, \nall-weather stealth tactical aircraft";
			jetPrice.text = "PRICE : $42000";
			if (PlayerPrefs.GetInt ("f22", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		}else if (i == 7) {
			JetName.text="MIG21";
			JetDes.text = "The Mikoyan-Gurevich MiG-21\n is a supersonic jet fighter \naircraft ";
			jetPrice.text = "PRICE : $65000";
			if (PlayerPrefs.GetInt ("mig21", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		}else if (i == 8) {
			JetName.text="MIG25";
			JetDes.text = "The Mikoyan-Gurevich MiG-25\n is a supersonic interceptor and \nreconnaissance aircraft ";
			jetPrice.text = "PRICE : $88000";
			if (PlayerPrefs.GetInt ("mig25", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		}else if (i == 9) {
			JetName.text="MIG29";
			JetDes.text = "The Mikoyan MiG-29 \nis a twin-engine jet fighter \naircraft designed in the \nSoviet Union ";
			jetPrice.text = "PRICE : $105000";
			if (PlayerPrefs.GetInt ("mig29", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		}else if (i == 10) {
			JetName.text="SU35";
			JetDes.text = " SU-35 is a single-seat\n, twin-engine, supermaneuverable\n multirole fighters";
			jetPrice.text = "PRICE : $125000";
			if (PlayerPrefs.GetInt ("su35", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);
			} else {
				play.SetActive (false);
				buy.SetActive (true);
			}
			
		}
		
		
		
		
		}

	/// <summary>
	/// For indices 1 to 10, compares cash against that jet's price. If it is enough, it sets the
	/// ownership flag, deducts the price, refreshes the labels and grants 4 extra "boosts". If not,
	/// it opens the purchase bundle. Index 0 and any other index do nothing.
	/// </summary>
	public void Buy(){
		if(i==1)
		{
			if(PlayerPrefs.GetInt("cash",0)>=5500)
			{
				PlayerPrefs.SetInt("f16",1);
				// transaction writes the balance without "$", so helicheker must follow it to
				// restore the prefix and switch buy to play.
				transaction(5500);
				helicheker();
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
			}
			else
			{
				// Reached when cash is short, for example 5000 against the 5500 price; nothing is
				// deducted.
				ShowPurchaseBundle ();
			}
			
			
		}
		
		
		
		
		
		else if(i==2)
		{
			if(PlayerPrefs.GetInt("cash",0)>=9000)
			{
				PlayerPrefs.SetInt("rafale",1);
				transaction(9000);
				helicheker();
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		else if(i==3)
		{
			if(PlayerPrefs.GetInt("cash",0)>=12500)
			{
				PlayerPrefs.SetInt("mirage",1);
				transaction(12500);
				helicheker();
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		else if(i==4)
		{
			if(PlayerPrefs.GetInt("cash",0)>=16000)
			{
				PlayerPrefs.SetInt("f15",1);
				transaction(16000);
				helicheker();
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		
		else if(i==5)
		{
			if(PlayerPrefs.GetInt("cash",0)>=24000)
			{
				PlayerPrefs.SetInt("f35",1);
				transaction(24000);
				helicheker();
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		
		else if(i==6)
		{
			if(PlayerPrefs.GetInt("cash",0)>=42000)
			{
				PlayerPrefs.SetInt("f22",1);
				transaction(42000);
				helicheker();
				
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		
		else if(i==7)
		{
			if(PlayerPrefs.GetInt("cash",0)>=65000)
			{
				PlayerPrefs.SetInt("mig21",1);
				transaction(65000);
				helicheker();
				
				
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		
		else if(i==8)
		{
			if(PlayerPrefs.GetInt("cash",0)>=88000)
			{
				PlayerPrefs.SetInt("mig25",1);
				transaction(88000);
				helicheker();
				
				
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		else if(i==9)
		{
			if(PlayerPrefs.GetInt("cash",0)>=105000)
			{
				PlayerPrefs.SetInt("mig29",1);
				transaction(105000);
				helicheker();
				
				
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
		else if(i==10)
		{
			if(PlayerPrefs.GetInt("cash",0)>=125000)
			{
				PlayerPrefs.SetInt("su35",1);
				transaction(125000);
				helicheker();
				
				
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
				
				
			}
			else
			{
				ShowPurchaseBundle ();
			}
			
			
		}
		
	}



	/// <summary>
	/// Subtracts amount from "cash" with no floor check, so callers compare first. For example,
	/// 10000 minus 5500 leaves 4500, shown as "4500" until helicheker adds the "$".
	/// </summary>
	void transaction(int amount){
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash",0)-amount);
		dollartext.text=PlayerPrefs.GetInt("cash",0).ToString();
		}
	
	/// <summary>
	/// Invoked one second after each swap to stop the ease-in in Update.
	/// </summary>
	void disboolin(){
		boostin=false;
	}

	/// <summary>
	/// Hides the navigation, price, play and buy objects and the parents of the name and cash
	/// labels, then shows the bundle panel. ClosePurchaseBundle, also reached through Escape,
	/// undoes this.
	/// </summary>
	public void ShowPurchaseBundle(){
		
		NextButton.SetActive(false);
		PreviousButton.SetActive(false);
		jetPrice.gameObject.SetActive (false);
		play.SetActive(false);
		JetName.transform.parent.gameObject.SetActive (false);
		dollartext.transform.parent.gameObject.SetActive (false);
		
		buy.SetActive(false);
		PurchaseBundle.SetActive (true);
	}
	
	
	/// <summary>
	/// Re-enables the hidden objects, turning play on unconditionally. helicheker then sets play
	/// and buy again from the current jet's ownership flag.
	/// </summary>
	public void ClosePurchaseBundle(){
		NextButton.SetActive(true);
		PreviousButton.SetActive(true);
		jetPrice.gameObject.SetActive (true);
		play.SetActive(true);
		JetName.transform.parent.gameObject.SetActive (true);
		dollartext.transform.parent.gameObject.SetActive (true);
		
		helicheker();
		PurchaseBundle.SetActive (false);
	}

	/// <summary>
	/// Plays the click sound, then loads the scene named by nam.
	/// </summary>
	public void Play(string nam){
		
		
		AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		Application.LoadLevel (nam);
	}
}
