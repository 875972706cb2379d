/// <summary>
/// One slot of a shop tab: its buy button and the labels of the amount and the price.
/// </summary>
public struct Coin
{
	public UIEventListener buyButtonListener;
	public UILabel countLabel;
	public UILabel priceLabel;
}

public struct Slingshot
{
	public UIEventListener buyButtonListener;
	public UILabel countLabel;
	public UILabel priceLabel;
}

public struct Wool
{
	public UIEventListener buyButtonListener;
	public UILabel countLabel;
	public UILabel priceLabel;
}
