using UnityEngine;

/// <summary>
/// Shows a face on the portrait's sprite.
/// </summary>
public class Animation_FaceChange : MonoBehaviour
{
	public void SwitchFace(string stFace)
	{
		GetComponent<UISprite>().spriteName = stFace;
	}
}
