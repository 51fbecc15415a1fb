// Stand-in for Google VR's IGvrGazeResponder: what a gazed-at object answers (GazeButton and
// AdViewDetection implement it). The host's gaze calls these methods directly.
public interface IGvrGazeResponder
{
    void OnGazeEnter();
    void OnGazeExit();
    void OnGazeTrigger();
}
