/// <summary>
/// A mode of the ad cube (video or notification) that CubeManager starts and that reports whether it
/// is showing.
/// </summary>
public interface ICubeMode {

	void Enter();

	void Exit();

	bool IsActive();
}
