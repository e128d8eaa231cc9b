using UnityEngine;

/// <summary>
/// Scales sizes authored for a 1280x800 screen to the current one.
/// </summary>
public class ScaleController
{
	static float pageWidth = 1280, pageHeight = 800;

	public static Rect scaledRect (float x, float y, float width, float height) {
		float sx = Screen.width / pageWidth, sy = Screen.height / pageHeight;
		return new Rect(x * sx, y * sy, width * sx, height * sy);
	}

	// OnGUI rects authored for 1280x800 land scaled.
	public static void setGUIScale () {
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / pageWidth, Screen.height / pageHeight, 1));
	}

	// Widens or narrows the object by the screen's shape against 1280x800.
	public static void setGameObjectScale (Transform target) {
		Vector3 scale = target.localScale;
		target.localScale = new Vector3(scale.x * Screen.width / Screen.height * pageHeight / pageWidth, scale.y, scale.z);
	}
}
