/*
 * A gaze-driven button built on a shrinking loading bar. While the bar is active and the button is
 * gazed at, or gazeSignal is set, Update shrinks the bar's x scale. Once the scale drops below
 * MIN_SIZE, ExecuteAction restores the bar and raises OnGazeFinished. When gaze leaves, the bar
 * grows back to the scale captured in Start. Separately, LateUpdate slides the button back along
 * its forward axis while it is gazed at, if expandOnGaze is set. OnGazeEnter and OnGazeExit are
 * the gaze responder callbacks that drive both effects.
 */
using UnityEngine;
using UnityEngine.UI;

public class GazeButton : MonoBehaviour, IGvrGazeResponder 
{
    public delegate void GazeFinishDelegate();
    public event GazeFinishDelegate OnGazeFinished;

    /// <summary>
    /// Current push-back distance along -forward, kept between 0 and MAX_EXPAND.
    /// </summary>
    private float current_forward = 0f;
    private const float SHRINK_TIME = 1.3f;
    private const float MIN_SIZE = 0.05f;
    private const float MAX_EXPAND = 0.15f;
    private const float EXPAND_INC = 0.01f;

    public GameObject loadingBar;
    public bool expandOnGaze = false;
    private bool isGazingAt = false;
    private Vector3 originalScale;
    public bool gazeSignal = false;
    public bool showLoadingBarOnGaze = false;

    void Start()
    {
        CubeSettings settings = GetComponentInParent<CubeSettings>();
        if( settings != null )
        {
            loadingBar.GetComponent<MeshRenderer>().material.color = settings.barColor;
        }
        
        // Captured once here; ResetLoadingBar, ExecuteAction and the regrow clamp all restore to
        // this value.
        originalScale = loadingBar.transform.localScale;

        if ( showLoadingBarOnGaze )
        {
            loadingBar.SetActive(false);
        }
    }

    void Update()
    {
        if( loadingBar.activeSelf == true )
        {
            if ( isGazingAt == true || gazeSignal == true )
            {
                // Shrink rate is 1/SHRINK_TIME scale units per second, so a bar starting at x = 1
                // reaches MIN_SIZE after about (1 - 0.05) × 1.3 ≈ 1.24 s.
                loadingBar.transform.localScale -= new Vector3(Time.deltaTime / SHRINK_TIME, 0, 0);
                if ( loadingBar.transform.localScale.x < MIN_SIZE )
                {
                    // ExecuteAction resets the scale, so continued gaze starts a fresh countdown
                    // instead of firing every frame.
                    ExecuteAction();
                }
            }
            else if ( loadingBar.transform.localScale.x < originalScale.x )
            {
                loadingBar.transform.localScale += new Vector3(Time.deltaTime / SHRINK_TIME, 0, 0);
                // Clamps the regrowth so one frame's increment cannot push the bar past its
                // original width.
                loadingBar.transform.localScale = new Vector3(Mathf.Min(loadingBar.transform.localScale.x, originalScale.x), loadingBar.transform.localScale.y, loadingBar.transform.localScale.z);
            }
        }
    }

    void LateUpdate()
    {
        float previous_forward = current_forward;
        if( expandOnGaze == true && (isGazingAt == true || gazeSignal == true) )
        {
            // The step is per frame, not per second: reaching 0.15 takes 15 frames whatever the
            // frame rate.
            current_forward = Mathf.Min(current_forward + EXPAND_INC, MAX_EXPAND);
        }
        else
        {
            current_forward = Mathf.Max(current_forward - EXPAND_INC, 0);
        }

        // Only the change of the offset is applied, so the button returns to its place when the
        // offset is back to 0.
        transform.position -= (current_forward - previous_forward) * transform.forward;
    }

    public void ResetLoadingBar()
    {
        loadingBar.transform.localScale = originalScale;
    }

    public void OnGazeEnter()
    {
        isGazingAt = true;
        if ( showLoadingBarOnGaze == true )
        {
            loadingBar.SetActive(true);
        }        
    }

    public void OnGazeExit()
    {
        isGazingAt = false;
        if ( showLoadingBarOnGaze == true )
        {
            // The bar is reset before it is hidden, so the next gaze starts from full width.
            ResetLoadingBar();
            loadingBar.SetActive(false);
        }
        
    }

    public void OnGazeTrigger()
    {
        // A trigger press skips the countdown and fires the same action at once.
        ExecuteAction();
    }

    public void ExecuteAction()
    {
        loadingBar.transform.localScale = originalScale;

        if( OnGazeFinished != null )
        {
            OnGazeFinished();
        }
        
    }

    public void SetLoadingBar(bool shouldShow)
    {
        loadingBar.SetActive(shouldShow);
    }

    public void SetCollider(bool showCollider)
    {
        GetComponent<BoxCollider>().enabled = showCollider;
    }

    public void SetClickCallback(GazeFinishDelegate callback)
    {
        // Uses +=, so each call adds a handler and passing the same callback twice runs it twice.
        OnGazeFinished += callback;
    }

    public void SetExpandOnGaze(bool isExpandOnGaze)
    {
        expandOnGaze = isExpandOnGaze;
    }

    public bool GetExpandOnGaze()
    {
        return expandOnGaze;
    }

}
