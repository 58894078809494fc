/*
 * Guidance panel for entering a player name. It shows the saved name, defaulting to Name, and on
 * close it saves the label text and starts closing at once, skipping the base press count and
 * repeat guard.
 */
using UnityEngine;

public class Guidane_PlayerEntry : Guidane
{

    #region member

    [SerializeField]
    private UIInput uiInput_Field;

    [SerializeField]
    private UILabel uil_Label;

    #endregion member

    protected override void Start()
    {
        base.Start();
        uil_Label.text = PreviewLabs.PlayerPrefs.GetString("PlayerName", "Name");
    }


    public override void CloseGuidane()
    {
        //入力名文字をStorageに保存

        PreviewLabs.PlayerPrefs.SetString("PlayerName", uil_Label.text);
        PreviewLabs.PlayerPrefs.Flush();



        //アプリケーション側のボタン制御を可能にする
        BtnActController.AppButtonFlg = false;

        StartCoroutine("Close");
    }
}
