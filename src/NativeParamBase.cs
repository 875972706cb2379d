using UnityEngine;
using SimpleJSON;

/// <summary>
/// Carries one NativeAction to a platform plugin; getParamString serialises it with SimpleJSON as a
/// one-key object whose "action" value is the enum name, e.g. Rating. NativeStringKey collects JSON
/// key names, of which only action is used here.
/// </summary>
public class NativeParamBase
{
	public NativeAction _action;

	public NativeParamBase( NativeAction action )
	{
		_action = action;
	}

    public virtual string getParamString()
    {
        JSONClass data = new JSONClass();
        // ToString gives the enum member's name, not its number.
        data[NativeStringKey.action] = _action.ToString();
        return data.ToString();
    }
}

public class NativeStringKey 
{
    public static readonly string action = "action";
    public static readonly string result = "result";
    public static readonly string error = "error";
    public static readonly string status = "status";
    public static readonly string message = "message";

    public static readonly string receiverId = "receiverId";
    public static readonly string executeUrl = "executeUrl";
    public static readonly string templateId = "templateId";
    public static readonly string imagePath = "imagePath";
    public static readonly string metaInfo = "metaInfo";

    public static readonly string authorized = "authorized";
    public static readonly string access_token = "access_token";
    public static readonly string refresh_token = "refresh_token";

}
