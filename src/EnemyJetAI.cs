/*
 * Flies an enemy jet inside a box by choosing one of eight flight directions at random intervals
 * and steering toward it every frame. Start repeats delay every FixedTime seconds; delay queues
 * Decision after a random wait; and Decision sets exactly one of the eight direction flags and may
 * start a roll animation on the Animator. Update reads the flags and eases the Erot angles toward
 * a bank, yaw and pitch for that direction. It then translates the jet horizontally at 50 or
 * vertically at 25 units per second, and clamps the local position to the LowerX..UpperX,
 * LowerY..UpperY box with z held at 0.
 */
using UnityEngine;

public class EnemyJetAI : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// Euler angles kept apart from the transform so each LerpAngle step builds on the previous
	/// value; Update writes them to localEulerAngles at the end of every frame.
	/// </summary>
	private Vector3 Erot;
	private bool R;
	private bool L;
	private bool U;
	private bool D;
	private bool RD;
	private bool RU;
	private bool LD;
	private bool LU;
	public float UpperY;
	public float LowerY;
	public float UpperX;
	public float LowerX;
	public Animator jet;
	public float FixedTime;
	public float RandomTime;
	/// <summary>
	/// Direction chosen by the previous Decision, in the same 0..7 coding as rnd, used to detect a
	/// reversal between left-going and right-going choices.
	/// </summary>
	private int p;
	#endregion
	#region Unity Specific
	void Start ()
	{
		Erot = transform.localEulerAngles;
		// Each repeat queues one Decision after a random 0..RandomTime seconds, so direction
		// changes come about once per FixedTime with jittered timing.
		InvokeRepeating("delay",0,FixedTime);
	}
	
	void Update ()
	{
		// Only the first true flag acts, and Decision clears all eight before setting one, so no
		// second flag is ever hidden. LerpAngle with t = Time.deltaTime moves a fraction of the
		// remaining gap each frame; at 60 fps that is about 1/60 of the way to 60 degrees of bank.
		if (L == true) 
		{
			Erot.z = Mathf.LerpAngle (Erot.z, 60.0f, Time.deltaTime);
			Erot.y=Mathf.LerpAngle (Erot.y, -20 , Time.deltaTime);

			// Movement runs only while x is within LowerX..UpperX. At an edge the step carries x
			// past it and the clamp at the end of Update snaps it back, so the jet stays on that
			// edge until a new direction is chosen.
			if(transform.localPosition.x>=LowerX)
			{
			if(transform.localPosition.x<=UpperX)
			{
			// Translate moves along the jet's own axes, which Erot banks and yaws, so a sideways
			// step also drifts vertically. Saving y and restoring it keeps the horizontal move
			// level.
			float y1=transform.localPosition.y;
			transform.Translate (Vector3.left * Time.deltaTime * 50);
			transform.localPosition = new Vector3(transform.localPosition.x,y1,transform.localPosition.z);
			}
			}
		} 
		else if (R == true) 
		{
			Erot.z = Mathf.LerpAngle (Erot.z, -60.0f, Time.deltaTime);
			Erot.y=Mathf.LerpAngle (Erot.y, 20 , Time.deltaTime);

			if(transform.localPosition.x>=LowerX)
			{
				if(transform.localPosition.x<=UpperX)
				{
			float y1=transform.localPosition.y;
			transform.Translate (Vector3.right * Time.deltaTime * 50);
			transform.localPosition = new Vector3(transform.localPosition.x,y1,transform.localPosition.z);
				}
			}
		} 
		else if (U == true) 
		{
			// Pitch only; the vertical moves save and restore x for the same reason the horizontal
			// moves keep y.
			Erot.x = Mathf.LerpAngle (Erot.x, -20.0f, Time.deltaTime);
			if(transform.localPosition.y>=LowerY)
			{
				if(transform.localPosition.y<=UpperY)
				{
			float x1=transform.localPosition.x;
			transform.Translate (Vector3.up * Time.deltaTime * 25);
			transform.localPosition = new Vector3(x1,transform.localPosition.y,transform.localPosition.z);
				}
			}
		} 
		else if (D == true) 
		{
			Erot.x = Mathf.LerpAngle (Erot.x, 20.0f, Time.deltaTime);
			if(transform.localPosition.y>=LowerY)
			{
				if(transform.localPosition.y<=UpperY)
				{
			float x1=transform.localPosition.x;
			transform.Translate (Vector3.down * Time.deltaTime * 25);
			transform.localPosition = new Vector3(x1,transform.localPosition.y,transform.localPosition.z);
				}
			}
		} 
		else if (RU == true) 
		{
			// Diagonals combine the bank and yaw of the horizontal direction with the pitch of the
			// vertical one. They run the two steps separately, each with its own range check, so
			// one axis can stop at its edge while the other keeps moving.
			Erot.z = Mathf.LerpAngle (Erot.z, -60.0f, Time.deltaTime);
			Erot.y=Mathf.LerpAngle (Erot.y, 20 , Time.deltaTime);
			Erot.x = Mathf.LerpAngle (Erot.x, -20.0f, Time.deltaTime);

			if(transform.localPosition.x>=LowerX)
			{
				if(transform.localPosition.x<=UpperX)
				{
			float y1=transform.localPosition.y;
			transform.Translate (Vector3.right * Time.deltaTime * 50);
			transform.localPosition = new Vector3(transform.localPosition.x,y1,transform.localPosition.z);
				}
			}
			if(transform.localPosition.y>=LowerY)
			{
				if(transform.localPosition.y<=UpperY)
				{
			float x1=transform.localPosition.x;
			transform.Translate (Vector3.up * Time.deltaTime * 25);
			transform.localPosition = new Vector3(x1,transform.localPosition.y,transform.localPosition.z);
				}
			}
		} 
		else if (RD == true) 
		{
			Erot.z = Mathf.LerpAngle (Erot.z, -60.0f, Time.deltaTime);
			Erot.y=Mathf.LerpAngle (Erot.y, 20 , Time.deltaTime);
			Erot.x = Mathf.LerpAngle (Erot.x, 20.0f, Time.deltaTime);

			if(transform.localPosition.x>=LowerX)
			{
				if(transform.localPosition.x<=UpperX)
				{
			float y1=transform.localPosition.y;
			transform.Translate (Vector3.right * Time.deltaTime * 50);
			transform.localPosition = new Vector3(transform.localPosition.x,y1,transform.localPosition.z);
				}
			}
			if(transform.localPosition.y>=LowerY)
			{
				if(transform.localPosition.y<=UpperY)
				{
			float x1=transform.localPosition.x;
			transform.Translate (Vector3.down * Time.deltaTime * 25);
			transform.localPosition = new Vector3(x1,transform.localPosition.y,transform.localPosition.z);
				}
			}
		} 
		else if (LU == true) 
		{
			Erot.z = Mathf.LerpAngle (Erot.z, 60.0f, Time.deltaTime);
			Erot.y=Mathf.LerpAngle (Erot.y, -20 , Time.deltaTime);
			Erot.x = Mathf.LerpAngle (Erot.x, -20.0f, Time.deltaTime);

			if(transform.localPosition.x>=LowerX)
			{
				if(transform.localPosition.x<=UpperX)
				{
			float y1=transform.localPosition.y;
			transform.Translate (Vector3.left  * Time.deltaTime * 50);
			transform.localPosition = new Vector3(transform.localPosition.x,y1,transform.localPosition.z);
				}
			}
			
			if(transform.localPosition.y>=LowerY)
			{
				if(transform.localPosition.y<=UpperY)
				{
			float x1=transform.localPosition.x;
			transform.Translate (Vector3.up * Time.deltaTime * 25);
			transform.localPosition = new Vector3(x1,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		else if (LD == true) 
		{
			Erot.z = Mathf.LerpAngle (Erot.z, 60.0f, Time.deltaTime);
			Erot.y=Mathf.LerpAngle (Erot.y, -20 , Time.deltaTime);
			Erot.x = Mathf.LerpAngle (Erot.x, 20.0f, Time.deltaTime);
			if(transform.localPosition.x>=LowerX)
			{
				if(transform.localPosition.x<=UpperX)
				{float y1=transform.localPosition.y;
			transform.Translate (Vector3.left  * Time.deltaTime * 50);
			transform.localPosition = new Vector3(transform.localPosition.x,y1,transform.localPosition.z);
				}
			}

			if(transform.localPosition.y>=LowerY)
			{
				if(transform.localPosition.y<=UpperY)
				{
			float x1=transform.localPosition.x;
			transform.Translate (Vector3.down * Time.deltaTime * 25);
			transform.localPosition = new Vector3(x1,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		// Written after the translations, so this frame's movement used the orientation set on the
		// previous frame.
		transform.localEulerAngles = Erot;
		if (transform.localPosition.x <= LowerX) 
		{
			transform.localPosition = new Vector3(LowerX,transform.localPosition.y,transform.localPosition.z);
		}
		if (transform.localPosition.x >= UpperX) 
		{
			transform.localPosition = new Vector3(UpperX,transform.localPosition.y,transform.localPosition.z);
		}
		// Forces local z to 0, removing the depth drift that Translate along rotated axes
		// produces.
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,0);
		// Unlike x, y is reset 0.1 inside the limit. With LowerY = -10, a y of -10.3 becomes -9.9;
		// with UpperY = 10, a y of 10 becomes 9.9.
		if (transform.localPosition.y <= LowerY) 
		{
			transform.localPosition = new Vector3(transform.localPosition.x,LowerY+0.1f,transform.localPosition.z);
		} 
		else if (transform.localPosition.y >= UpperY) 
		{
			transform.localPosition = new Vector3(transform.localPosition.x,UpperY-0.1f,transform.localPosition.z);
		}
	}
	#endregion
	
	#region Custom
	
	private void Decision()
	{
		// The int overload excludes the upper bound, giving 0..7 with one value per direction: 1
		// R, 2 L, 3 U, 4 D, 5 RU, 6 RD, 7 LU, 0 LD.
		int rnd = Random.Range(0,8);
		R = L = U = D = RD = RU = LU = LD = false;
		if (rnd == 1) 
		{
			R = true;
			// A roll plays only when a right-going choice follows a left-going one (p of 2, 7 or
			// 0), with the mirror case for left-going choices. Because p starts at 0, the first
			// right-going choice also rolls. reset clears both roll parameters 0.78 seconds later.
			if(p==2||p==7||p==0)
			{jet.SetBool("Multiroling",true);
				if(jet.GetBool("Multiroling"))
				{
					Invoke("reset",0.78f);
				}
			}
			
		}
		
		else if (rnd == 2) 
		{
			L = true;
			if(p==1||p==5||p==6)
			{jet.SetBool("MultirolingN",true);
				if(jet.GetBool("MultirolingN"))
				{
					Invoke("reset",0.78f);
				}
			}
		}
		else if (rnd == 3) 
		{
			U = true;
		}
		else if (rnd ==4) 
		{
			D = true;
		}
		else if (rnd ==5) 
		{
			RU = true;
			if(p==2||p==7||p==0)
			{jet.SetBool("Multiroling",true);
				if(jet.GetBool("Multiroling"))
				{
					Invoke("reset",0.78f);
				}
			}
		}
		else if (rnd ==6) 
		{
			RD = true;
			if(p==2||p==7||p==0)
			{jet.SetBool("Multiroling",true);
				if(jet.GetBool("Multiroling"))
				{
					Invoke("reset",0.78f);
				}
			}
		}
		else if (rnd ==7) 
		{
			LU = true;
			if(p==1||p==5||p==6)
			{jet.SetBool("MultirolingN",true);
				if(jet.GetBool("MultirolingN"))
				{
					Invoke("reset",0.78f);
				}
			}
		}
		else if (rnd ==0) 
		{
			LD = true;
			if(p==1||p==5||p==6)
			{jet.SetBool("MultirolingN",true);
				if(jet.GetBool("MultirolingN"))
				{
					Invoke("reset",0.78f);
				}
			}
		}
		// Stored after the checks so that the next call compares against this choice.
		p=rnd;
	}
	void delay(){
		// The float overload includes both ends, so the wait runs from 0 to RandomTime seconds.
		Invoke("Decision",Random.Range(0,RandomTime));

	}
	void reset(){
		jet.SetBool("Multiroling",false);
		jet.SetBool("MultirolingN",false);
		Invoke("stopFlares",2.8f);


	}
	
	void stopFlares(){
	}
	
	
	#endregion
}
