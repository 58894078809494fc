/*
 * Drives a photo capture screen. A button starts a device camera into a UITexture on Quad, and the
 * user can switch between front and back cameras, pause to review, resume, or go back. EndCam
 * copies the current frame into a Texture2D, mirroring it for the Android front camera, writes it
 * as PlayerEntry.png under the persistent data path, and marks a new player picture in
 * GameManager. webcamTexture is the single live camera texture shared by these methods. The
 * handlers raise BtnActController.AppButtonFlg when done.
 */
using UnityEngine;
using System.IO;

public class WebCam : MonoBehaviour
{

    #region member

    /// <summary>
    /// Webカメラ映像を映し出すGameObject
    /// </summary>
    public GameObject Quad;

    /// <summary>
    /// 撮影／再開ボタン
    /// </summary>
    public GameObject Button_A;

    /// <summary>
    /// 完了／キャンセルボタン
    /// </summary>
    public GameObject Button_B;

    /// <summary>
    /// Debug ViewSetting
    /// </summary>
    public GameObject[] ViewObj;

    /// <summary>
    /// カメラ映像の横幅（単位：pix）
    /// </summary>
    public int camWidth_px;

    /// <summary>
    /// カメラ映像の高さ（単位：pix）
    /// </summary>
    public int camHeight_px;

    /// <summary>
    /// Webカメラの正面映像利用の場合true、背面映像の場合false
    /// </summary>
    private bool FrontFacing;

    private WebCamTexture webcamTexture;

    private float AspHeight;

    private float AspWidth;

    #endregion member

    /// <summary>
    /// カメラの破棄処理
    /// </summary>
    void OnDestroy()
    {
        if (null != webcamTexture)
        {
            webcamTexture.Stop();
            // Stopping before Destroy releases the device; the field is cleared either way so
            // later null checks skip it.
            Object.Destroy(webcamTexture);
        }
        webcamTexture = null;
    }


    //初回起動時の初期化時に呼び出し
    private void Start()
    {
        // Opening the screen resets to the default-player state until EndCam saves a new photo.
        GameManager.CameraNewPlayerFlg = false;
        GameManager.CameraDefaultPlayerFlg = true;

        // The ViewObj items stay hidden until PlayWebCamera finds a camera with the wanted facing.
        foreach (GameObject Obj in ViewObj)
        {
            Obj.SetActive(false);
        }
    }

    /// <summary>
    /// ボタンイベントで呼び出し（タッチのタイミングはUnityのをしようすすること）
    /// </summary>
    public void StartWebCamera()
    {
        Button_A.SetActive(true);
        Button_B.SetActive(false);
        PlayWebCamera();
    }
    /// <summary>
    /// ボタンイベントで呼び出し（タッチのタイミングはUnityのをしようすすること）
    /// </summary>
    public void switchWebCamera()
    {
        // Switching needs at least two devices and a playing texture; otherwise the current camera
        // is left as it is.
        if (WebCamTexture.devices.Length > 1)
        {
            if (webcamTexture.isPlaying)
            {
                webcamTexture.Stop();
                webcamTexture = null;
                // Passing the opposite of the current facing flips between front and back, and
                // PlayWebCamera records the new facing.
                PlayWebCamera(!FrontFacing);

            }
        }

        BtnActController.AppButtonFlg = true;
    }

    /// <summary>
    /// カメラ正面または背面からの映像を映し出す
    /// </summary>
    /// <param name="mFrontFacing">フロントカメラの時true</param>
    public void PlayWebCamera(bool mFrontFacing = false)
    {
        try
        {
            FrontFacing = mFrontFacing;
            WebCamDevice[] devices = WebCamTexture.devices;

            // The first device whose facing matches is used. If a front camera is requested on a
            // device with only a back camera, the loop finds none and falls through to the
            // not-detected log below.
            for (int i = 0; i < devices.Length; i++)
            {
                if (FrontFacing == devices[i].isFrontFacing)
                {
                    foreach (GameObject Obj in ViewObj)
                    {
                        Obj.SetActive(true);
                    }

                    //カメラ映像を設定し、映像開始
                    webcamTexture = new WebCamTexture(devices[i].name);
                    Quad.GetComponent<UITexture>().mainTexture = webcamTexture;

                    //Quadのサイズを変更
                    float ScaleY = 1f;
                    // The quad is set to 1.25 by 1, a 5:4 shape, before the rotation below gives
                    // it a quarter turn.
                    float ScaleX = 1.25f;
                    Quad.transform.localScale = new Vector3(ScaleX, ScaleY, 1);

                    //カメラを右に９０度回転し、さらに一定方向だけ反転する
                    //デバイス別の処理
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        // On Android the front image is also flipped about the x axis, while the
                        // back image is only rotated -90 degrees about z.
                        if (FrontFacing == true)
                        {
                            Quad.transform.localRotation = Quaternion.Euler(-180, 0, -90);
                        }
                        else
                        {
                            Quad.transform.localRotation = Quaternion.Euler(0, 0, -90);
                        }
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // On iPhone the facings are swapped: the front image gets the plain -90
                        // turn and the back image gets the flip plus a +90 turn. Other platforms
                        // keep the quad's current rotation.
                        if (FrontFacing == true)
                        {
                            Quad.transform.localRotation = Quaternion.Euler(0, 0, -90);
                        }
                        else
                        {
                            Quad.transform.localRotation = Quaternion.Euler(-180, 0, 90);
                        }
                    }

                    BtnActController.AppButtonFlg = true;
                    //撮影開始
                    webcamTexture.Play();
                    // Returning here skips the not-detected message, so that message is logged
                    // only when no device matched.
                    return;
                }
            }
        }
        catch (System.Exception e)
        {
            // Any failure while opening the camera is only logged, and the buttons are released.
            Debug.Log("ERROR Exception" + e.ToString());
            BtnActController.AppButtonFlg = true;
            return;
        }
        //来た道を戻る
        BtnActController.AppButtonFlg = true;
        Debug.Log("Webカメラが検出できませんでした");
        return;
    }

    /// <summary>
    /// 再撮影ボタン
    /// </summary>
    public void ReStartCamera()
    {
        if (null != webcamTexture)
        {
            webcamTexture.Play();
        }

        Button_A.SetActive(true);
        Button_B.SetActive(false);

        BtnActController.AppButtonFlg = true;
    }

    /// <summary>
    /// ボタンでの呼び出し用
    /// </summary>
    public void ImgCheck()
    {
        // Pausing freezes the shown frame for review, and the button swap brings up the
        // done/cancel pair.
        if (null != webcamTexture && webcamTexture.isPlaying)
        {
            //Webカメラ映像を一時停止
            webcamTexture.Pause();
        }

        Button_A.SetActive(false);
        Button_B.SetActive(true);

        BtnActController.AppButtonFlg = true;
    }

    /// <summary>
    /// テクスチャイメージの保存を行なってオブジェクトを削除する
    /// </summary>
    public void EndCam()
    {
        //idの前に/をつけるとファイル名が変更で着ないので注意
        string id = "PlayerEntry.png";

        //保存先のフォルダパス
        string personnalFolderPath;

        //保存先のパスを/PlayerEntry.pngの形で成形
        personnalFolderPath = Application.persistentDataPath + "/" + id;

        //PNGファイルを生成
        //使用前に、回転情報を０に戻す
        Quad.transform.localRotation = Quaternion.Euler(0, 0, 0);
        //作成ファイルのサイズを新規法に合わせて成形
        Quad.transform.localScale = Vector3.one;


        //ピクセルの詳細を成形
        int width = Quad.GetComponent<UITexture>().mainTexture.width;
        int height = Quad.GetComponent<UITexture>().mainTexture.height;

        Texture2D webCamImg = new Texture2D(width, height, TextureFormat.RGBA32, false);

        //CamのFlg状態に合わせて権保存に用いる用Texture2D ReBuilding
        //リバースカメラを利用時
        if (Application.platform == RuntimePlatform.Android && FrontFacing == true)
        {
            // For the Android front camera each row is mirrored left to right: with width 640,
            // source x 0 lands at 639 and x 639 lands at 0.
            if (null != webcamTexture)
            {
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        //左右反転 (width - 1) - x
                        webCamImg.SetPixel(width - 1 - x, y, webcamTexture.GetPixel(x, y));
                    }
                }
                // Apply uploads the set pixels. When webcamTexture is null, neither branch copies
                // anything and the PNG is encoded from an unfilled texture.
                webCamImg.Apply();
            }
        }
        //通常のカメラ使用時
        else
        {
            if (null != webcamTexture)
            {
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        webCamImg.SetPixel(x, y, webcamTexture.GetPixel(x, y));
                    }
                }
                webCamImg.Apply();
            }
        }

        //カメラ起動を停止する
        if (null != webcamTexture)
        {
            webcamTexture.Stop();
        }

        //カメラ画像に備わっているテラクスチャ２Dを抽出してデータに変換
        byte[] bytes = webCamImg.EncodeToPNG();

        //要素の破棄
        Object.Destroy(webcamTexture);
        // Both textures are destroyed after encoding, since only the PNG bytes are still needed.
        Object.Destroy(webCamImg);
        webcamTexture = null;
        webCamImg = null;

        //指定フォルダへ保存
        File.WriteAllBytes(personnalFolderPath, bytes);

        //非表示に
        foreach (GameObject Obj in ViewObj)
        {
            Obj.SetActive(false);
        }

        // These flags mark that a new photo exists, reversing what Start set.
        GameManager.CameraNewPlayerFlg = true;
        GameManager.CameraDefaultPlayerFlg = false;

        BtnActController.AppButtonFlg = true;
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void BackCam()
    {
        //カメラ起動を停止する
        if (null != webcamTexture)
        {
            webcamTexture.Stop();
        }
        // Unlike EndCam, nothing is written here and the GameManager flags are left as they are.
        Object.Destroy(webcamTexture);
        webcamTexture = null;

        //非表示に
        foreach (GameObject Obj in ViewObj)
        {
            Obj.SetActive(false);
        }

        BtnActController.AppButtonFlg = true;
    }

    /// <summary>
    /// アスペクト比(縦横最大公約数比率)を算出
    /// </summary>
    private void DisplaySizeRatio()
    {
        // If GreatestCommonDivisor returns the divisor of the two sizes, a 1080 by 1920 screen
        // gives 120 and a ratio of 9 by 16.
        float GCD = MyLibrary.MyMethod.GreatestCommonDivisor(Screen.height, Screen.width);

        AspHeight = Screen.height / GCD;
        AspWidth = Screen.width / GCD;
    }
}
