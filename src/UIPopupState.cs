/// <summary>
/// What UIPopup hands its delegate: SUBMIT for the submit button and CANCEL for the other.
/// CONFIRM, OK and POPUP_OK are the callers' names for the submit button.
/// </summary>
public enum UIPopupState
{
	SUBMIT,
	CANCEL,
	CONFIRM = SUBMIT,
	OK = SUBMIT,
	POPUP_OK = SUBMIT
}

public delegate void ClickDelegate( UIPopupState state );
