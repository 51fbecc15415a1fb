using UnityEngine;

/// <summary>
/// Static so the values survive scene loads.
/// </summary>
public static class InterstitialAdData {
	// These static members save scene name and variable across scenes since a
	// normal class wont be populated before scene load.
	private static string returnScene;
	private static bool inInterstitial = false;
	public static string ReturnScene {
		get {return returnScene;}
		set {returnScene = value;}
	}
	public static bool InInterstitial {
		get {return inInterstitial;}
		set {inInterstitial = value;}	
	}
}
