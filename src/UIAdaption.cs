/*
 * On Awake, sets the CanvasScaler match mode by comparing the screen's aspect ratio with a
 * 1080×1920 portrait reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAdaption : MonoBehaviour
{
	private float mDeviceWidth;
	private float mDeviceHeight;
	private float mAdjustor;

	private float mStandardWidth = 1080;
	private float mStandardHeight = 1920;

	private void Awake()
	{
		mDeviceWidth = Screen.width;
		mDeviceHeight = Screen.height;
		float standardRatio = mStandardWidth / mStandardHeight;
		float deviceRatio = mDeviceWidth / mDeviceHeight;
		// Screens narrower than 9:16 get a nonzero adjustor and match width (0), while others
		// match height (1). Example: 720×1600 gives 0.45 < 0.5625.
		if (deviceRatio < standardRatio)
		{
			mAdjustor = standardRatio / deviceRatio;
		}
		var canvasScaler = transform.GetComponent<CanvasScaler>();
		if (mAdjustor == 0)
		{
			canvasScaler.matchWidthOrHeight = 1;
		}
		else
		{
			canvasScaler.matchWidthOrHeight = 0;
		}
	}
}
