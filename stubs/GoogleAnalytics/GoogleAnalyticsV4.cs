// Stand-in for the Google Analytics Unity plugin's GoogleAnalyticsV4 component (the type of
// CubeSettings.googleAnalytics): LogEvent sends nothing and keeps each hit in `hits`.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public List<EventHitBuilder> hits = new List<EventHitBuilder>();

    public void LogEvent(EventHitBuilder builder) { hits.Add(builder); }
}
