using UnityEngine;

/// <summary>
/// A booster box of which two at most are chosen. A tap on an unchecked box while two are chosen
/// changes nothing; otherwise it toggles and counts in UIShopController.mChooseCheckCount, before
/// the box's click handler runs. Setting isChecked from code leaves the count alone.
/// </summary>
public class UICheckboxTowSelect : UICheckbox
{
	void OnClick()
	{
		if( !isChecked && UIShopController.mChooseCheckCount >= 2 )
		{
			return;
		}

		isChecked = !isChecked;
		UIShopController.mChooseCheckCount += isChecked ? 1 : -1;
	}
}
