/*
 * Requests video ads by type string and reacts to callback methods by instantiating the 2D video,
 * 360 video or overlay prefab at its reference object and handing the new manager to MenuManager,
 * which subscribes to its destroy event. The Adtype field, set by the Call_ methods, is the state
 * the callbacks share: onAdCached shows the cached ad of that type, onURLReceived picks the prefab
 * by it, and onCompletionEndcardurl picks which manager shows its end card. Callbacks report
 * success as the string "true"; any other value is only logged. Escape quits the application.
 */
using UnityEngine;
using System;
using AirpushSDK;

public class CallAirPushVideoAd : MonoBehaviour
{
		public GameObject m_GamePlayer ;
		public GameObject  m_Vast2DRef,m_VideoPlayer2D,m_Vast3DRef,m_VideoPlayer360,m_OverlayRef,m_Overlay;
		public MenuManager m_Menu;
		private Vast2DManager m_Vast2DManager;
		private Vast3DManager m_Vast3DManager;
		private OverlayAdManager m_OverlayManager;
		private VideoPlaybackBehaviour videoPlayer;
	//Variable to hold the Creative type
		string Adtype=" ";
	//Instance of class to access native android api's
		AirPushAdHelper airPushVideo = new AirPushAdHelper ();
		
	
		// Use this for initialization
		void Start ()
		{
	
		}

		void Update()
		{
               
			 if(Input.GetKeyDown(KeyCode.Escape)) 
			{
					Application.Quit();
			}
		}
		
	//Function to request video ad
		public void Call_VideoAds ()
		{
				Adtype = "vast2d";
				airPushVideo.AirSmartWallAd (Adtype);
		}
		
	//Function to request immersiveK video ad
		public void Call_immersive360VideoAds ()
		{
				GC.Collect ();			
				Adtype = "vast3d";
				airPushVideo.AirSmartWallAd (Adtype);
		}
		public void Call_VpaidAds ()
		{
				GC.Collect ();			
				Adtype = "vpaid";
		}

		/// <summary>
		/// Any Adtype other than "vast2d" or "vast3d", such as "vpaid" or the initial space,
		/// instantiates nothing.
		/// </summary>
		void ShowVideoPlayer()
		{
			if(Adtype=="vast2d")
			{
				GameObject localObject = (GameObject)Instantiate(m_VideoPlayer2D, m_Vast2DRef.transform.position, m_Vast2DRef.transform.rotation);
				videoPlayer=localObject.GetComponentInChildren<VideoPlaybackBehaviour>();
				m_Vast2DManager=localObject.GetComponent<Vast2DManager>();
				m_Menu.Set_Vast2D(m_Vast2DManager);
				localObject.SetActive(true);
				videoPlayer.SetVideoURLState(true);
			}
			else if(Adtype=="vast3d")
			{
				GameObject localObject = (GameObject)Instantiate(m_VideoPlayer360, m_Vast3DRef.transform.position, m_Vast3DRef.transform.rotation);
				videoPlayer=localObject.GetComponentInChildren<VideoPlaybackBehaviour>();
				m_Vast3DManager=localObject.GetComponent<Vast3DManager>();
				m_Menu.Set_Vast3D(m_Vast3DManager);
				localObject.SetActive(true);
				videoPlayer.SetVideoURLState(true);
			}
		}
		
	//Function to show cached video/360 video ad
		public void Call_CachedVideoAds (string adtype)
		{
				airPushVideo.AirShowCachedAd (adtype);
		}

		/// <summary>
		/// Shows the cached ad using the type of the last request, not a type reported by the
		/// callback.
		/// </summary>
		private void onAdCached ()
		{
				//show ad on success cached
				Call_CachedVideoAds (Adtype);
				
		}

		private void noCachedAdAvailable ()
		{
				DEBUG.Log ("No cached Ad available");		
		}

		private void onVideoAdCompleted (string status)
		{				
				if(Adtype=="vast3d")
				{					
				}
		}
		
		private void onWebPageLoaded (string status)
		{
				if (status == "true") {						
						// Needs m_OverlayManager set by an earlier onOverlayTagReceived call with
						// "true".
						m_OverlayManager.EnableOverlayAdClick(true);
				}
		}

		private void cachedAdException ()
		{
				DEBUG.Log ("Exception while caching");					
		}

		private void onURLReceived (string urlState)
		{
				DEBUG.Log ("Url received in unityside:" + urlState);
				if (urlState == "true") {
						DEBUG.Log ("Url received in unityside:" + urlState);
						ShowVideoPlayer();
				} else {
						DEBUG.Log ("Url received in unityside:" + urlState);
				}
		}

		private void onCompletionEndcardurl (string urlState)
		{
				DEBUG.Log ("Endcard Url received in unityside:" + urlState);
				if(Adtype=="vast2d")
				{
						if (urlState == "true") {
								DEBUG.Log ("Endcard Url received in unityside:" + urlState);
										// m_Vast2DManager is only set once ShowVideoPlayer has
										// created the 2D player, so the end card depends on
										// onURLReceived having run first.
										m_Vast2DManager.ShowEndcard();									
						} else {
								DEBUG.Log ("Endcard Url received in unityside:" + urlState);
						}
				}
				if(Adtype=="vast3d")
				{
						if (urlState == "true") {
								DEBUG.Log ("Endcard Url received in unityside:" + urlState);
										m_Vast3DManager.ShowEndcard();									
						} else {
								DEBUG.Log ("Endcard Url received in unityside:" + urlState);
						}
				}
		}

		private void onOverlayTagReceived (string urlState)
		{
				DEBUG.Log ("Overlay Url received in unityside:" + urlState);
				if (urlState == "true") {
						DEBUG.Log ("Overlay Url received in unityside:" + urlState);
						// No SetActive follows, so the copy keeps whatever active state m_Overlay
						// has.
						GameObject localObjectOverlay = (GameObject)Instantiate (m_Overlay, m_OverlayRef.transform.position, m_OverlayRef.transform.rotation);
						m_OverlayManager = localObjectOverlay.GetComponent<OverlayAdManager> ();
						m_Menu.Set_Overlay(m_OverlayManager);
						m_OverlayManager.ShowOverlayAd ();
				} else {
						DEBUG.Log ("Overlay Url received in unityside:" + urlState);
				}
		}
}
