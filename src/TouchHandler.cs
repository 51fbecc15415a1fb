using UnityEngine;

/// <summary>
/// Shared touch dispatcher, made on first use and kept across scene loads. Each frame it raises one
/// event per touch by phase, and, while stimulateMouseTouches is set, treats the left mouse button
/// as finger 0.
/// </summary>
public class TouchHandler : MonoBehaviour {

	public delegate void TTouches (int fingerId, Vector2 position);

	public event TTouches onTouchesBegin;
	public event TTouches onTouchesMoved;
	public event TTouches onTouchesStationary;
	public event TTouches onTouchesEnded;
	public event TTouches onTouchesCancelled;

	/// <summary>
	/// Lets the mouse act as a touch, so touch controls work in the editor.
	/// </summary>
	public static bool stimulateMouseTouches;

	static TouchHandler handler;
	Vector2 lastMousePosition;

	public static TouchHandler SharedHandler () {
		if (!handler) {
			GameObject go = new GameObject("TouchHandler");
			handler = go.AddComponent<TouchHandler>();
			DontDestroyOnLoad(go);
		}
		return handler;
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			switch (touch.phase) {
				case TouchPhase.Began: Raise(onTouchesBegin, touch.fingerId, touch.position); break;
				case TouchPhase.Moved: Raise(onTouchesMoved, touch.fingerId, touch.position); break;
				case TouchPhase.Stationary: Raise(onTouchesStationary, touch.fingerId, touch.position); break;
				case TouchPhase.Ended: Raise(onTouchesEnded, touch.fingerId, touch.position); break;
				case TouchPhase.Canceled: Raise(onTouchesCancelled, touch.fingerId, touch.position); break;
			}
		}

		if (stimulateMouseTouches) {
			Vector2 position = Input.mousePosition;
			if (Input.GetMouseButtonDown(0)) {
				Raise(onTouchesBegin, 0, position);
			} else if (Input.GetMouseButton(0)) {
				// Held: moved if the pointer changed since last frame, otherwise stationary.
				if (position != lastMousePosition) {
					Raise(onTouchesMoved, 0, position);
				} else {
					Raise(onTouchesStationary, 0, position);
				}
			} else if (Input.GetMouseButtonUp(0)) {
				Raise(onTouchesEnded, 0, position);
			}
			lastMousePosition = position;
		}
	}

	void Raise (TTouches handlers, int fingerId, Vector2 position) {
		if (handlers != null) {
			handlers(fingerId, position);
		}
	}
}
