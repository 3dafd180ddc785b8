/*
 * Each frame, fits this camera's viewport to the screen-space box between two transforms as seen
 * by a source camera, scaling its orthographic size by the box's height fraction, and disables the
 * camera while topLeft is inactive.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		// Falls back to the main camera when none is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				// Calculate the two corners of the object in screen space
				Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so the bottom-right corner gives the rect's y. For
				// example, on 1000x800 with a=(100,600) and b=(500,200), the rect is (0.1, 0.25,
				// 0.4, 0.5) and the size is fullSize*0.5.
				Rect rect = new Rect((a.x / Screen.width), (b.y / Screen.height), (b.x - a.x) / Screen.width, (a.y - b.y) / Screen.height);
				float size = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
