/// <summary>
/// One row of a ranking, as the sign-in service hands it. Flags are "Y" or "N".
/// </summary>
public struct RankList
{
	public string nickName;
	public string point;
	public string ranking;
	public string imageUrl;
	public string isMine;
	public string messageYN;
	public string MDN;
}

/// <summary>
/// One friend of the request list.
/// </summary>
public struct FriendList
{
	public string imageUrl;
	public string nickName;
	public string InvitationYN;
	public string InvitedYN;
}

/// <summary>
/// The signed-in player's own profile.
/// </summary>
public struct UserInfo
{
	public string nickName;
	public string imageUrl;
	public string messageYN;
}
