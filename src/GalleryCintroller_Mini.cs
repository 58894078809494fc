/*
 * Builds a list of result slots under ParentObj_1. A slot whose saved flag is true gets an open
 * button carrying its number and a rank-letter sprite, and any other slot gets a closed
 * placeholder. Rows step down by HeightSize, which is set in the inspector, and the app button
 * flag is raised once the list is built. OnDestroy stops tweens and unloads unused assets.
 */
using UnityEngine;

public class GalleryCintroller_Mini : MonoBehaviour
{

    #region member
    /// <summary>
    /// 生成したオブジェクトを所属させにい場所
    /// </summary>
    public GameObject ParentObj_1;


    /// <summary>
    /// The default of -90 places row i at y = -90 * (i - 1), for example -270 for slot 4.
    /// </summary>
    [SerializeField]
    private int HeightSize = -90;
    #endregion




    /// <summary>
    /// Main以下に必要なオブジェクトと値をセッティング
    /// </summary>
    private void Start()
    {
        SetObject();
    }


    private void OnDestroy()
    {
        iTween.Stop();
        Resources.UnloadUnusedAssets();
    }



    void SetObject()
    {

        //cloneするオブジェクトのプレハブのセット
        GameObject cloneOpen = Resources.Load("Gallery/GalleryOPEN") as GameObject;
        GameObject cloneClose = Resources.Load("Gallery/GalleryCLOSE") as GameObject;

        string stRankCode = string.Empty;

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
                // Slot numbers 1 to 5 map to the letters A to E and anything higher maps to F, so
                // with six slots, slot 6 shows ResultList_F.
                if (i==1)
                {
                    stRankCode = "A";
                }
                else if (i == 2)
                {
                    stRankCode = "B";
                }
                else if (i == 3)
                {
                    stRankCode = "C";
                }
                else if (i == 4)
                {
                    stRankCode = "D";
                }
                else if (i == 5)
                {
                    stRankCode = "E";
                }
                else
                {
                    stRankCode = "F";
                }

                // Here the sprite is taken from the clone's root object, not from an img child.
                Temp.GetComponent<UISprite>().spriteName = "ResultList_" + stRankCode;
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
