/*
 * Receives ad callbacks that carry the ad type as a string, spawns the matching prefab at a
 * reference transform, and republishes the outcome through three events. onAdReceived parses the
 * type into the shared AdsManagerUtil.CurrentAdType, instantiates the 2D video, 360 video or
 * overlay prefab, keeps that copy's manager and subscribes HandleAdDestroy to its destroy event,
 * then raises OnAdStarted. Later callbacks (onAdLoaded, onEndcardLoaded) use the manager kept by
 * that earlier call to enable clicks. onError shows the message, hides the loader and raises
 * OnErrorOccurred.
 */
using UnityEngine;
using System;

namespace AirpushSDK
{
				public class AdListenerManager : MonoBehaviour
				{
								public Transform m_Vast2DRef, m_Vast3DRef;
								public GameObject m_VideoPlayer2D, m_VideoPlayer360, m_OverlayRef, m_Overlay;
								public ErrorMessageHandler m_MessageHandler;
								public GameObject m_Loader;
				
								private Vast2DManager m_Vast2DManager;
								private Vast3DManager m_Vast3DManager;
								private OverlayAdManager m_OverlayManager;
								private VideoPlaybackBehaviour videoPlayer;

								public event System.Action OnAdDestroyed,OnErrorOccurred,OnAdStarted;

								void OnEnable()
								{
												// The overlay template is hidden on enable;
												// onAdReceived clones it, and the clone starts
												// inactive too, which is why that branch calls
												// SetActive(true) on the copy.
												m_Overlay.SetActive(false);
								}

								private  void onError (string iMessage)
								{
												Debug.Log ("ON_ERROR:" + iMessage);
												m_MessageHandler.SetErrorMessage("ON_ERROR:" + iMessage);
												if(m_Loader!=null)
													m_Loader.SetActive(false);
												if(OnErrorOccurred!=null)
													OnErrorOccurred.Invoke();
								}
				
								private  void onAdLoading (string adtype)
								{

								}
								
								private  void onAdReceived (string adtype)
								{
									if(m_Loader!=null)
										 m_Loader.SetActive(false);
										// Enum.Parse is case-sensitive here and throws
										// ArgumentException for a name that is not an AdType
										// member, so "vast2d" parses but "VAST2D" throws before
										// any prefab is created.
										AdsManagerUtil.CurrentAdType = (AdsManagerUtil.AdType)Enum.Parse (typeof(AdsManagerUtil.AdType), adtype);
										switch (AdsManagerUtil.CurrentAdType) {
										case AdsManagerUtil.AdType.vast2d:
										GameObject localObject2d = (GameObject)Instantiate (m_VideoPlayer2D, m_Vast2DRef.transform.position, m_Vast2DRef.transform.rotation);
										videoPlayer = localObject2d.GetComponentInChildren<VideoPlaybackBehaviour> ();
										m_Vast2DManager = localObject2d.GetComponent<Vast2DManager> ();
										localObject2d.SetActive (true);
										videoPlayer.SetVideoURLState (true);
										// Each received ad subscribes its own new manager, so
										// destroying that copy raises OnAdDestroyed through
										// HandleAdDestroy.
										m_Vast2DManager.OnVast2DDestoryed += HandleAdDestroy;
										break;
										case AdsManagerUtil.AdType.vast3d:
										GameObject localObject3d = (GameObject)Instantiate (m_VideoPlayer360, m_Vast3DRef.transform.position, m_Vast3DRef.transform.rotation);
										videoPlayer = localObject3d.GetComponentInChildren<VideoPlaybackBehaviour> ();
										m_Vast3DManager = localObject3d.GetComponent<Vast3DManager> ();
										localObject3d.SetActive (true);
										videoPlayer.SetVideoURLState (true);
										m_Vast3DManager.OnVast3DDestoryed += HandleAdDestroy;
										break;
										case AdsManagerUtil.AdType.overlay:
										GameObject localObjectOverlay = (GameObject)Instantiate (m_Overlay, m_OverlayRef.transform.position, m_OverlayRef.transform.rotation);
										localObjectOverlay.SetActive (true);
										m_OverlayManager = localObjectOverlay.GetComponent<OverlayAdManager> ();
										m_OverlayManager.ShowOverlayAd ();
										m_OverlayManager.OnOverlayDestroyed+=HandleAdDestroy;
										break;
										}
								// Raised after the switch whichever branch ran, including when the
								// parsed type matches none of the three cases.
								if(OnAdStarted!=null)
													OnAdStarted.Invoke();
								}

								private  void onAdClicked (string adtype)
								{
								}
				
								private  void onAdClosed (string adtype)
								{
								}
				
								private  void onAdCached (string adtype)
								{
								}
								
								private void onAdLoaded(string adtype){
					
					
					// Ignores its argument and uses the type stored by the last onAdReceived; only
					// the overlay case acts, and it relies on m_OverlayManager from that earlier
					// call.
					switch(AdsManagerUtil.CurrentAdType)
					{
						case AdsManagerUtil.AdType.vast2d:
						break;
						case AdsManagerUtil.AdType.vast3d:
						break;
						case AdsManagerUtil.AdType.overlay:
						m_OverlayManager.EnableOverlayAdClick(true);
						break;
					}
				}

				private void onEndcardLoaded(string adtype){
						Debug.Log ("Endcardloaded");
							// Unlike onAdLoaded, this re-parses the argument and overwrites the
							// shared type; the vast cases need the manager kept by onAdReceived
							// for the same type.
							AdsManagerUtil.CurrentAdType = (AdsManagerUtil.AdType)Enum.Parse (typeof(AdsManagerUtil.AdType), adtype);
							switch (AdsManagerUtil.CurrentAdType) {
							case AdsManagerUtil.AdType.vast2d:
									m_Vast2DManager.EnableEndcardClick(true);
									break;
							case AdsManagerUtil.AdType.vast3d:
									m_Vast3DManager.EnableEndcardClick(true);
									break;
							case AdsManagerUtil.AdType.overlay:
									break;
							}
			}

				private void HandleAdDestroy()
				{
					if(OnAdDestroyed!=null)
							OnAdDestroyed.Invoke();
				}
		}
}
