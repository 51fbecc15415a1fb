/*
 * Shows the first connected joystick's name in Axisnmae2 and, in Axisnmae, the first nonzero axis
 * or newly pressed button it finds each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePadTest : MonoBehaviour {

	// Use this for initialization
	public Text Axisnmae;
	public Text Axisnmae2;
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// An empty array means no device is connected, and Axisnmae2 keeps its previous text.
		string[] joystickNames=Input.GetJoystickNames();
		if(joystickNames.Length>0){
			Axisnmae2.text=joystickNames[0];
		}
		// Only the first true branch writes text, so a held Horizontal or Vertical stick hides
		// every button and higher-axis input. The label also persists after release until other
		// input overwrites it. Each string is looked up as a virtual axis or button in Unity's
		// Input Manager, so those entries must be defined there.
		if(Input.GetAxis("Horizontal")!=0){
			// No separator is added: a value of 0.5 shows as "horizontal0.5".
			Axisnmae.text="horizontal"+Input.GetAxis("Horizontal");
		}else if(Input.GetAxis("Vertical")!=0){
			Axisnmae.text="vertical"+Input.GetAxis("Vertical");
		}else if(Input.GetButtonDown("joystick button 0")){
			Axisnmae.text="joystick button 0";
		}else if(Input.GetButtonDown("joystick button 1")){
			Axisnmae.text="joystick button 1";
		}else if(Input.GetButtonDown("joystick button 2")){
			Axisnmae.text="joystick button 2";
		}else if(Input.GetButtonDown("joystick button 3")){
			Axisnmae.text="joystick button 3";
		}else if(Input.GetButtonDown("joystick button 4")){
			Axisnmae.text="joystick button 4";
		}else if(Input.GetButtonDown("joystick button 5")){
			Axisnmae.text="joystick button 5";
		}else if(Input.GetButtonDown("joystick button 6")){
			Axisnmae.text="joystick button 6";
		}else if(Input.GetButtonDown("joystick button 7")){
			Axisnmae.text="joystick button 7";
		}else if(Input.GetButtonDown("joystick button 8")){
			Axisnmae.text="joystick button 8";
		}else if(Input.GetButtonDown("joystick button 9")){
			Axisnmae.text="joystick button 9";
		}else if(Input.GetButtonDown("joystick button 10")){
			Axisnmae.text="joystick button 10";
		}else if(Input.GetButtonDown("joystick button 11")){
			Axisnmae.text="joystick button 11";
		}else if(Input.GetButtonDown("joystick button 12")){
			Axisnmae.text="joystick button 12";
		}else if(Input.GetButtonDown("joystick button 13")){
			Axisnmae.text="joystick button 13";
		}else if(Input.GetButtonDown("joystick button 14")){
			Axisnmae.text="joystick button 14";
		}else if(Input.GetButtonDown("joystick button 15")){
			Axisnmae.text="joystick button 15";
		}else if(Input.GetButtonDown("joystick button 16")){
			Axisnmae.text="joystick button 16";
		}else if(Input.GetButtonDown("joystick button 17")){
			Axisnmae.text="joystick button 17";
		}else if(Input.GetButtonDown("joystick button 18")){
			Axisnmae.text="joystick button 18";
		}else if(Input.GetButtonDown("joystick button 19")){
			Axisnmae.text="joystick button 19";
		}else if(Input.GetAxis("3rd axis")!=0){
			Axisnmae.text="3rd axis"+Input.GetAxis("3rd axis");
		}else if(Input.GetAxis("4th axis")!=0){
			Axisnmae.text="4th axis"+Input.GetAxis("4th axis");
		}else if(Input.GetAxis("5th axis")!=0){
			Axisnmae.text="5th axis"+Input.GetAxis("5th axis");
		}else if(Input.GetAxis("6th axis")!=0){
			Axisnmae.text="6th axis"+Input.GetAxis("6th axis");
		}else if(Input.GetAxis("7th axis")!=0){
			Axisnmae.text="7th axis"+Input.GetAxis("7th axis");
		}else if(Input.GetAxis("8th axis")!=0){
			Axisnmae.text="8th axis"+Input.GetAxis("8th axis");
		}else if(Input.GetAxis("9th axis")!=0){
			Axisnmae.text="9th axis"+Input.GetAxis("9th axis");
		}else if(Input.GetAxis("10th axis")!=0){
			Axisnmae.text="10th axis"+Input.GetAxis("10th axis");
		}
	}
}
