// Stand-in for Google VR's GvrVideoPlayerTexture: no video is decoded. Init with a videoURL goes
// Preparing, then Ready on the next frame (Idle with no URL). While playing and Ready, Update moves
// CurrentPosition (ms) on by Time.deltaTime; at VideoDuration (ms, set by the host; 0 = unknown)
// the player stops and reads Ended. Seeking back below the duration makes an ended video Ready.
using UnityEngine;

public class GvrVideoPlayerTexture : MonoBehaviour
{
    public enum VideoType { Dash, Other }
    public enum VideoPlayerState { Idle, Preparing, Ready, Ended }

    public string videoURL, videoContentID;
    public VideoType videoType;

    public long VideoDuration { get; set; }
    public VideoPlayerState PlayerState { get; private set; }
    public bool IsPlaying { get; private set; }

    long position;
    public long CurrentPosition
    {
        get { return position; }
        set
        {
            position = value < 0 ? 0 : value;
            if (VideoDuration > 0 && position > VideoDuration) position = VideoDuration;
            if (PlayerState == VideoPlayerState.Ended && (VideoDuration == 0 || position < VideoDuration)) PlayerState = VideoPlayerState.Ready;
        }
    }

    public void Init()
    {
        IsPlaying = false;
        position = 0;
        if (string.IsNullOrEmpty(videoURL)) { PlayerState = VideoPlayerState.Idle; return; }
        PlayerState = VideoPlayerState.Preparing;
        Host.Later(() => { if (PlayerState == VideoPlayerState.Preparing) PlayerState = VideoPlayerState.Ready; });
    }

    public void Play() { IsPlaying = true; }

    public void Pause() { IsPlaying = false; }

    void Update()
    {
        if (!IsPlaying || PlayerState != VideoPlayerState.Ready) return;
        position += (long)(Time.deltaTime * 1000f + 0.5f);
        if (VideoDuration > 0 && position >= VideoDuration)
        {
            position = VideoDuration;
            IsPlaying = false;
            PlayerState = VideoPlayerState.Ended;
        }
    }
}
