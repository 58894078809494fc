/*
 * Shows a guidance panel that hides ads while open and is dismissed by CloseGuidane after
 * SkipCount extra presses. Closing waits 0.765 seconds, destroys the panel, and restores ads and
 * button control. It then either resumes the game when a game is in play or enables the game
 * buttons.
 */
using System.Collections;
using UnityEngine;

public class Guidane : MonoBehaviour
{
    #region member

    //========================================================================================
    //Button 押下後、テキスト送り何回で消すか
    public int SkipCount = 0;
    private int intCount = 0;

    //==========
    //起動時の処理
    void Awake()
    {
        //アプリケーション側のボタン制御を抑制する
        BtnActController.AppButtonFlg = true;
    }

    //アプリケーション側の広告を制御する
    protected virtual void Start()
    {
        AdsViewSeting.Instance.adsDontView();
    }

    //==========
    //押下した時に複数回実行しない為のFLG
    private bool IePlayFlg;
    //========================================================================================

    #endregion member

    public virtual void CloseGuidane()
    {
        // With SkipCount 2, the first two calls only raise intCount to 2 and the third starts
        // closing; IePlayFlg then makes further presses do nothing.
        if (!IePlayFlg && intCount >= SkipCount)
        {
            //アプリケーション側のボタン制御を可能にする
            BtnActController.AppButtonFlg = false;
            IePlayFlg = true;
            StartCoroutine("Close");
        }
        else if (!IePlayFlg)
        {
            intCount++;
        }
    }





    //**************************************************************
    //close
    protected IEnumerator Close()
    {
        float WaitTime = 0.765f;
        // Destroy takes effect at the end of the frame, so the steps below still run after it.
        yield return new WaitForSeconds(WaitTime);

        //自身のオブジェクトを削除
        Destroy(this.gameObject);

        //アプリケーション側の広告を制御する
        AdsViewSeting.Instance.adsView();

        //不要な処理
        Resources.UnloadUnusedAssets();

        //アプリケーション側のボタン制御を可能にする
        BtnActController.AppButtonFlg = true;

        if (GameManager.GamePlayFlg)
        {
            GameMain.GameMainFlg = true;
        }
        //通常の起動の場合にButtonControllerを有効にする
        else
        {
            //Button制御を有効にする
            BtnActController.GameButtonFlg = true;
        }
    }
    //**************************************************************
}
