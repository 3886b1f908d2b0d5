/*
 * Each frame sets the attached camera's aspect from the screen size, never below 1.5.
 */
using UnityEngine;


public class CameraController : MonoBehaviour
{
    [SerializeField]
    private float m_CameraAspect = 1.5f;
    
    void Update()
    {
        if ((null != this.camera))
        {
            // A 1024x768 screen gives 1.33, so 1.5 is used.
            this.m_CameraAspect = Mathf.Max(1.5f, (float)Screen.width / (float)Screen.height);
            this.camera.aspect = this.m_CameraAspect;
        }

    }
}
