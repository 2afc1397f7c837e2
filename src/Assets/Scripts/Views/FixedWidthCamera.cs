/*
 * Scales an orthographic camera's size by the ratio of the 0.5625 target aspect to the actual
 * aspect, so the visible width stays the same on any screen.
 */
using UnityEngine;

public class FixedWidthCamera : MonoBehaviour
{
    private const float c_DesiredAspectRatio = 0.5625f;

    private Camera m_Camera;

    public float m_CameraHeight = 5.33f;

	private void Awake()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (m_Camera == null) { m_Camera = GetComponent<Camera>(); }

        float aspectRatio = m_Camera.aspect;

        // For example, a 0.5 aspect gives a scale of 1.125, so a height of 5.33 becomes about 6.0.
        float scale = c_DesiredAspectRatio / aspectRatio;

        m_Camera.orthographicSize = m_CameraHeight * scale;
    }
}
