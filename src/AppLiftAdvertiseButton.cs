using UnityEngine;

[System.Serializable]
public class AppLiftAdvertiseButton : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position))
				{
					// The ad link opens on every frame a finger is held on the button, because
					// touches are not limited to the Began phase.
					Application.OpenURL ("http://hitfox.go2cloud.org/aff_c?offer_id=YOUR_OFFER_ID&aff_id=YOUR_AFFILIATE_ID");
				}
			}
		}
		else
		{
			if (Input.GetMouseButton(0))
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					// The link opens on every frame the left button is held over the texture,
					// because GetMouseButton is used rather than GetMouseButtonDown.
					Application.OpenURL ("http://hitfox.go2cloud.org/aff_c?offer_id=YOUR_OFFER_ID&aff_id=YOUR_AFFILIATE_ID");
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
