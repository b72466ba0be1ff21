/*
 * Turns a GUI texture into a link button: a touch or left click that starts on it opens a fixed
 * web address in the browser.
 */
using UnityEngine;

[System.Serializable]
public class AppLiftAdvertiseButton : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// On iPhone and Android only touches are read; every other platform, the editor included,
		// uses the left mouse button.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				// Checking for the Began phase means a held finger opens the link once, not every
				// frame.
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					Application.OpenURL ("http://hitfox.go2cloud.org/aff_c?offer_id=YOUR_OFFER_ID&aff_id=YOUR_AFFILIATE_ID");
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					Application.OpenURL ("http://hitfox.go2cloud.org/aff_c?offer_id=YOUR_OFFER_ID&aff_id=YOUR_AFFILIATE_ID");
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
