using UnityEngine;
using UnityEngine.UI;

public class UIAdaption : MonoBehaviour
{
	private float mDeviceWidth;
	private float mDeviceHeight;
	private float mAdjustor;

	private float mStandardWidth = 1080;
	private float mSstandardHeight = 1920;

	private void Awake()
	{
		mDeviceWidth = Screen.width;
		mDeviceHeight = Screen.height;
		float standardRadio = mStandardWidth / mSstandardHeight;
		float deviceRadio = mDeviceWidth / mDeviceHeight;
		// Only screens narrower than 1080:1920 set mAdjustor. For example, 720x1600 gives 0.45 <
		// 0.5625.
		if (deviceRadio < standardRadio)
		{
			mAdjustor = standardRadio / deviceRadio;
		}
		var can = transform.GetComponent<CanvasScaler>();
		// Narrower screens match width, and all others match height.
		if (mAdjustor == 0)
		{
			can.matchWidthOrHeight = 1;
		}
		else
		{
			can.matchWidthOrHeight = 0;
		}
	}
}
