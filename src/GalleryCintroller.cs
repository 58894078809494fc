/*
 * Builds the gallery list when the scene opens. Each saved result slot gets an open button if its
 * result was ever stored, or a closed placeholder otherwise, stacked downward under ParentObj_1.
 * Awake clears the scene-move flag and starts the fade-in, Start builds the list, and OnDestroy
 * stops tweens and releases unused assets.
 */
using UnityEngine;

public class GalleryCintroller : MonoBehaviour
{
    
    #region member misc
    /// <summary>
    /// 生成したオブジェクトを所属させにい場所
    /// </summary>
    public GameObject ParentObj_1;
    #endregion

    /// <summary>
    /// SceneTop -> Gallery
    /// </summary>
    void Awake()
    {
        GameDataManager.Instance._SceneMoveFlg = false;
        GameManager.Brack_IN();
    }


    /// <summary>
    /// Main以下に必要なオブジェクトと値をセッティング
    /// </summary>
    private void Start()
    {
        SetObject();
    }



    /// <summary>
    /// 実行時の不要なデータを削除
    /// </summary>
    private void OnDestroy()
    {
        iTween.Stop();
        Resources.UnloadUnusedAssets();
    }

    //*******************************************************

    void SetObject()
    {

        //GalleryButtonの間隔指定
        int HeightSize = -95;

        //cloneするオブジェクトのプレハブのセット
        GameObject cloneOpen = Resources.Load("Gallery/GalleryOPEN") as GameObject;
        GameObject cloneClose = Resources.Load("Gallery/GalleryCLOSE") as GameObject;

        // i runs from 1 to Max_ResultData so it can be shown and passed on as a result number,
        // while i - 1 indexes the flag key and the row; row 3 sits at y = -190.
        for (int i = 1; i <= PrefsDataName.Max_ResultData; i++)
        {
            GameObject Temp;

            //結果データが過去に存在しているか確認
            if (PreviewLabs.PlayerPrefs.GetBool(PrefsDataName._bool_ResultFlg[i - 1], false))
            {
                Temp = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
                        cloneOpen,
                        ParentObj_1.transform,
                        Vector3.one,
                        new Vector3(0, HeightSize * (i - 1), 0)
                        );

                Temp.GetComponent<AppButtonManager>().intArgument = i;

                // The sprite name appends the number, so slot 2 shows GalleryButton2.
                Temp.transform.FindChild("img").GetComponent<UISprite>().spriteName = "GalleryButton" + i.ToString("0");
            }
            else
            {
                MyLibrary.MyMethod._ObjectInstanceStartRetrun(
                        cloneClose,
                        ParentObj_1.transform,
                        Vector3.one,
                        new Vector3(0, HeightSize * (i - 1), 0)
                        );
            }

            Temp = null;
        }

        cloneOpen = null;
        cloneClose = null;
        
        BtnActController.AppButtonFlg = true;
    }
}
