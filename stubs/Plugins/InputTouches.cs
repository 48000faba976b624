// Replacement for the InputTouches plug-in: the drag event TravelsList listens to, raised from the mouse by DragDetector.
using UnityEngine;

public class DragInfo
{
	public Vector2 delta;
	public DragInfo(Vector2 delta) { this.delta = delta; }
}

public class Gesture
{
	public delegate void DraggingHandler(DragInfo dragInfo);
	public static event DraggingHandler onDraggingE;

	public static void Dragging(DragInfo dragInfo)
	{
		if (onDraggingE != null) onDraggingE(dragInfo);
	}
}

public class DragDetector : MonoBehaviour
{
	Vector3 last;

	// while the button is held, each movement of the mouse is a drag
	void Update()
	{
		Vector3 now = Input.mousePosition;
		if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && (now.x != last.x || now.y != last.y))
			Gesture.Dragging(new DragInfo(now - last));
		last = now;
	}
}
