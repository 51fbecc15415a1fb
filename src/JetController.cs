/*
 * Flies the player aircraft. Each frame, Update turns tilt, axis and on-screen joystick input into
 * the rotation rot, the speed sp and the control-surface angles it writes to transforms. Touch
 * drags and the g key drive roll animations on F16. LateUpdate scales the engine particles from
 * the throttle and shows or hides the gear, boost and fire controls. Landed switches Update
 * between flight and ground handling. LandingMechanism, StartBrake and StopBrake change the state
 * Update reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class JetController : MonoBehaviour {
	public Vector3 rot;
	Vector3 srot,input;
	public Texture roll;
	public float UpperY;
	public float speedmax;
	public Transform stablizers,stablizers1;
	public Animator F16;
	public Transform LeftAlliron,RightAlliron;
	Vector3 LArot,RArot;
	public Transform Radr,Radr2;
	Vector3 RadrRot,RadrRot2;
	public Transform joystick;
	public float sp;
	public Slider Throttle;
	/// <summary>
	/// Static, so every instance and any other class share one ground/air state.
	/// </summary>
	public static bool Landed;
	bool Brake;
	public GameObject Brks;
	public ParticleSystem EngineThrust,EngineThrust2;
	public GameObject Ftire,Rtire,Ltire;
	public GameObject LandGear,LandGearButton;
	public Image LGtext;
	public AudioSource LandingGearSound;
	public bool AirStart;
	public Slider Throtle;
	private Vector2 Mag;    // Overall Magnitude for this Drag
	private Vector2 Previous;  // Previous Position in the Drag
	private Vector2 Current;   // Current Position
	public GameObject FireButton;
	public GameObject Boost;
	bool LandngGearup;
	// Use this for initialization
	void Start () {
		if(AirStart){
			Landed=false;
		}else{
			Landed=true;
		}
		// Calibration is delayed one second after Start.
		Invoke("calliberate",1);
		// Update writes rot back to the transform every frame, so it must start from the current
		// orientation.
		rot=transform.localEulerAngles;
		srot=stablizers.localEulerAngles;
		LArot=LeftAlliron.localEulerAngles;
		RArot=RightAlliron.localEulerAngles;
		RadrRot=Radr.localEulerAngles;
		if(Radr2){
			RadrRot2=Radr2.localEulerAngles;
		}
		TouchHandler.stimulateMouseTouches=true;
		TouchHandler.SharedHandler().onTouchesBegin+=Begin2;
		TouchHandler.SharedHandler().onTouchesEnded+=Ended2;
		TouchHandler.SharedHandler().onTouchesCancelled+=Cancelled2;
		TouchHandler.SharedHandler().onTouchesMoved+=Moved2;
		TouchHandler.SharedHandler().onTouchesStationary+=Stationary2;

		if(LandGear.activeInHierarchy){
			LandngGearup=false;
		}else{
			LandngGearup=true;
		}
	}
	/// <summary>
	/// Each new touch starts a fresh drag total.
	/// </summary>
	void Begin2(int fid,Vector2 pos){
		Mag=Vector2.zero;
		Previous=pos;
	}
	
	void Ended2(int fid,Vector2 pos){
		Invoke("ResetAnimator",1.5f);
		Mag=Vector2.zero;
	}
	
	void Cancelled2(int fid,Vector2 pos){
		Invoke("ResetAnimator",1.5f);
		Mag=Vector2.zero;
	}
	
	void Moved2(int fid,Vector2 pos){
		// Drag rolls work only while Fire1 is held and above 40 units. The threshold test uses Mag
		// before this move is added. For example, with rightward moves of 50 pixels each, the
		// totals are 50 and then 100, so the roll fires on the third move.
		if(Input.GetButton("Fire1")){
		if(transform.position.y>40){
				Current=pos;
				
				if(Current.x>Previous.x&&Mag.x>90 ){
				print("right");
					F16.SetBool("MultirolingN",false);
					F16.SetBool("Multiroling",true);
				}
				
				if(Current.x<Previous.x&&Mag.x<-90){
					print("left");
				F16.SetBool("Multiroling",false);
				F16.SetBool("MultirolingN",true);
				}
				Mag += (Current-Previous);
				
				Previous = Current;
				}
			}
	}
	
	void Stationary2(int fid,Vector2 pos){
		Invoke("ResetAnimator",1.5f);
		Mag=Vector2.zero;
	}
	void ResetAnimator(){
		F16.SetBool("Multiroling",false);
		F16.SetBool("MultirolingN",false);
	}
	void OnDestroy(){
		TouchHandler.SharedHandler().onTouchesBegin-=Begin2;
		TouchHandler.SharedHandler().onTouchesEnded-=Ended2;
		TouchHandler.SharedHandler().onTouchesCancelled-=Cancelled2;
		TouchHandler.SharedHandler().onTouchesMoved-=Moved2;
		TouchHandler.SharedHandler().onTouchesStationary-=Stationary2;
	}
	void LateUpdate(){
		// fire states
		EngineThrust.startSize=Throtle.normalizedValue*6+8;
		// The array is sized to the live particle count, so every current particle gets its
		// velocity overwritten.
		ParticleSystem.Particle[] p=new ParticleSystem.Particle[EngineThrust.particleCount];
		int p1=EngineThrust.GetParticles(p);
		for(int i=0;i<p1;i++){
			float a=Throtle.normalizedValue*100*0.12f*-1;
			p[i].velocity =new Vector3(0,0,a);
		}
		EngineThrust.SetParticles(p,p1);
		if(EngineThrust2!=null){
			EngineThrust2.startSize=Throtle.normalizedValue*6+8;
			ParticleSystem.Particle[] p2=new ParticleSystem.Particle[EngineThrust2.particleCount];
			int p21=EngineThrust2.GetParticles(p2);
			for(int i=0;i<p21;i++){
				float a=Throtle.normalizedValue*100*0.12f*-1;
				p2[i].velocity =new Vector3(0,0,a);
			}
			EngineThrust2.SetParticles(p2,p21);
		}
		// Gear down hides Boost and moves the gear label to y -60. Gear up moves it to y 20 and
		// shows Boost.
		if(!LandngGearup){
			if(Boost){
			Boost.SetActive(false);
			}
			if(LGtext!=null){
			LGtext.rectTransform.localPosition  =new Vector3(LGtext.rectTransform.localPosition.x,-60,LGtext.rectTransform.localPosition.z);
			}
		}else{
			if(LGtext!=null){
			LGtext.rectTransform.localPosition  =new Vector3(LGtext.rectTransform.localPosition.x,20,LGtext.rectTransform.localPosition.z);
			}
			if(Boost){
				Boost.SetActive(true);
			}
		}
		// When airborne below 60, the button shows unless the gear is out below 10. Above 60, it
		// shows only while the gear is out. Otherwise, including exactly 60 and while landed, it
		// is hidden.
		if(transform.position.y<60 && !Landed){
			if(transform.position.y<10&&LandGear.activeInHierarchy){
					LandGearButton.SetActive(false);
			}else{
				LandGearButton.SetActive(true);
			}
		}else if(transform.position.y >60 && LandGear.activeInHierarchy){
			LandGearButton.SetActive(true);
		}else{
				LandGearButton.SetActive(false);
		}

	}
	void Update () {
		// A hard ceiling: the craft is pushed back just under UpperY.
		if(transform.position.y>=UpperY){
			transform.position=new Vector3(transform.position.x,UpperY-0.1f,transform.position.z);
		}
		// Android uses calibrated tilt scaled by 1.3; other platforms use the Horizontal and
		// Vertical axes. Stick input is added to either.
		input=Application.platform==RuntimePlatform.Android?(AccelerometerCalibrator.CalliberatedInput*1.3f):new Vector3(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"),0);
		if(joystick!=null){
			input=input + new Vector3(joystick.gameObject.GetComponent<Joystick>().position.x,joystick.gameObject.GetComponent<Joystick>().position.y,0);
		}
		if(Application.platform==RuntimePlatform.Android){
		    // Nose-down tilt is amplified 1.6 times above 25 units.
		    if(input.y<0){
				if(transform.position.y>25){
					input.y=input.y*1.6f;
				}
			}
		}
		// Clamping after summing keeps the combined sources within -1..1.
		input.x=Mathf.Clamp(input.x,-1,1);
		input.y=Mathf.Clamp(input.y,-1,1);
		if(!Landed){
			// Pitch target is input.y times 25 below speed 600 and times 50 at or above it. Roll
			// targets -45 times input.x.
			if(sp<600){
				rot.x=Mathf.LerpAngle(rot.x,input.y*25,Time.deltaTime*0.7f);
			}else{
				rot.x=Mathf.LerpAngle(rot.x,input.y*50,Time.deltaTime*0.7f);
			}
			rot.z=Mathf.LerpAngle(rot.z,input.x*-45,Time.deltaTime*0.75f);
		}
		if(input.x!=0){
			if(!Landed){
				// The target is always ahead of the current angle, so heading keeps turning while
				// input is held. With deltaTime 0.02 and full input, the turn is 0.04 × 40 = 1.6
				// degrees per frame in the air.
				rot.y=Mathf.LerpAngle(rot.y,input.x*40+rot.y,Time.deltaTime*2);
			}else{
				rot.y=Mathf.LerpAngle(rot.y,input.x*30+rot.y,Time.deltaTime*0.5f);
				}
		}
		if(!Landed){
				// Above 40% throttle, speed eases toward speedmax times throttle and drag toward
				// 50. Below that, the speed target gains Lerp(200,0,dt*7), about 172 at dt 0.02,
				// and drag eases toward 2.
				if(Throtle.normalizedValue>0.4f){
					sp=Mathf.Lerp(sp,speedmax*Throtle.normalizedValue,Time.deltaTime*0.05f);
					GetComponent<Rigidbody>().drag=Mathf.Lerp(GetComponent<Rigidbody>().drag,50,Time.deltaTime*1);
				}else{
					sp=Mathf.Lerp(sp,speedmax*Throtle.normalizedValue+Mathf.Lerp(200,0,Time.deltaTime*7),Time.deltaTime*0.05f);
					GetComponent<Rigidbody>().drag=Mathf.Lerp(GetComponent<Rigidbody>().drag,2,Time.deltaTime*1);
				}
				FireButton.SetActive(true);
		}else{
			// On the ground, the craft levels out and always decays slowly. Braking decays faster.
			// Without the brake, passing speed 400 under throttle clears Landed and hides the
			// brake control.
			rot.x=Mathf.LerpAngle(rot.x,0,Time.deltaTime);
			rot.z=Mathf.LerpAngle(rot.z,0,Time.deltaTime);
			Brks.SetActive(true);
			sp=Mathf.Lerp(sp,0,Time.deltaTime*0.0005f);
			if(Brake){
				sp=Mathf.Lerp(sp,0,Time.deltaTime*0.4f);
	}else{
		if(Throtle.normalizedValue>0.05f){
				sp=Mathf.Lerp(sp,speedmax*Throtle.normalizedValue,Time.deltaTime*0.05f);

					if(sp>400){
						Landed=false;
						Brks.SetActive(false);
					}
				}
			}
			FireButton.SetActive(false);
		}
		// Uses the raw slider value, not the normalized one.
		GetComponent<AudioSource>().pitch=Throtle.value+0.3f;
		// The craft moves 0.2 × sp units per second; sp 500 gives 100.
		transform.Translate(Vector3.forward*Time.deltaTime*0.2f*sp);
		transform.localEulerAngles=rot;
		// Stabilizers pitch opposite the stick, up to 40 degrees.
		srot.x=Mathf.LerpAngle(srot.x,-input.y*40,Time.deltaTime*1.5f);
		stablizers.localEulerAngles=srot;
		if(stablizers1!=null){
			stablizers1.localEulerAngles=srot;
		}
		// Ailerons deflect oppositely by up to 45 degrees and rudders by up to 40 degrees against
		// input.x. All return to 0 with no input.
		if(input.x>0){
			LArot.x=Mathf.LerpAngle(LArot.x,input.x*45,Time.deltaTime*1.5f);
			RArot.x=Mathf.LerpAngle(RArot.x,-input.x*45,Time.deltaTime*1.5f);
			RadrRot.y=Mathf.LerpAngle(RadrRot.y,-input.x*40,Time.deltaTime*1.5f);
			RadrRot2.y=Mathf.LerpAngle(RadrRot2.y,-input.x*40,Time.deltaTime*1.5f);
		}else if(input.x<0){
			LArot.x=Mathf.LerpAngle(LArot.x,input.x*45,Time.deltaTime*1.5f);
			RArot.x=Mathf.LerpAngle(RArot.x,-input.x*45,Time.deltaTime*1.5f);
			RadrRot.y=Mathf.LerpAngle(RadrRot.y,-input.x*40,Time.deltaTime*1.5f);
			RadrRot2.y=Mathf.LerpAngle(RadrRot2.y,-input.x*40,Time.deltaTime*1.5f);
		}else{
			LArot.x=Mathf.LerpAngle(LArot.x,0,Time.deltaTime*1.5f);
			RArot.x=Mathf.LerpAngle(RArot.x,0,Time.deltaTime*1.5f);
			RadrRot.y=Mathf.LerpAngle(RadrRot.y,0,Time.deltaTime*1.5f);
			RadrRot2.y=Mathf.LerpAngle(RadrRot2.y,0,Time.deltaTime*1.5f);
		}
		LeftAlliron.localEulerAngles=LArot;
		RightAlliron.localEulerAngles=RArot;
		Radr.localEulerAngles=RadrRot;
		if(Radr2){
			Radr2.localEulerAngles=RadrRot2;
		}

		// Holding g plays the roll matching the sign of input.x, with zero counting as right.
		// Releasing g clears both bools.
		if(Input.GetKey("g")){
			if(input.x>=0){
				F16.SetBool("MultirolingN",false);
				F16.SetBool("Multiroling",true);
			}else if(input.x<0){
				F16.SetBool("Multiroling",false);
				F16.SetBool("MultirolingN",true);
			}
		}else if(Input.GetKeyUp("g")){
			F16.SetBool("Multiroling",false);
			F16.SetBool("MultirolingN",false);
			
		}
	}
	void OnCollisionEnter(Collision col){
		
	}
	void OnCollisionExit(){
		
	}
	public void StartBrake(){
		Brake=true;
	}
	public void StopBrake(){
		Brake=false;
	}
	void calliberate(){
		AccelerometerCalibrator.Calliberate();
	}
	/// <summary>
	/// Toggles the gear. If hidden, the gear is shown and the wheel clips play backwards from their
	/// end. If shown and airborne, the clips play forward and the gear hides after one second.
	/// While landed with the gear out, nothing happens.
	/// </summary>
	public void LandingMechanism(){
		if(!LandGear.activeInHierarchy){
			LandingGearSound.Play();
			LandGear.SetActive(true);
			Ftire.SetActive(true);
			Rtire.SetActive(true);
			Ltire.SetActive(true);
			Rtire.GetComponent<Animation>()["Rightwheel"].normalizedTime=1;
			Rtire.GetComponent<Animation>()["Rightwheel"].speed=-1;
			Rtire.GetComponent<Animation>().Play("Rightwheel");
			
			Ftire.GetComponent<Animation>()["FrontWheel"].normalizedTime=1;
			Ftire.GetComponent<Animation>()["FrontWheel"].speed=-1;
			Ftire.GetComponent<Animation>().Play("FrontWheel");
			
			Ltire.GetComponent<Animation>()["LeftWheel"].normalizedTime=1;
			Ltire.GetComponent<Animation>()["LeftWheel"].speed=-1;
			Ltire.GetComponent<Animation>().Play("LeftWheel");
			LandngGearup=false;
		}else if(LandGear.activeInHierarchy && !Landed){
			LandingGearSound.Play();
			Invoke("disableTyres",1f);
			Rtire.GetComponent<Animation>()["Rightwheel"].speed=1;
			Rtire.GetComponent<Animation>().Play();

			Ftire.GetComponent<Animation>()["FrontWheel"].speed=1;
			Ftire.GetComponent<Animation>().Play();
			
			Ltire.GetComponent<Animation>()["LeftWheel"].speed=1;
			Ltire.GetComponent<Animation>().Play();
			LandngGearup=true;
		}
	}
	void disableTyres(){
		LandGear.SetActive(false);
		Ftire.SetActive(false);
		Rtire.SetActive(false);
		Ltire.SetActive(false);
	}
	void OnGUI(){
	}
}
