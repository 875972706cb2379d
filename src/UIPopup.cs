/*
 * Reusable NGUI popup with submit and cancel buttons. A caller instantiates it, fills the labels
 * and registers a ClickDelegate. Pressing either button starts a fade on every child widget,
 * schedules the popup's destruction through a coroutine and reports SUBMIT or CANCEL to the
 * delegate. OnDestroy unhooks the listeners and clears the references.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Custom popup.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Ex/Popup")]
public class UIPopup : MonoBehaviour
{
    /*---------------------------------------------------------*/
    public UIEventListener submitButton;
    public UIEventListener cancelButton;

    public UILocalize titleLabelKey;
    public UILocalize explanationLabelKey;

    public UILabel titleLabel;
    public UILabel explanationLabel;

    public UILocalize submitLabelKey;
    public UILocalize cancelLabelKey;

    public UILabel submitLabel;
    public UILabel cancelLabel;

    public bool enableCancel = true;
    /*---------------------------------------------------------*/

    private ClickDelegate _popupDelegate;

    /*---------------------------------------------------------*/


    void Start()
    {
        // Unity's bool conversion skips buttons left unassigned, so a popup without a cancel
        // button still works.
        if (submitButton)
        {
            submitButton.onClick = onSubmitClicked;
        }

        if (cancelButton)
        {
            cancelButton.onClick = onCancelClicked;
        }
    }

	void OnDestroy()
	{
		if(submitButton)
			submitButton.onClick = null;
		
		// The cancel listener is cleared only when enableCancel is true.
		if(enableCancel && cancelButton)
			cancelButton.onClick = null;

		submitButton = null;
		cancelButton = null;

		titleLabelKey = null;
		explanationLabelKey = null;

		submitLabelKey = null;
		cancelLabelKey = null;
	}
    
    /// <summary>
    /// Should be called right after the popup is created; a press with no delegate only logs a
    /// warning and the popup still closes.
    /// </summary>
    public void SetClickDelegate(ClickDelegate del)
    {
        _popupDelegate = del;
    }

    private void onSubmitClicked(GameObject go)
    {
        // The destruction waits for the coroutine, so the delegate below runs while the popup
        // still exists.
        animateDestroy();
        callDelegte(UIPopupState.SUBMIT);
    }

    private void onCancelClicked(GameObject go)
    {
        animateDestroy();
        callDelegte(UIPopupState.CANCEL);
    }

    private void animateDestroy()
    {
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		
		// The target is white with zero alpha. With a duration of 0, the widgets jump straight to
		// transparent.
		Color targetColor = new Color(1,1,1,0);
		float duration = 0f;

		foreach(UIWidget widget in widgets)
		{
			TweenColor tweenColor = TweenColor.Begin(widget.gameObject, duration, targetColor);
		    tweenColor.method = UITweener.Method.EaseOut;
			tweenColor.Play(true);
		}
	
		StartCoroutine(OnAnimateDestroyFinished(duration));
    }

    /// <summary>
    /// Even a zero wait yields at least one frame before Destroy runs.
    /// </summary>
    private IEnumerator OnAnimateDestroyFinished(float time)
    {
        yield return new WaitForSeconds(time);

        Destroy(gameObject);
    }

    private void callDelegte(UIPopupState state)
    {
        if (_popupDelegate != null)
        {
            _popupDelegate(state);
        }
        else
        {
            Debug.LogWarning("you need set Delegate");
        }
    }
}
