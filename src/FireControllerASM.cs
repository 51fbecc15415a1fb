/*
 * Fires a missile launcher from an on-screen rectangle near the right edge or from the M key.
 * Start registers five callbacks on the shared TouchHandler, and OnDestroy removes the same five,
 * so the handler keeps no callback into a destroyed object.
 */
using UnityEngine;

public class FireControllerASM : MonoBehaviour {
	#region Variables
	public WeaponLauncher mesileLauncher;
	private Rect RectFireM;
	public Texture Fire;
	public Transform Rightlauncher;
	public Transform Leftlauncher;
	public Transform launcher;
	#endregion
	int chk;

	#region Unity Specific
	
	void OnDestroy() {
		// A new delegate for the same method and target compares equal, so -= removes the one
		// Start added.
		TouchHandler.SharedHandler().onTouchesBegin -= new TouchHandler.TTouches (Begin);
		TouchHandler.SharedHandler().onTouchesEnded -= new TouchHandler.TTouches (Ended);
		TouchHandler.SharedHandler().onTouchesCancelled -= new TouchHandler.TTouches (Cancelled);
		TouchHandler.SharedHandler().onTouchesMoved -= new TouchHandler.TTouches (Moved);
		TouchHandler.SharedHandler().onTouchesStationary-= new TouchHandler.TTouches (Stationary);
	}
	
	void Start () {
		launcher = Leftlauncher;
		// A square with sides of 0.225 screen heights, starting at 82.5% of the width and half the
		// height. On a 1920x1080 screen it spans x 1584..1827 and y 540..783 in the coordinates
		// TouchHandler reports.
		RectFireM = new Rect(Screen.width*0.825f,Screen.height*0.5f,Screen.height * 0.225f,Screen.height * 0.225f);
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin += new TouchHandler.TTouches (Begin);
		TouchHandler.SharedHandler().onTouchesEnded += new TouchHandler.TTouches (Ended);
		TouchHandler.SharedHandler().onTouchesCancelled += new TouchHandler.TTouches (Cancelled);
		TouchHandler.SharedHandler().onTouchesMoved += new TouchHandler.TTouches (Moved);
		TouchHandler.SharedHandler().onTouchesStationary += new TouchHandler.TTouches (Stationary);
	}
	
	/// <summary>
	/// A touch in the rectangle calls Shoot when it begins, on every stationary frame and on every
	/// move, so holding a finger there calls Shoot repeatedly.
	/// </summary>
	void Begin(int fid, Vector2 pos) {
		if(RectFireM.Contains (pos)) {
			mesileLauncher.Shoot ();
		}
	}
	
	
	void Stationary(int fid, Vector2 pos) {
		if(RectFireM.Contains (pos)) {
			mesileLauncher.Shoot ();
		}
	} 
	void Ended(int fid, Vector2 pos) {
		
	}
	void Cancelled(int fid, Vector2 pos) {
		
	}
	
	void Moved(int fid, Vector2 pos) {
		if(RectFireM.Contains (pos)) {
			mesileLauncher.Shoot ();
		}
	}
	void Update()
	{
		if(Input.GetKey(KeyCode.M))
		{
			mesileLauncher.Shoot();
		}
	}
	
	void OnGUI () {
	} 
	
	#endregion
}
