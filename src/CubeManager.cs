using UnityEngine;

/// <summary>
/// Runs the ad cube: holds its current mode, starts it, and shows the cube's faces (children named
/// Front, Back, Left, Right, Top and Bottom), which stay hidden until an ad or the demo cube loads.
/// </summary>
public class CubeManager : MonoBehaviour {

	public ICubeMode cubeMode;
	/// <summary>
	/// The side button shown next to the playing video.
	/// </summary>
	public GameObject rightPanel;
	public Animator myAnimator;

	static readonly string[] faceNames = { "Front", "Back", "Left", "Right", "Top", "Bottom" };

	bool isVisible = false;

	/// <summary>
	/// AdManager may already have shown the cube from its own Awake, so the faces are only hidden
	/// if nothing has shown them yet.
	/// </summary>
	void Awake() {
		if (myAnimator == null) {
			myAnimator = GetComponent<Animator>();
		}
		if (!isVisible) {
			SetFacesEnabled(false);
		}
	}

	public void setCubeMode(ICubeMode mode) {
		cubeMode = mode;
	}

	public void StartCubeMode() {
		cubeMode.Enter();
	}

	/// <summary>
	/// Shows the demo cube with the textures it already has.
	/// </summary>
	public void LoadDefaultCube() {
		SetCubeVisible();
	}

	public void SetCubeVisible() {
		isVisible = true;
		SetFacesEnabled(true);
	}

	/// <summary>
	/// front goes on Front and Back, side on Left and Right, top on Top and Bottom. A missing
	/// texture leaves those faces as they were.
	/// </summary>
	public void ChangeAllTextures(Texture2D front, Texture2D side, Texture2D top) {
		SetFaceTexture("Front", front);
		SetFaceTexture("Back", front);
		SetFaceTexture("Left", side);
		SetFaceTexture("Right", side);
		SetFaceTexture("Top", top);
		SetFaceTexture("Bottom", top);
	}

	void SetFaceTexture(string face, Texture2D texture) {
		Transform child = transform.Find(face);
		if (child == null || texture == null) {
			return;
		}
		Renderer faceRenderer = child.GetComponent<Renderer>();
		if (faceRenderer != null) {
			faceRenderer.material.mainTexture = texture;
		}
	}

	void SetFacesEnabled(bool show) {
		foreach (string face in faceNames) {
			Transform child = transform.Find(face);
			if (child == null) {
				continue;
			}
			Renderer faceRenderer = child.GetComponent<Renderer>();
			if (faceRenderer != null) {
				faceRenderer.enabled = show;
			}
		}
	}
}
