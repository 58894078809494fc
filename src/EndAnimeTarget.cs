/*
 * Lets an animated object report that it has ended. It sends a named message to a target object,
 * which falls back to the object tagged MainPanel when none is assigned, and then destroys its own
 * GameObject if blDestroyFlg is set.
 */
using UnityEngine;

public class EndAnimeTarget : MonoBehaviour
{

    #region member
    /// <summary>
    /// イベントの通知先オブジェクト
    /// </summary>
    public GameObject TargetObj;

    /// <summary>
    /// 指定するメソッド
    /// </summary>
    public string stEndEvent;

    /// <summary>
    /// Event　について、特殊なイベントをトリガーにDestroy処理を行う場合にTrueにする
    /// </summary>
    public bool blDestroyFlg = true;

    #endregion member

    void Awake()
    {
        if (null == TargetObj)
        {
            //-------------------------------------
            //テスト処理
            TargetObj = GameObject.FindGameObjectWithTag("MainPanel");
            //-------------------------------------
        }
    }


    //--------------------------------------
    public void EndEvent()
    {
        //stEndEventが設定されているか？
        if (stEndEvent.Length != 0)
        {
            // SendMessage calls the named method on every component of TargetObj. An empty name
            // skips the notice but still allows the destroy below.
            TargetObj.SendMessage(stEndEvent);
        }

        if (blDestroyFlg)
        {
            Destroy(this.gameObject);
        }
    }
    public void EndEvent_SetString(string EndEvent)
    {
        TargetObj.SendMessage(EndEvent);

        if (blDestroyFlg)
        {
            Destroy(this.gameObject);
        }
    }

    //--------------------------------------
}
