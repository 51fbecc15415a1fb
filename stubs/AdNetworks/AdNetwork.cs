// Stand-in for the ad networks behind AdsManager (AdMob banner, interstitial, native and rewarded
// ads, Unity Ads, Heyzap, AppLovin): no network is reached. Each ad is initialised with an id,
// loads on a later frame (or fails when the host sets noFill), shows only when loaded, and hides.
// What is shown is printed and recorded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdNetworks
{
    public class AdNetwork
    {
        public static bool noFill;
        public static List<string> shown = new List<string>();

        public string name, id;
        public bool loaded, showing;

        public AdNetwork(string name) { this.name = name; }

        public void Init(string id) { this.id = id; }

        public void Load()
        {
            Host.Later(() => loaded = !noFill && !string.IsNullOrEmpty(id));
        }

        public bool Show()
        {
            if (!loaded) return false;
            showing = true;
            shown.Add(name);
            Console.WriteLine("ad shown: " + name);
            return true;
        }

        public void Hide() { showing = false; }
    }
}
