/*
 * Keeps shared game state in static fields: flags for camera, gallery and play status, plus the
 * loaded question, result and name-list tables. The first Start across all instances registers the
 * BGM and sound effects with AudioManager. Each Start then calls the overridable Game_IStart hook
 * so derived scene classes can run their own setup. The static Brack_IN and Brack_OUT helpers
 * spawn the Effect_Brack prefab under the EffectPanel-tagged object and run an alpha tween on it.
 */
using UnityEngine;
using MyLibrary.Struct_DataBox;

public class GameManager : MonoBehaviour
{

    #region const

    /// <summary>
    /// 質問文のための配列の添え字 []x こんかいは必ず３要素目で使う
    /// </summary>
    public const int TextLineCount = 5;

    #endregion member

    /// <summary>
    /// GameMainの存在を示すフラグ（Question中の処理の実行可否に使用）
    /// </summary>
    public static bool GamePlayFlg;

    /// <summary>
    /// Starts true. WebCam.Start sets it true and sets the new-player flag false, and EndCam swaps
    /// both after a photo is saved.
    /// </summary>
    public static bool CameraDefaultPlayerFlg = true;

    /// <summary>
    /// Cam完了時の、切り分け用
    /// </summary>
    public static bool CameraNewPlayerFlg;

    /// <summary>
    /// front背面の状態を把握する為
    /// </summary>
    public static bool CameraFrontFacingFlg;

    /// <summary>
    /// Awake初期化済みを示すフラグ
    /// </summary>
    private static bool GameManagerInitFlg;

    /// <summary>
    /// アルバム機能使用の為のフラグ
    /// </summary>
    public static bool GalleryMoveFlg;

    /// <summary>
    /// 2Dアニメーション管理クラス
    /// </summary>
    private Animation_Manager C_CharaManager;

    /// <summary>
    /// Awake関数を１度だけ　実行する  FLG
    /// </summary>
    static bool AwakeFlg = false;

    /// <summary>
    /// csvロード完了を示すフラグ
    /// </summary>
    public static bool CSVLoadFlg = false;

    /// <summary>
    /// ロードしたテキストをまとめるのに利用 public
    /// </summary>
    public static string[,,] LoadText;

    /// <summary>
    /// csv　の　Resultテーブルをまとめるリスト
    /// </summary>
    public static string[,] LoadResultsText;

    /// <summary>
    /// 社員名簿テーブルをpublic
    /// </summary>
    public static string[,] LoadNameListText;

    /// <summary>
    /// 起動時に呼び出される関数
    /// </summary>
    public void Awake()
    {
        //一度だけ実行
        if (!GameManagerInitFlg)
        {
            GameManagerInitFlg = true;
        }
    }

    //変数の初期化
    private void Start()
    {   
        //オーディオ変数をすべて純新規
        if (!AwakeFlg)
        {

            //オーディオ外部設定
            AudioManager.Instance._SetData("BGM_Top", enumSoundType.BGM, true, 0.8f, true);
            // AwakeFlg is static, so these registrations run only once while it stays set, even
            // though every scene's manager reaches Start.
            AudioManager.Instance._SetData("BGM_GameMain", enumSoundType.BGM, true, 0.7f, true);
            AudioManager.Instance._SetData("BGM_Results", enumSoundType.BGM, true, 0.8f, true);

            AudioManager.Instance._SetData("SE_Button", enumSoundType.SE, true, 1f, false);
            AudioManager.Instance._SetData("SE_GameStart", enumSoundType.SE, true, 0.7f, false);
            //#######

            //#######
            AwakeFlg = true;
        }
        //各シーンの初期化イベント
        Game_IStart();
    }



    /// <summary>
    /// GameManagerを継承した派生クラスごとにメソッド定義
    /// </summary>
    protected virtual void Game_IStart()
    {
        //Game_IStartは継承したscriptで実行する
    }

    //#####################################

    /// <summary>
    /// 画面集中演出　フェードイン
    /// </summary>
    public static void Brack_IN()
    {
        // When no object carries the EffectPanel tag, nothing is spawned and the scene gets no
        // effect.
        if (null != GameObject.FindGameObjectWithTag("EffectPanel"))
        {

            GameObject Tmp = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
                            "Effect/Effect_Brack",
                            GameObject.FindGameObjectWithTag("EffectPanel").transform);

            // The last two arguments are the reverse of those in Brack_OUT (1, 0 here and 0, 1
            // there), which is the only difference between the two helpers.
            MyLibrary.MyMethod._setTweenAlpha(ref Tmp, 0.8f, 1, 0);
            // With blDestroyFlg set, EndAnimeTarget removes the effect object when its EndEvent
            // runs.
            Tmp.GetComponent<EndAnimeTarget>().blDestroyFlg = true;
            Tmp = null;
        }
    }


    /// <summary>
    /// 画面集中演出　フェードアウト
    /// </summary>
    public static void Brack_OUT()
    {
        if (null != GameObject.FindGameObjectWithTag("EffectPanel"))
        {
            GameObject Tmp = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
                             "Effect/Effect_Brack",
                             GameObject.FindGameObjectWithTag("EffectPanel").transform);

            MyLibrary.MyMethod._setTweenAlpha(ref Tmp, 0.8f, 0, 1);

            Tmp.GetComponent<EndAnimeTarget>().blDestroyFlg = true;
            Tmp = null;
        }
    }
}
