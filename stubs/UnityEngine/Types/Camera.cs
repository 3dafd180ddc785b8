// Stand-in for Unity's UnityEngine.Camera (not the engine): an orthographic UI camera that maps world and screen points.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		// Half the view height in world units; 1 as on an NGUI UI camera.
		public float orthographicSize { get; set; } = 1f;

		// The first enabled camera tagged "MainCamera", else null.
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
				{
					if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		float PixelWidth { get { return rect.width * Screen.width; } }
		float PixelHeight { get { return rect.height * Screen.height; } }
		float HalfWidth { get { return PixelHeight > 0f ? orthographicSize * PixelWidth / PixelHeight : orthographicSize; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 local = t != null ? Quaternion.Inverse(t.rotation) * (position - t.position) : position;
			float sx = rect.x * Screen.width + (local.x / HalfWidth * 0.5f + 0.5f) * PixelWidth;
			float sy = rect.y * Screen.height + (local.y / orthographicSize * 0.5f + 0.5f) * PixelHeight;
			return new Vector3(sx, sy, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float lx = ((position.x - rect.x * Screen.width) / PixelWidth - 0.5f) * 2f * HalfWidth;
			float ly = ((position.y - rect.y * Screen.height) / PixelHeight - 0.5f) * 2f * orthographicSize;
			Vector3 local = new Vector3(lx, ly, position.z);
			Transform t = transform;
			return t != null ? t.position + t.rotation * local : local;
		}
	}
}
