/*
 * Keeps the latest 2D, 360 and overlay ad managers handed to it, shows the menu object when any of
 * them reports destruction, unsubscribes from each on disable, and quits on Escape.
 */
using UnityEngine;
using AirpushSDK;

public class MenuManager : MonoBehaviour {

private Vast2DManager m_vast2d;
private Vast3DManager m_vast3d;
private OverlayAdManager m_Overlay;

public GameObject menu;

public void Set_Vast2D(Vast2DManager ivalue)
{
	m_vast2d=ivalue;
	m_vast2d.OnVast2DDestoryed+=ShowMainmenu;
}
public void Set_Vast3D(Vast3DManager ivalue)
{
	m_vast3d=ivalue;
	m_vast3d.OnVast3DDestoryed+=ShowMainmenu;
}
public void Set_Overlay(OverlayAdManager ivalue)
{
	m_Overlay=ivalue;
	m_Overlay.OnOverlayDestroyed+=ShowMainmenu;
}
void OnDisable()
{
	// Each manager is set only if its Set_ method ran, so the checks skip types never shown.
	if(m_vast2d!=null)
	m_vast2d.OnVast2DDestoryed-=ShowMainmenu;
	if(m_vast3d!=null)
	m_vast3d.OnVast3DDestoryed-=ShowMainmenu;
	if(m_Overlay!=null)
	m_Overlay.OnOverlayDestroyed-=ShowMainmenu;
}

void ShowMainmenu()
{
	menu.SetActive(true);
}

void Update()
{

	if(Input.GetKeyDown(KeyCode.Escape))

	{

		Application.Quit();

	}

}

}
