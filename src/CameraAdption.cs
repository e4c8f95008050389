using UnityEngine;

public class CameraAdption : MonoBehaviour
{
    /// <summary>
    /// These are the reference width and height units of a 16:9 aspect.
    /// </summary>
    const float m_fWidth = 16;
    const float m_fHeight = 9;
    float m_fCutScreenOffset = 0;
    float m_fCutScreen = 1;

    void Awake()
    {
        float screenAspect = (float)Screen.width / Screen.height;
        float targetAspect = m_fWidth / m_fHeight;
        if (screenAspect > targetAspect)
        {
            // Wider than 16:9: the visible width is cut and centred (pillarbox).
            m_fCutScreen = targetAspect / screenAspect;
            m_fCutScreenOffset = (1 - m_fCutScreen) / 2;
            GetComponent<Camera>().rect = new Rect(m_fCutScreenOffset, 0, m_fCutScreen, 1);
        }
        else
        {
            // 16:9 or taller: the visible height is cut and centred (letterbox); at 16:9 it is whole.
            m_fCutScreen = screenAspect / targetAspect;
            m_fCutScreenOffset = (1 - m_fCutScreen) / 2;
            GetComponent<Camera>().rect = new Rect(0, m_fCutScreenOffset, 1, m_fCutScreen);
        }
    }
}
