using UnityEngine;

/// <summary>
/// Watches TouchHandler events while Fire1 is held and logs "right" or "left" for horizontal
/// swipes.
/// </summary>
public class MultiRole : MonoBehaviour
{
	    Vector4 Previous;
	    Vector4 Current;
	    Vector4 Mag;
	    // Use this for initialization
	    void Start()
	    {
	        TouchHandler.stimulateMouseTouches = true;
	        // Registering Event Handlers
	        TouchHandler.SharedHandler().onTouchesBegin += Begin4;
	        TouchHandler.SharedHandler().onTouchesEnded += Ended4;
	        TouchHandler.SharedHandler().onTouchesCancelled += Cancelled4;
	        TouchHandler.SharedHandler().onTouchesMoved += Moved4;
	        TouchHandler.SharedHandler().onTouchesStationary += Stationary4;
	    }
	 
	    // Update is called once per frame
	    void Update()
	    {
	 
	    }
	 
	    /// <summary>
	    /// Begin, end, cancel and stationary events all reset Mag, the net movement of the current
	    /// drag.
	    /// </summary>
	    void Begin4(int fid, Vector2 pos)
	    {
	        Mag = Vector2.zero;
	        Previous = pos;
	    }
	 
	    void Ended4(int fid, Vector2 pos)
	    {
	        Mag = Vector2.zero;
	    }
	 
	    void Cancelled4(int fid, Vector2 pos)
	    {
	        Mag = Vector2.zero;
	    }
	 
	    void Moved4(int fid, Vector2 pos)
	    {
		if(Input.GetButton ("Fire1"))
		{
 
	        Current = pos;
	 
	        // A swipe registers only once Mag exceeds 30. With moves of 20 then 15 to the right,
	        // Mag.x becomes 35, and the next rightward move prints "right".
	        if (Current.x > Previous.x && Mag.x > 30)
	            {
	            print("right");
	            }
	        if (Current.x < Previous.x && Mag.x < -30)
	            {
	            print("left");
	            }
	        if (Current.y > Previous.y)
	            {
	            }
	        if (Current.y < Previous.y)
	            {
	            }
	 
	        Mag = Mag + (Current - Previous);
	        // Begin sets Previous to the touch point, so the first delta of a drag is measured from
	        // where it started.
	        Previous = Current;
	        }
	    }
	 
	    void Stationary4(int fid, Vector2 pos)
	    {
	        Mag = Vector2.zero;
	    }
	 
	    void OnDestroy()
	    {
	        // Event Handlers should be unregistered at OnDestroy
	        TouchHandler.SharedHandler().onTouchesBegin -= Begin4;
	        TouchHandler.SharedHandler().onTouchesEnded -= Ended4;
	        TouchHandler.SharedHandler().onTouchesCancelled -= Cancelled4;
	        TouchHandler.SharedHandler().onTouchesMoved -= Moved4;
	        TouchHandler.SharedHandler().onTouchesStationary -= Stationary4;
	    }


}
