/*
 * Shows an error text on this object for four seconds, then hides the object again; it starts
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ErrorMessageHandler : MonoBehaviour {

	public Text m_ErrorText;

	// Use this for initialization
	void Start () {

		gameObject.SetActive(false);
	
	}

	public void SetErrorMessage(string ierrorMsg)
	{
		m_ErrorText.text=ierrorMsg;
		// Activation must come before StartCoroutine, which cannot start on an inactive object.
		gameObject.SetActive(true);
		StartCoroutine(ShowErrorMessage());
	}

	IEnumerator ShowErrorMessage()
	{
		yield return new WaitForSeconds(4);
		gameObject.SetActive(false);
	}
	
}
