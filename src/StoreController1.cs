/*
 * Runs a jet-selection store that shows one model from helis at a time, labels it with a name and
 * price, and lets the player fly it or spend the "cash" PlayerPrefs balance to unlock it. The
 * shown index is restored from "helinum" in Start and saved on every swap. A swap is a timed
 * Invoke sequence: a press sets boost, the swap runs 1.7 seconds later and sets boostin for one
 * second, and the labels refresh at 2.25 seconds. When a purchase can't be afforded, a
 * purchase-bundle panel replaces the store controls until it is closed.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreController1 : MonoBehaviour {
	public GameObject[] helis;
	/// <summary>
	/// Index into helis used unchecked everywhere. Labels and purchases exist only for values 0 to
	/// 10.
	/// </summary>
	int i;
	/// <summary>
	/// Blocks further next and previous presses from the press until the delayed swap method clears
	/// it.
	/// </summary>
	bool chk;
	public Text dollartext;
	public GameObject play;
	public GameObject buy;
	public GameObject price;
	/// <summary>
	/// Drives the forward fly-off in Update until the swap.
	/// </summary>
	bool boost;
	/// <summary>
	/// Drives the ease-in of the new jet in Update for one second after the swap.
	/// </summary>
	bool boostin;
	int speed;
	public AudioClip ButtonClick;
	public Text JetName;
	public Text jetPrice;
	public GameObject PurchaseBundle;
	public GameObject NextButton;
	public GameObject PreviousButton;
	
	
	void Awake(){
		if (PlayerPrefs.GetInt ("remove_ads") == 0) {
		}
	}
	void Start () {
		
		if (PlayerPrefs.GetInt ("remove_ads") == 0) {
		}
		
		// SleepTimeout.NeverSleep (-1) keeps the display from dimming.
		Screen.sleepTimeout = -1;
		// The saved index must fit helis, or the next line throws.
		i =PlayerPrefs.GetInt("helinum",0);
		helis[i].SetActive (true);
		helicheker ();
	}
	
	
	void Update () {
		
		// Escape closes an open purchase panel before it would leave for menu2.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (PurchaseBundle.activeInHierarchy) {
				ClosePurchaseBundle();
			} else {
				
				Application.LoadLevel ("menu2");
			}
		}
		
		if (boost) {
			// The Lerp factor t = 220 is clamped to 1, giving a constant 75 units per second
			// regardless of speed.
			helis[i].transform.Translate(Vector3.forward*Time.deltaTime*Mathf.Lerp(speed,75,220));
			
		}
		
		if (boostin) {
			// Exponential ease: each frame removes 4 × deltaTime of the gap to 0. About 20 units
			// come off the first frame at 60 fps.
			helis[i].transform.localPosition=new Vector3(0,0,Mathf.Lerp(helis[i].transform.localPosition.z,0,Time.deltaTime*4));
			
		}
	}
	
	public void next(){
		// Ignores the press while a swap is already pending.
		if (!chk) {
			AudioSource.PlayClipAtPoint(ButtonClick,Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			
			boost=true;
			// Wraps to index 0 from the last entry through next3.
			if(i<helis.Length-1)
				Invoke ("next2", 1.7f);
			else
				Invoke ("next3", 1.7f);
			// Scheduled later than the 1.7-second swap, so it reads the updated i.
			Invoke ("helicheker", 2.25f);
			
			chk=true;
		}
	}
	
	
	/// <summary>
	/// Deactivates the old jet, increments i, saves it, and places the new jet at z = -300 for the
	/// ease-in.
	/// </summary>
	void next2(){
		boost=false;
		helis [i].SetActive (false);
		i = i + 1;
		
		PlayerPrefs.SetInt("helinum",i);
		helis [i].SetActive (true);
		helis [i].transform.localPosition = new Vector3 (0, 0, -300);
		boostin = true;
		Invoke ("disboolin", 1);
		// Re-opens the navigation gate at the moment of the swap.
		chk = false;
		
	}
	
	
	/// <summary>
	/// From the last jet, wraps the selection back to index 0.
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
	/// Backward counterpart of next. It wraps to the last index through previous3 when i is 0.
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
	/// Decrements i, saves it, and starts the ease-in.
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
	/// From index 0, jumps to the last jet and saves that index.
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
	/// Shows the cash balance with "$", the name and price for index i, and either play (owned flag
	/// equals 1, or index 0) or buy.
	/// </summary>
	void helicheker(){
		
		dollartext.text="$"+PlayerPrefs.GetInt("cash",0).ToString();
		
		// The first jet needs no purchase, so its price text is empty.
		if (i == 0) {
			jetPrice.text = string.Empty;
			play.SetActive(true);
			buy.SetActive(false);
			JetName.text = "\tTYPHOON";
		} else if (i == 1) {
			JetName.text="F16";
			jetPrice.text = "PRICE : $5500";
			// An unset flag reads as 0, which means locked.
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
	/// On the current index, either unlocks the jet when cash covers its price (also adding 4 to
	/// "boosts") or opens the purchase bundle. Index 0 falls through every branch and does nothing.
	/// </summary>
	public void Buy(){
		if(i==1)
		{
			if(PlayerPrefs.GetInt("cash",0)>=5500)
			{
				PlayerPrefs.SetInt("f16",1);
				// Deducts first, then lets helicheker redraw the cash with "$" and swap buy for
				// play.
				transaction(5500);
				helicheker();
				PlayerPrefs.SetInt("boosts",PlayerPrefs.GetInt("boosts")+4);
				
			}
			else
			{
				// For example, 3000 cash against the 5500 price opens the bundle without changing
				// the balance.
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
	/// Lowers "cash" by amount without checking for a negative result, so callers test the balance
	/// first. For example, 20000 − 16000 leaves 4000.
	/// </summary>
	void transaction(int amount){
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash",0)-amount);
		dollartext.text=PlayerPrefs.GetInt("cash",0).ToString();
	}
	
	/// <summary>
	/// Ends the one-second ease-in started by a swap.
	/// </summary>
	void disboolin(){
		boostin=false;
	}
	
	/// <summary>
	/// Swaps the store controls and the label panels for the purchase-bundle panel.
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
	/// Restores the store controls, then lets helicheker choose play or buy for the current jet
	/// before hiding the bundle.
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
	/// Plays the click, then loads the scene whose name is passed in nam.
	/// </summary>
	public void Play(string nam){
		
		
		AudioSource.PlayClipAtPoint (ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		Application.LoadLevel (nam);
	}
}
