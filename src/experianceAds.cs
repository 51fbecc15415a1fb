/*
 * Waits 2 seconds after Start, then calls call_Vast3D on the assigned CallAdManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class experianceAds : MonoBehaviour
{
    public CallAdManager myObj;
    void Start()
    {
        // Started by name, so it can be stopped by that same name.
        StartCoroutine("waitTime");
    }
    IEnumerator waitTime()
    {
        yield return new WaitForSeconds(2);
        myObj.call_Vast3D();
    }
}
