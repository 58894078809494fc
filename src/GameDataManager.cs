/*
 * Holds values carried between scenes (a result number, a percentage and a scene-move flag) in one
 * instance reached through Instance. It also has helpers that wipe all saved data, or that mark
 * every result slot as set with fixed scores and reload the top scene.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour
 {
      #region member
     //*****************************************
    //monobehaviourを継承しているが、自身だけのクラス扱いにすること
    //*****************************************

     /// <summary>
     /// インスタンス
     /// </summary>
    private static GameDataManager myInstance;

    #endregion

     public void deleteAllPlayerPrefs()
     {
         PreviewLabs.PlayerPrefs.DeleteAll();
         BtnActController.AppButtonFlg = true;

     }

     public void setAllPlayerPrefs()
     {
         for (int i = 0; i < PrefsDataName.Max_ResultData; i++)
         {
             PreviewLabs.PlayerPrefs.SetBool(PrefsDataName._bool_ResultFlg[i], true);
             // Slot i gets the score (i + 1) * 10, so the six slots hold 10 through 60.
             PreviewLabs.PlayerPrefs.SetInt(PrefsDataName._int_ResultValue[i], (i + 1) * 10);
         }

         PreviewLabs.PlayerPrefs.Flush();

         BtnActController.AppButtonFlg = true;

         Application.LoadLevel("SceneTop");
     }

    #region public

     public int _ResultsNo { get ;set; }
     public float _Percentage { get; set; }
     //GamaMainシーンからは、過去にデータが在る場合に、Scene店頭から、移動する時の処理をスルー出来る様に、flgを立てる時に利用
     public bool _SceneMoveFlg { get; set; }
    #endregion

     #region propaty

     /// <summary>
     /// インスタンスのパブリックプロパティ
     /// </summary>
     public static GameDataManager Instance
     {
         get { return myInstance; }
     }

    #endregion




     /// <summary>
     /// Only the first instance to wake is stored in myInstance; later ones are not registered, so
     /// Instance keeps pointing at the first.
     /// </summary>
     void Awake()
     {
         //インスタンスがnullの時に自身を代入する
         if (myInstance == null)
         {
             myInstance = this;
         }
     }
}
