/*
 * Rescales this object at Start, for the chosen scene type, by the ratio of the device aspect to
 * the 1280x720 design aspect. GameLaunch leaves the object untouched.
 */
using UnityEngine;

/// <summary>
/// 全屏显示脚本
/// </summary>
public class ScreenAdaptation : MonoBehaviour
{
    /// <summary>
    /// 游戏场景的类型
    /// </summary>
    public enum GameScene
    {
        GameLaunch = 0,
        LoginScene = 1,
        MenuScene = 2,
        MainScene = 3,
        Shop = 4,
    }

    public GameScene gameScene;

    private void Start()
    {
        //获取设备的分辨率比
        float deviceAspect = (float)Screen.width / Screen.height;

        //获取手机游戏机的分辨率比
        float designAspect = 1280f / 720f;

        //宽度调整系数，把游戏中所有需要调整的物体除以此系数，即可在不同分辨率下保证物体填满屏幕
        float scale = deviceAspect / designAspect;
        // Example: a 2340x1080 screen gives 2.1667 / 1.7778 = 1.21875. MainScene gets an x scale
        // of 1.21875; Shop gets x 0.814 and y 0.668.
        switch (gameScene)
        {
            case GameScene.GameLaunch:
                {
                    break;
                }
            case GameScene.LoginScene:
                {
                    transform.localScale = new Vector3(scale + .15f, scale + .15f, 1);
                    break;
                }
            case GameScene.MenuScene:
                {
                    transform.localScale = new Vector3(scale + .1f, 1.1f, 1);
                    // With scale 1.21875, x = 1560 / -2 - 20 = -800. The y position uses the 1.1 y
                    // scale just set, giving 720 * 1.1 / -2 = -396.
                    transform.localPosition = new Vector3(1280f * scale / -2f - 20f, 720f * transform.localScale.y / -2f, 120f);
                    break;
                }
            case GameScene.MainScene:
                {
                    //按手机屏比，重新设置比例
                    transform.localScale = new Vector3(scale, 1, 1);
                    break;
                }
            case GameScene.Shop:
                {
                    transform.localScale = new Vector3(scale * 0.668f, 0.668f, 1f);
                    break;
                }
        }
    }
}
