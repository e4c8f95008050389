using UnityEngine;

public class CameraAdption : MonoBehaviour
{
    /// <summary>
    /// These are the reference width and height units of a 16:9 aspect.
    /// </summary>
    const float m_fWidth = 16;
    const float m_fHight = 9;
    float m_fCutScreenOffest = 0;
    float m_fCutScreen = 1;

    void Awake()
    {
    }
}
