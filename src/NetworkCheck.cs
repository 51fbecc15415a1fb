/*
 * Enables or disables connectivity-dependent objects based on a web fetch. OnEnable requests a
 * page synchronously and switches gvrArr and the three loader objects on or off according to what
 * comes back.
 */
using UnityEngine;
using System;
using System.Net;
using UnityEngine.UI;
using System.IO;
using System.Net.Cache;


public class NetworkCheck : MonoBehaviour {
	
	public GameObject [] gvrArr;

	public GameObject prelaoder;
	public GameObject helper;
	public GameObject loader;

	
	
	
	
	public string GetHtmlFromUri(string resource)
	
	{
		
		string html = string.Empty;
		
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		
		try
		{
			
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
				
			{
				
				// Only 2xx status codes count; any other status returns an empty string.
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				
				if (isSuccess)
					
				{
					
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
						
					{
						
						// Only the first 80 characters are read; slots the reader did not fill
						// stay '\0' but are still appended, so a successful read always yields 80
						// characters.
						char[] cs = new char[80];
						reader.ReadBlock(cs, 0, cs.Length);
						
						foreach(char c in cs){

							html += c;

						}
						
						
					}
					
				}
				
			}
			
		}
		
		catch
		{
			// Any failure becomes an empty string, which OnEnable treats as no connection.
			return string.Empty;
			
		}
		
		return html;
		
	}
	
	void OnEnable (){
		
		string sYahoo = GetHtmlFromUri("http://google.com");
		
		if(sYahoo == string.Empty)
			
		{
			
			Debug.Log("Connection Not Found");

			for(int i=0;i<gvrArr.Length;i++)
			{
				gvrArr[i].SetActive(false);
			}

			prelaoder.SetActive(false);
			helper.SetActive(false);
			loader.SetActive(false);
			
		}
		
		else
			
		{
			
			// Non-empty text without this marker changes nothing, leaving the objects as they
			// were.
			if(sYahoo.Contains ("schema.org/WebPage"))
				
			{
				
				Debug.Log ("Connection Found");
				
				for(int i=0;i<gvrArr.Length;i++)
				{
					gvrArr[i].SetActive(true);
				}

				prelaoder.SetActive(true);
				helper.SetActive(true);
				loader.SetActive(true);
				
			}
			
		}
		
	}
	
	
}
