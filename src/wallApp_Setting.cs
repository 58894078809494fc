/*
 * Sets the sprite name at wake: the iOS name on iPhone, and the Android name everywhere else,
 * including the editor.
 */
using UnityEngine;

public class wallApp_Setting : MonoBehaviour
{

    [SerializeField]
    private UISprite thisUis;

    [SerializeField]
    private string stWalluisName_IOS;

    [SerializeField]
    private string stWalluisName_Android;

    void Awake()
    {
        thisUis.spriteName = stWalluisName_Android;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            thisUis.spriteName = stWalluisName_IOS;
        }
    }
}
