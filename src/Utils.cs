/*
 * loadImage starts a WWW request and loops on the calling thread until it finishes, then returns
 * the texture and disposes the request.
 */
using UnityEngine;

public class Utils : MonoBehaviour 
{
    
    private const string LOG_TAG = "UnitySample.Utils";

	public static Texture loadImage(string url) 
    {
        Texture texture = null;
		
		WWW www = new WWW(url);
		
        while(true)
        {
			if(www.isDone) 
			{
				texture = www.texture;
				www.Dispose();
				www = null;
				break;
			}
		}
		return texture;
	}

}
