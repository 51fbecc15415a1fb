using UnityEngine;

/// <summary>
/// Fires the weapon while a touch lies in the fire rect, or while N is held on the keyboard.
/// </summary>
public class FireControllerBullet : MonoBehaviour {
	// Use this for initialization

	public Texture Fire;
	Rect RectFire;
	public WeaponLauncher AAR;
	void Start () {
		// The rect sits in the top-right corner and is square, both sides taken from screen
		// height, so it keeps its shape on any aspect ratio.
		RectFire=new Rect(Screen.width*0.837f,Screen.height*0.80f,Screen.height*0.2f,Screen.height*0.2f);
		TouchHandler.stimulateMouseTouches=true;
		// Begin, Moved and Stationary all shoot, so a held touch calls Shoot every frame; any
		// fire-rate limit must come from the launcher.
		TouchHandler.SharedHandler().onTouchesBegin+=Begin1;
		TouchHandler.SharedHandler().onTouchesEnded+=Ended1;
		TouchHandler.SharedHandler().onTouchesCancelled+=Cancelled1;
		TouchHandler.SharedHandler().onTouchesMoved+=Moved1;
		TouchHandler.SharedHandler().onTouchesStationary+=Stationary1;
	}
	void Begin1(int fid,Vector2 pos){
		if(RectFire.Contains(pos)){
			AAR.Shoot();
		}
	}
	
	void Ended1(int fid,Vector2 pos){
	}
	
	void Cancelled1(int fid,Vector2 pos){
	}
	
	void Moved1(int fid,Vector2 pos){
		if(RectFire.Contains(pos)){
			AAR.Shoot();
		}
	}
	
	void Stationary1(int fid,Vector2 pos){
		if(RectFire.Contains(pos)){
			AAR.Shoot();
		}
	}
	void OnDestroy(){
		// Handlers must be removed here, or the shared handler would keep calling into this
		// destroyed component.
		TouchHandler.SharedHandler().onTouchesBegin-=Begin1;
		TouchHandler.SharedHandler().onTouchesEnded-=Ended1;
		TouchHandler.SharedHandler().onTouchesCancelled-=Cancelled1;
		TouchHandler.SharedHandler().onTouchesMoved-=Moved1;
		TouchHandler.SharedHandler().onTouchesStationary-=Stationary1;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.N)){
			AAR.Shoot();
		}
	}
	void OnGUI(){
	}
}
