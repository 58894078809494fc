// The start: plays the engine's part. It builds the objects that the scenes would hold, with the
// values that their inspectors would set, runs frames, fires the buttons and animation events, and
// prints what each part did. Usage: Example Question.csv Results.csv NameList.csv
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// args must hold three CSV paths, in the order question, results, name list. With fewer, the
    /// run throws IndexOutOfRangeException before anything is printed. The regions share static
    /// state: the PlayerPrefs file, Time.time, AudioManager.Instance and the static flags. Moving a
    /// region therefore changes what later ones see.
    /// </summary>
    public static void Main(string[] args)
    {
        #region SceneTop
        GameObject main = Scene("SceneTop");
        GameObject managers = new GameObject("Managers");
        // Field names and values alternate, forming the pairs that EngineHost.Add sets before the
        // reader's Awake runs. The same array feeds both readers.
        object[] csv = { "CSV_Question", Csv(args[0]), "CSV_Results", Csv(args[1]), "CSV_NameList", Csv(args[2]) };
        EngineHost.Add<CSVReader>(managers, csv);
        Print("CSVReader", GameManager.LoadText.GetLength(0) + " questions, first \"" + GameManager.LoadText[0, 0, 0]
            + "\"; " + GameManager.LoadResultsText.GetLength(0) + " results; " + GameManager.LoadNameListText.GetLength(0) + " names");
        EngineHost.Add<CSVReader>(managers, csv);

        GameDataManager data = managers.AddComponent<GameDataManager>();
        // The saved-data store reads its file under persistentDataPath, so before can hold a name
        // written by an earlier run. With no PlayerName key it shows none.
        string before = PreviewLabs.PlayerPrefs.GetString("PlayerName", "none");
        data.deleteAllPlayerPrefs();
        Print("GameDataManager", "deleteAllPlayerPrefs: PlayerName \"" + before + "\" -> \""
            + PreviewLabs.PlayerPrefs.GetString("PlayerName", "none") + "\"");
        managers.AddComponent<GameManager>();
        Animation_Manager chara = Characters(managers);
        GameObject wall = new GameObject("Wall");
        EngineHost.Add<wallApp_Setting>(wall, "thisUis", wall.AddComponent<UISprite>(),
            "stWalluisName_IOS", "Wall_IOS", "stWalluisName_Android", "Wall_Android");
        AutoScaleQuad quad = new GameObject("Background").AddComponent<AutoScaleQuad>();
        // Awake ran as each component was added. This frame runs all their pending Starts, then
        // one Update on each.
        EngineHost.Frame();
        Print("AutoScaleQuad", "scale " + quad.transform.localScale + " for size 5 at " + Screen.width + "x" + Screen.height);
        Print("GameManager", "sounds " + string.Join(", ", Object.FindObjectsOfType(typeof(AudioSource)).Select(s => s.name)));
        Print("wallApp_Setting", "wall sprite " + wall.GetComponent<UISprite>().spriteName);

        GameManager.Brack_OUT();
        // Instantiate appends (Clone) to the prefab's name, so the overlay is looked up under that
        // name in the first active object tagged EffectPanel.
        UIWidget overlay = GameObject.FindGameObjectWithTag("EffectPanel").transform.FindChild("Effect_Brack(Clone)").GetComponent<UIWidget>();
        // With 1/60 s frames, Run(0.4f) steps about 24 frames, so the alpha is sampled partway.
        // The next Run carries the clock to about 0.85 s past Brack_OUT before overlay is checked.
        EngineHost.Run(0.4f);
        float half = overlay.alpha;
        EngineHost.Run(0.45f);
        // overlay == null goes through the engine's equality, which is true once the object has
        // been destroyed.
        Print("Brack_OUT", "overlay alpha 0 -> " + half.ToString("0.00") + " at 0.4 s; removed at the end: " + (overlay == null));

        chara.ChangeCharaStand(EnumCharaType.TopScene, 1);
        chara.ChangeCharaStand(EnumCharaType.Type_C, 2);
        chara.ChangeCharaStand(EnumCharaType.RANDOM, 3);
        Print("Portraits", Portraits(chara));
        // The portrait in AmData[1] is kept so that, after it is replaced and the frame's Destroys
        // have run, it can be compared with null.
        GameObject old = chara.AmData[1].goCharaAnimation;
        chara.ChangeCharaStand(EnumCharaType.Nolmal_2, 2);
        chara.Stop_Animation(2);
        // Destroy only queues the object; this frame empties the queue so the replaced portrait
        // reads as null.
        EngineHost.Frame();
        Print("Portraits", "slot 2 replaced (old gone: " + (old == null) + "), slot 3 stopped: " + Portraits(chara));

        Mini(main);
        #endregion

        #region Save data, then SceneTop again
        // The values are set on this component before saving. The print reads them back through
        // GameDataManager.Instance to show what carried over, and chara == null shows whether the
        // top scene's objects were destroyed.
        data._ResultsNo = 3;
        data._Percentage = 87.5f;
        data.setAllPlayerPrefs();
        Print("GameDataManager", "all results unlocked, level " + Application.loadedLevelName + ", top scene cleared: " + (chara == null)
            + ", carried: _ResultsNo " + GameDataManager.Instance._ResultsNo + ", _Percentage " + GameDataManager.Instance._Percentage);
        // A fresh Managers object holds the new portrait manager, because the old chara may have
        // been destroyed along with the scene.
        main = Scene("SceneTop");
        chara = Characters(new GameObject("Managers"));
        chara.ChangeCharaStand(EnumCharaType.TopScene, 1);
        Print("Portraits", "title after an unlock: " + Portraits(chara));

        UILabel label = new GameObject("Label").AddComponent<UILabel>();
        GameObject entry = new GameObject("PlayerEntry");
        // Add sets the label and input fields while the object is inactive, so both are in place
        // when Awake runs as it is reactivated.
        Guidane_PlayerEntry playerEntry = EngineHost.Add<Guidane_PlayerEntry>(entry, "uil_Label", label, "uiInput_Field", entry.AddComponent<UIInput>());
        EngineHost.Frame();
        // The text is read after the frame, so Start has already run. A name is then written into
        // the label before closing.
        string shown = label.text;
        label.text = "Player One";
        playerEntry.CloseGuidane();
        // 0.8 s of frames lets whatever CloseGuidane started run its course. A Destroy queued in
        // that time makes entry == null true.
        EngineHost.Run(0.8f);
        Print("Guidane_PlayerEntry", "showed \"" + shown + "\", saved \"" + PreviewLabs.PlayerPrefs.GetString("PlayerName", "") + "\", closed: "
            + (entry == null) + ", game buttons released: " + BtnActController.GameButtonFlg);
        #endregion

        #region SceneGallery
        main = Scene("SceneGallery");
        GameObject list = new GameObject("List");
        // Set before Add, because Add reactivates main at its end and that runs the controller's
        // Awake at once.
        data._SceneMoveFlg = true;
        EngineHost.Add<GalleryCintroller>(main, "ParentObj_1", list);
        // Read before any frame runs, so this is the alpha at the moment the controller was added.
        float alpha = GameObject.FindGameObjectWithTag("EffectPanel").transform.FindChild("Effect_Brack(Clone)").GetComponent<UIWidget>().alpha;
        EngineHost.Frame();
        Print("GalleryCintroller", "scene-move flag " + data._SceneMoveFlg + ", fade from alpha " + alpha + ", buttons released: "
            + BtnActController.AppButtonFlg + ", rows " + Rows(list, row => row.transform.FindChild("img").GetComponent<UISprite>().spriteName));
        Mini(main);
        #endregion

        #region SceneGameMain
        main = Scene("SceneGameMain");
        new GameObject("Managers").AddComponent<GameMain>();
        chara = Characters(main);
        EngineHost.Frame();
        chara.ChangeCharaStand(EnumCharaType.Nolmal_1, 1);
        GameObject portrait = chara.AmData[0].goCharaAnimation;
        Animation_Even even = portrait.GetComponent<Animation_Even>();
        // The face name is set directly and FaceChange_InitData is called. face records the sprite
        // before FaceChange_Random can change it.
        even.St_SwitchFace = "Face_Smile";
        even.FaceChange_InitData();
        string face = portrait.GetComponent<UISprite>().spriteName;
        even.FaceChange_Random();
        even.PlaySE("SE_Button");
        // Four calls in a row with no frame between them. The frame after lets queued Destroys and
        // pending Starts run before the portraits are printed.
        for (int i = 0; i < 4; i++)
        {
            even.ChangeAnimation();
        }
        EngineHost.Frame();
        Print("Animation_Even", "face " + face + ", random face kept with no RandomFace: " + portrait.GetComponent<UISprite>().spriteName
            + ", SE_Button playing: " + AudioManager.Instance.transform.FindChild("SE_Button").GetComponent<AudioSource>().isPlaying
            + ", after four ChangeAnimation: " + Portraits(chara));

        GameObject panel = GameObject.FindGameObjectWithTag("MainPanel");
        // SkipCount is set before Guidane's Awake. The panel is the first active object tagged
        // MainPanel.
        Guidane guidane = EngineHost.Add<Guidane>(panel, "SkipCount", 1);
        EngineHost.Frame();
        // Sampled after the frame that ran Guidane's Start, while it is still open.
        bool ads = AdsViewSeting.Instance.blView;
        GameMain.GameMainFlg = false;
        // One EndAnimeTarget gets its event name through Add and calls EndEvent; the other passes
        // the name to EndEvent_SetString. The next frame runs the Destroys queued by either.
        EngineHost.Add<EndAnimeTarget>(new GameObject("Effect1"), "stEndEvent", "CloseGuidane").EndEvent();
        GameObject effect = new GameObject("Effect2");
        effect.AddComponent<EndAnimeTarget>().EndEvent_SetString("CloseGuidane");
        EngineHost.Frame();
        Print("EndAnimeTarget", "EndEvent and EndEvent_SetString pressed CloseGuidane on MainPanel; effects removed: " + (effect == null));
        EngineHost.Run(0.8f);
        Print("Guidane", "ads shown while open: " + ads + "; after two presses (SkipCount 1) closed: " + (guidane == null)
            + ", ads shown: " + AdsViewSeting.Instance.blView + ", main loop resumed: " + GameMain.GameMainFlg);

        // Set before the camera starts. Each device delivers the 4x3 frame from Picture.
        Application.platform = RuntimePlatform.Android;
        WebCamTexture.devices = new[] { new WebCamDevice("Back", false, Picture(4, 3)), new WebCamDevice("Front", true, Picture(4, 3)) };
        GameObject screen = new GameObject("Quad");
        screen.AddComponent<UITexture>();
        WebCam webCam = EngineHost.Add<WebCam>(new GameObject("WebCam"), "Quad", screen, "Button_A", new GameObject("Button_A"),
            "Button_B", new GameObject("Button_B"), "ViewObj", new[] { screen });
        EngineHost.Frame();
        webCam.StartWebCamera();
        // Each rotation is read right after its camera starts, so the back and front settings can
        // be compared.
        Vector3 back = screen.transform.localRotation.eulerAngles;
        webCam.switchWebCamera();
        Vector3 front = screen.transform.localRotation.eulerAngles;
        webCam.ImgCheck();
        webCam.ReStartCamera();
        webCam.ImgCheck();
        webCam.EndCam();
        // EndCam runs first, then the saved file is opened from persistentDataPath with
        // BigGustave.
        BigGustave.Png png = BigGustave.Png.Open(Path.Combine(Application.persistentDataPath, "PlayerEntry.png"));
        webCam.BackCam();
        // In a frame 4 pixels wide, column 0 mirrors to x = 4 - 1 - 0 = 3. A red pixel there means
        // the saved image was flipped horizontally.
        Print("WebCam", "back camera rotation " + back + ", front " + front + "; saved "
            + png.Width + "x" + png.Height + " PlayerEntry.png, red column at x=" + (png.GetPixel(3, 0).R == 255 ? 3 : 0)
            + " (mirrored), new player: " + GameManager.CameraNewPlayerFlg);
        // Only a front device remains, to test the case with no back camera.
        WebCamTexture.devices = new[] { new WebCamDevice("Front", true, Picture(4, 3)) };
        webCam.StartWebCamera();
        Print("WebCam", "no back camera: buttons released " + BtnActController.AppButtonFlg);
        #endregion
    }

    /// <summary>
    /// Loads a level and builds the panels and camera that each scene holds.
    /// </summary>
    private static GameObject Scene(string name)
    {
        // Tags are set so the scripts' FindGameObjectWithTag calls find these objects. The
        // camera's tag is set in its initializer, before AddComponent wakes its Camera.
        Application.LoadLevel(name);
        new GameObject("EffectPanel").tag = "EffectPanel";
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        return new GameObject("MainPanel") { tag = "MainPanel" };
    }

    private static Animation_Manager Characters(GameObject obj)
    {
        // AddComponent would leave the public AmData array empty. The three-element array set
        // before Awake gives the manager three portrait slots, which Portraits prints in order.
        return EngineHost.Add<Animation_Manager>(obj, "AmData", new Animation_DataLibrary.AnimationDataClass[3]);
    }

    private static void Mini(GameObject main)
    {
        GameObject list = new GameObject("MiniList");
        // The mini gallery fills list. After printing, list and the controller are destroyed, and
        // a frame runs those Destroys so the next region starts without them.
        GalleryCintroller_Mini mini = EngineHost.Add<GalleryCintroller_Mini>(main, "ParentObj_1", list);
        EngineHost.Frame();
        Print("GalleryCintroller_Mini", "rows " + Rows(list, row => row.GetComponent<UISprite>().spriteName));
        Object.Destroy(list);
        Object.Destroy(mini);
        EngineHost.Frame();
    }

    private static string Portraits(Animation_Manager chara)
    {
        // An empty slot, or a portrait destroyed since it was placed, compares equal to null and
        // prints as "-".
        return string.Join(", ", chara.AmData.Select(d => d.goCharaAnimation == null ? "-"
            : d.goCharaAnimation.name + " at " + d.goCharaAnimation.transform.localPosition));
    }

    private static string Rows(GameObject list, Func<GameObject, string> sprite)
    {
        // Enumerating a Transform walks a copy of its children. (Clone) is dropped from the names,
        // and only rows whose name contains OPEN print their AppButtonManager argument and the
        // sprite chosen by the caller.
        return string.Join(", ", list.transform.Cast<Transform>().Select(t => t.name.Replace("(Clone)", "")
            + (t.name.Contains("OPEN") ? " " + t.GetComponent<AppButtonManager>().intArgument + " " + sprite(t.gameObject) : "")
            + " y=" + t.localPosition.y));
    }

    /// <summary>
    /// A camera frame: the left column red, the rest blue.
    /// </summary>
    private static Color[,] Picture(int width, int height)
    {
        Color[,] frame = new Color[width, height];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                // x runs across the width, so Picture(4, 3) makes column 0 give 3 red pixels and
                // the other 9 blue.
                frame[x, y] = x == 0 ? new Color(1, 0, 0) : new Color(0, 0, 1);
            }
        }
        return frame;
    }

    private static TextAsset Csv(string path)
    {
        return new TextAsset(File.ReadAllText(path));
    }

    private static void Print(string part, string result)
    {
        Console.WriteLine(part + ": " + result);
    }
}
