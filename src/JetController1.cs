/*
 * Drives the player jet inside a bounded box. Each frame, Update takes steering input from gamepad
 * axes, the calibrated accelerometer or keyboard axes, and adds any on-screen joystick. It clamps
 * the result to -1..1, eases the body, stabilizer, aileron and rudder angles toward targets, and
 * slides the transform within LowerX..UpperX and LowerY..UpperY. Start caches the starting local
 * angles that Update keeps rewriting and subscribes five touch callbacks, which OnDestroy removes
 * again. Those callbacks update the drag sum Mag and schedule animator resets, while two animator
 * bools for the roll animation are set by Rolling or by the gamepad third axis and cleared by
 * ResetAnimator.
 */
using UnityEngine;

public class JetController1 : MonoBehaviour
{

	/// <summary>
	/// Cached body angles: Update eases x (pitch) and z (roll) and writes the whole vector back, so
	/// y keeps its Start value.
	/// </summary>
	private Vector3 rot;
	/// <summary>
	/// Stabilizer angles shared by both stabilizer transforms; only x changes.
	/// </summary>
	private Vector3 srot;
    private Vector3 input;
	public Texture roll;

	public float UpperY;
	public float LowerY;
	public float UpperX;
	public float LowerX;
	public float speedmin;
	public float speedmax;
	
	public Transform stablizers;
	public Transform stablizers1;
	public Animator F16;
    public Transform LeftAlliron;
    public Transform RightAlliron;
    private Vector3 LArot;
    private Vector3 RArot;
    public Transform Radr;
    public Transform Radr2;
    private Vector3 RadrRot;
    private Vector3 RadrRot2;
    public Transform joystick;
    /// <summary>
    /// Running sum of drag deltas while Fire1 is held; every other touch phase resets it to zero.
    /// </summary>
    private Vector2 Mag;

    /// <summary>
    /// Kept between drags because Begin2 resets only Mag, so the first delta of a new drag is
    /// measured from where the previous drag stopped.
    /// </summary>
    Vector2 Previous;
    Vector2 Current;

	// Use this for initialization
	void Start()
	{
        // With a single rudder assigned, both rudder angle sets are written to the same object
        // each frame and the second write wins.
        if (Radr2 == null)
        {
            Radr2 = Radr;
        }
		rot = transform.localEulerAngles;
		srot = stablizers.localEulerAngles;
        LArot = LeftAlliron.localEulerAngles;
        RArot = RightAlliron.localEulerAngles;
        RadrRot = Radr.localEulerAngles;
        RadrRot2 = Radr2.localEulerAngles;

        TouchHandler.stimulateMouseTouches = true;
        TouchHandler.SharedHandler().onTouchesBegin += new TouchHandler.TTouches(Begin2);
        TouchHandler.SharedHandler().onTouchesEnded += new TouchHandler.TTouches(Ended2);
        TouchHandler.SharedHandler().onTouchesCancelled += new TouchHandler.TTouches(Cancelled2);
        TouchHandler.SharedHandler().onTouchesMoved += new TouchHandler.TTouches(Moved2);
        TouchHandler.SharedHandler().onTouchesStationary += new TouchHandler.TTouches(Stationary2);

        // Calibrates once now and again half a second later through callib.
        Invoke("callib", 0.5f);
        AccelerometerCalibrator.Calliberate();
	}

	
    void Rolling()
    {
        // The integer overload excludes the upper bound, so random is 0 or 1 and exactly one of
        // the two roll bools ends up true.
        int random = Random.Range(0, 2);
        if (random == 0)
        {
            F16.SetBool("MultirolingN", false);
            F16.SetBool("Multiroling", true);
        }
        else
        {
            F16.SetBool("MultirolingN", true);
            F16.SetBool("Multiroling", false);
        }
        // Both bools are cleared after three seconds, though a reset already scheduled by a touch
        // callback can clear them sooner.
        Invoke("ResetAnimator", 3f);
    }
   
	


	///-----------------------------------------
    void Begin2(int fid, Vector2 pos)
    {
        Mag = Vector2.zero;
    }
    void Ended2(int fid, Vector2 pos)
    {
        Invoke("ResetAnimator", 1.5f);
        Mag = Vector2.zero;
    }
    void Cancelled2(int fid, Vector2 pos)
    {
        Invoke("ResetAnimator",1.5f);
        Mag = Vector2.zero;
    }
    void Moved2(int fid, Vector2 pos)
    {
        // Drag deltas count only while Fire1 is held; otherwise the move is ignored and Previous
        // is not updated.
        if (Input.GetButton("Fire1"))
        {

             Current = pos ;

           Mag = Mag + (Current - Previous);
           
           Previous = Current;
           
             
        }
    }
    void Stationary2(int fid, Vector2 pos)
    {
        Invoke("ResetAnimator", 1.5f);
        Mag = Vector2.zero;
    }

    void OnDestroy()
    {
        // Removal works with new delegate objects because delegates built from the same method and
        // target compare equal.
        TouchHandler.SharedHandler().onTouchesBegin -= new TouchHandler.TTouches(Begin2);
        TouchHandler.SharedHandler().onTouchesEnded -= new TouchHandler.TTouches(Ended2);
        TouchHandler.SharedHandler().onTouchesCancelled -= new TouchHandler.TTouches(Cancelled2);
        TouchHandler.SharedHandler().onTouchesMoved -= new TouchHandler.TTouches(Moved2);
        TouchHandler.SharedHandler().onTouchesStationary -= new TouchHandler.TTouches(Stationary2);

    }

    void ResetAnimator()
    {

        F16.SetBool("Multiroling", false);
        F16.SetBool("MultirolingN", false);
    }

	// Update is called once per frame
	void Update()
	{

        if (PlayerControlsSwitch.isGamePadStatus)
        {
            // Gamepad axes are boosted by 1.2 on Android, and the clamp below caps them at 1, so
            // full effect is reached at about 0.83 stick deflection.
            input = Application.platform == RuntimePlatform.Android ? new Vector3(Input.GetAxis("Horizontal") * 1.2f, Input.GetAxis("Vertical") * 1.2f, 0) : new Vector3 (Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);
        }
        else
        {
            // Accelerometer input is scaled by 4, so a calibrated tilt of 0.25 already gives full
            // deflection after the clamp.
            input = Application.platform == RuntimePlatform.Android ? AccelerometerCalibrator.CalliberatedInput * 4f : new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);
        }

        if (joystick)
        {
            // The joystick is added rather than swapped in, so both sources can push together
            // before the clamp.
            input = input + new Vector3(joystick.gameObject.GetComponent<Joystick>().position.x, joystick.gameObject.GetComponent<Joystick>().position.y,0);
        }

		input.x = Mathf.Clamp(input.x, -1, 1);
		input.y = Mathf.Clamp(input.y, -1, 1);

		// Each frame LerpAngle covers a deltaTime-scaled fraction of the remaining angle. At 60
		// fps, pitch closes about 1.7% of the gap toward 50 × input.y, and roll about 3.3% toward
		// -45 × input.x.
		rot.x = Mathf.LerpAngle(rot.x, input.y * 50.0f, Time.deltaTime * 1f);
		rot.z = Mathf.LerpAngle(rot.z, input.x * -45.0f, Time.deltaTime * 2f);
		transform.localEulerAngles = rot;

        
		// Stabilizers pitch opposite to the body, by up to 40 degrees.
		srot.x = Mathf.LerpAngle(srot.x, -input.y * 40.0f, Time.deltaTime * 1.5f);
		stablizers.localEulerAngles = srot;
		if (stablizers1 != null)
		{
			stablizers1.localEulerAngles = srot;
		}
        // Ailerons deflect in opposite directions by up to 45 degrees, and both rudders yaw up to
        // 40 degrees against input.x; at input.x = 0 all four ease back to 0. Example: input.x =
        // 0.5 gives targets 22.5, -22.5, -20 and -20.
        if (input.x > 0)
        {
            LArot.x = Mathf.LerpAngle(LArot.x, input.x * 45.0f, Time.deltaTime * 1.5f);
            RArot.x = Mathf.LerpAngle(RArot.x, -input.x * 45.0f, Time.deltaTime * 1.5f);
            RadrRot.y = Mathf.LerpAngle(RadrRot.y, -input.x * 40.0f, Time.deltaTime * 1.5f);
            RadrRot2.y = Mathf.LerpAngle(RadrRot2.y, -input.x * 40.0f, Time.deltaTime * 1.5f);
        }
        else if (input.x < 0)
        {
            LArot.x = Mathf.LerpAngle(LArot.x, input.x * 45.0f, Time.deltaTime * 1.5f);
            RArot.x = Mathf.LerpAngle(RArot.x, -input.x * 45.0f, Time.deltaTime * 1.5f);
            RadrRot.y = Mathf.LerpAngle(RadrRot.y, -input.x * 40.0f, Time.deltaTime * 1.5f);
            RadrRot2.y = Mathf.LerpAngle(RadrRot2.y, - input.x * 40.0f, Time.deltaTime * 1.5f);
        }
        else
        {
            LArot.x = Mathf.LerpAngle(LArot.x, 0.0f, Time.deltaTime * 1.5f);
            RArot.x = Mathf.LerpAngle(RArot.x, 0.0f, Time.deltaTime * 1.5f);
            RadrRot.y = Mathf.LerpAngle(RadrRot.y, 0.0f, Time.deltaTime * 1.5f);
            RadrRot2.y = Mathf.LerpAngle(RadrRot2.y, 0.0f, Time.deltaTime * 1.5f);
        }
       
        LeftAlliron.localEulerAngles = LArot;
        RightAlliron.localEulerAngles = RArot;
        Radr.localEulerAngles = RadrRot;
        Radr2.localEulerAngles = RadrRot2;



		// Movement happens only inside the bounds; the guards use >= and <=, so a position snapped
		// exactly onto an X bound can still move.
		if (input.x != 0.0)
		{
            if (transform.localPosition.x >= LowerX)
            {
                if (transform.localPosition.x <= UpperX)
                {
                    float temp = transform.localPosition.y;
                    // Translate follows the jet's own rotated axes, so a sideways step picks up
                    // vertical drift from roll, and restoring y removes it. Full input moves 75
                    // units per second.
                    transform.Translate(Vector3.right * input.x * Time.deltaTime * 75f);
                    transform.localPosition = new Vector3(transform.localPosition.x, temp, transform.localPosition.z);
                }
            }
		}
		if (input.y !=0.0)
		{
             if( transform.localPosition.y >= LowerY)
             {
                 if (transform.localPosition.y <= UpperY)
                 {
                     float temp = transform.localPosition.x;
                     // Positive input.y moves the jet down at 25 units per second; x is restored
                     // for the same reason as above.
                     transform.Translate(Vector3.down * input.y * Time.deltaTime * 25f);

                     transform.localPosition = new Vector3(temp, transform.localPosition.y, transform.localPosition.z);
                 }
             }
		}
		if( transform.localPosition.x <= LowerX)
		{
			transform.localPosition = new Vector3(LowerX, transform.localPosition.y, transform.localPosition.z);
		}
		if( transform.localPosition.x >= UpperX)
		{
			transform.localPosition = new Vector3(UpperX, transform.localPosition.y, transform.localPosition.z);
		}
        // Y is placed 0.1 inside the limit rather than onto it, so the next frame's vertical guard
        // still passes.
        if (transform.localPosition.y <= LowerY)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, LowerY + 0.1f, transform.localPosition.z);
        }
        else if (transform.localPosition.y >= UpperY)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, UpperY - 0.1f, transform.localPosition.z);
        }

	}


   void LateUpdate()
	{
        if (PlayerControlsSwitch.isGamePadStatus)
        {
            // Values within ±0.2 are a dead zone, and inside it the roll bools are cleared every
            // frame.
            if (Input.GetAxis("3rd axis") > 0.2f)
            {

                F16.SetBool("MultirolingN", false);
                F16.SetBool("Multiroling", true);
            }
            else if (Input.GetAxis("3rd axis") < -0.2f)
            {
                F16.SetBool("MultirolingN", true);
                F16.SetBool("Multiroling", false);
            }
            else
            {
                ResetAnimator();
            }
        }
	}

	void OnCollisionEnter(Collision col)
	{
	}
    void  OnCollisionExit()
	{
	}
    
	void OnGUI()
	{

	}

    void callib()
	{
        AccelerometerCalibrator.Calliberate();
	}
}
