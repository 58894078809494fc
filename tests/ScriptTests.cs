// A test for each part of the game, through the game's scripts as the start joins them, then the
// branches that they rest on. The engine's and the scripts' statics are shared: the tests run one
// at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Prefs = PreviewLabs.PlayerPrefs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every Fact builds its own objects in a freshly loaded scene and checks the game scripts only
/// through their public members, statics, saved prefs and files.
/// </summary>
public class ScriptTests
{
    /// <summary>
    /// Runs before every Fact, because engine and script statics outlive a test. It gives each test
    /// its own empty save folder, a desktop platform, the main scene loaded again and the button
    /// and main-loop flags cleared.
    /// </summary>
    public ScriptTests()
    {
        // A new Guid folder per test keeps files written by one test, such as PlayerPrefs.txt or
        // PlayerEntry.png, from being read by another.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "ScriptTests", Guid.NewGuid().ToString());
        // Platform-dependent branches take their desktop case unless a test sets the platform
        // again, as the Android and iPhone tests do.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.LoadLevel("SceneGameMain");
        // Chained assignment, so all three flags end up false.
        BtnActController.AppButtonFlg = BtnActController.GameButtonFlg = GameMain.GameMainFlg = false;
    }

    /// <summary>
    /// Name and tag match, so scripts that look an object up by the MainCamera, MainPanel or
    /// EffectPanel tag find this one.
    /// </summary>
    private static GameObject Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag };
    }

    /// <summary>
    /// AmData starts as three empty slots. The tests below expect position 0 or 1 to fill slot 0,
    /// position 2 slot 1, and position 3 slot 2.
    /// </summary>
    private static Animation_Manager Characters()
    {
        return EngineHost.Add<Animation_Manager>(new GameObject("Chara"), "AmData", new Animation_DataLibrary.AnimationDataClass[3]);
    }

    /// <summary>
    /// Finds the black overlay clone under the EffectPanel, or null when the child is missing. The
    /// ?. only covers the child; a missing EffectPanel tag still throws on .transform.
    /// </summary>
    private static GameObject Overlay()
    {
        return GameObject.FindGameObjectWithTag("EffectPanel").transform.FindChild("Effect_Brack(Clone)")?.gameObject;
    }

    [Fact]
    public void CsvReaderLoadsOncePerRun()
    {
        // Cleared first so that this reader really parses; the second reader below then checks
        // that it does not parse again.
        GameManager.CSVLoadFlg = false;
        // Twelve lines of the form "Qi,i,x", Q0 to Q11.
        string question = string.Concat(Enumerable.Range(0, 12).Select(i => "Q" + i + "," + i + ",x\n"));
        EngineHost.Add<CSVReader>(new GameObject("CSV"), "CSV_Question", new TextAsset(question),
            "CSV_Results", new TextAsset("A,1,2\r\nB\r\n"), "CSV_NameList", new TextAsset("Ann"));
        string[,,] text = GameManager.LoadText;
        // Q6 lands at [1,1] because 6 = 1·5 + 1. So rows fill five per first index, only Q0 to Q9
        // fit in the 2 by 5 table, and only the first two columns are kept.
        Assert.Equal(new[] { 2, 5, 2 }, new[] { text.GetLength(0), text.GetLength(1), text.GetLength(2) });
        Assert.Equal(new[] { "Q6", "6" }, new[] { text[1, 1, 0], text[1, 1, 1] });
        // Rows split on \r\n as well. The short row B is padded with empty strings up to the three
        // columns of row A.
        Assert.Equal(new[,] { { "A", "1", "2" }, { "B", "", "" } }, GameManager.LoadResultsText);
        Assert.Equal(new[,] { { "Ann" } }, GameManager.LoadNameListText);

        EngineHost.Add<CSVReader>(new GameObject("CSV2"), "CSV_Question", new TextAsset("other"));
        // The same array instance must come back, so the "other" text was not loaded over it.
        Assert.Same(text, GameManager.LoadText);
    }

    [Fact]
    public void ChangeCharaStandPlacesAndReplacesPortraits()
    {
        Animation_Manager chara = Characters();
        // Type_C in position 2 fills slot 1 with a Results_3 clone, placed under the manager at x
        // = 320.
        chara.ChangeCharaStand(EnumCharaType.Type_C, 2);
        GameObject first = chara.AmData[1].goCharaAnimation;
        Assert.Equal("CharaAnimation2_Results_3(Clone)", first.name);
        Assert.Same(chara.transform, first.transform.parent);
        Assert.Equal(new Vector3(320, 0, 0), first.transform.localPosition);

        // Placing a portrait again in an occupied position destroys the old one. Unity applies
        // Destroy at the end of the frame, so the == null check comes after Frame.
        chara.ChangeCharaStand(EnumCharaType.RANDOM, 2);
        EngineHost.Frame();
        Assert.True(first == null);
        // RANDOM picks one of the seven Nolmal portraits.
        Assert.Matches(@"^CharaAnimation2_Nolmal_[1-7]\(Clone\)$", chara.AmData[1].goCharaAnimation.name);

        chara.ChangeCharaStand(EnumCharaType.Nolmal_7, 0);
        Assert.Equal(new Vector3(110, -175, 0), chara.AmData[0].goCharaAnimation.transform.localPosition);
        // Stopping clears the slot reference as well as the animation.
        chara.Stop_Animation(0);
        Assert.Null(chara.AmData[0].goCharaAnimation);
    }

    [Fact]
    public void TitlePoseTurnsToTitle2OnceAResultIsUnlocked()
    {
        Animation_Manager chara = Characters();
        chara.ChangeCharaStand(EnumCharaType.TopScene, 1);
        Assert.Equal("CharaAnimation1_Title_1(Clone)", chara.AmData[0].goCharaAnimation.name);
        // Unlocking result 5 switches the TopScene pose from Title_1 to Title_2 the next time it
        // is placed.
        Prefs.SetBool(PrefsDataName._bool_ResultFlg[5], true);
        chara.ChangeCharaStand(EnumCharaType.TopScene, 1);
        Assert.Equal("CharaAnimation1_Title_2(Clone)", chara.AmData[0].goCharaAnimation.name);
    }

    [Fact]
    public void InstanceFindsTheManagerAndOnDestroyRemovesPortraits()
    {
        Animation_Manager chara = Characters();
        // Instance is expected to find the live manager without any registration step in the test.
        Assert.Same(chara, Animation_Manager.Instance);
        chara.ChangeCharaStand(EnumCharaType.Type_A, 3);
        GameObject portrait = chara.AmData[2].goCharaAnimation;
        // Destroying the manager's object also removes the portraits it placed. After the frame,
        // Instance compares equal to null until a new manager is added.
        Object.Destroy(chara.gameObject);
        EngineHost.Frame();
        Assert.True(portrait == null);
        Assert.True(Animation_Manager.Instance == null);
        Assert.Same(Characters(), Animation_Manager.Instance);
    }

    [Fact]
    public void AnimationEventsChangeFacePlaySoundAndSwapEveryFourthCall()
    {
        // The GameManager and a frame come first; the sound check below expects
        // AudioManager.Instance to hold an SE_Button child.
        new GameObject("Managers").AddComponent<GameManager>();
        Animation_Manager chara = Characters();
        EngineHost.Frame();
        chara.ChangeCharaStand(EnumCharaType.Nolmal_1, 1);
        GameObject portrait = chara.AmData[0].goCharaAnimation;
        Animation_Even even = portrait.GetComponent<Animation_Even>();
        even.St_SwitchFace = "Smile";
        // Applies St_SwitchFace to the portrait's own UISprite.
        even.FaceChange_InitData();
        Assert.Equal("Smile", portrait.GetComponent<UISprite>().spriteName);

        even.PlaySE("SE_Button");
        Assert.True(AudioManager.Instance.transform.FindChild("SE_Button").GetComponent<AudioSource>().isPlaying);

        // The first three ChangeAnimation calls keep the portrait. The fourth swaps it for a
        // random Nolmal clone in the same slot.
        for (int i = 0; i < 3; i++)
        {
            even.ChangeAnimation();
        }
        Assert.Same(portrait, chara.AmData[0].goCharaAnimation);
        even.ChangeAnimation();
        Assert.NotSame(portrait, chara.AmData[0].goCharaAnimation);
        Assert.Matches(@"^CharaAnimation1_Nolmal_[1-7]\(Clone\)$", chara.AmData[0].goCharaAnimation.name);
    }

    [Fact]
    public void RandomFaceAndSceneRules()
    {
        GameObject face = new GameObject("Face");
        UISprite sprite = face.AddComponent<UISprite>();
        face.AddComponent<Animation_FaceChange>();
        // Two event components sit on one object. The second is left without fields, so it has no
        // RandomFace list.
        Animation_Even even = EngineHost.Add<Animation_Even>(face, "RandomFace", new[] { "Angry", "Sad" }, "St_SwitchFace", "Smile");
        Animation_Even empty = EngineHost.Add<Animation_Even>(face);
        Characters();

        even.FaceChange_Random();
        Assert.Contains(sprite.spriteName, new[] { "Angry", "Sad" });
        sprite.spriteName = "Kept";
        // With no RandomFace entries, the sprite keeps whatever name it already had.
        empty.FaceChange_Random();
        Assert.Equal("Kept", sprite.spriteName);

        // In SceneResults the random face falls back to St_SwitchFace. ChangeAnimation then keeps
        // the portrait even on the fourth call.
        Application.LoadLevel("SceneResults");
        Animation_Manager chara = Characters();
        chara.ChangeCharaStand(EnumCharaType.Type_B, 1);
        GameObject portrait = chara.AmData[0].goCharaAnimation;
        even.FaceChange_Random();
        Assert.Equal("Smile", sprite.spriteName);
        for (int i = 0; i < 4; i++)
        {
            even.ChangeAnimation();
        }
        Assert.Same(portrait, chara.AmData[0].goCharaAnimation);
    }

    [Fact]
    public void AutoScaleQuadFillsTheCameraView()
    {
        // Orthographic size 5 shows 10 units vertically and 10·width/height horizontally. On a
        // 16:9 screen, for example, x ≈ 17.778, checked to three decimals after one frame.
        Tagged("MainCamera").AddComponent<Camera>().orthographicSize = 5;
        AutoScaleQuad quad = new GameObject("Quad").AddComponent<AutoScaleQuad>();
        EngineHost.Frame();
        Assert.Equal(10f * Screen.width / Screen.height, quad.transform.localScale.x, 3);
        Assert.Equal(10f, quad.transform.localScale.y);
    }

    [Fact]
    public void EndAnimeTargetSendsTheEventToMainPanelAndDestroys()
    {
        Tagged("MainPanel").AddComponent<GameDataManager>();
        Prefs.SetString("PlayerName", "Ann");
        // EndEvent sends stEndEvent to the MainPanel object, whose GameDataManager clears the
        // prefs. The effect is then destroyed, which shows only after the frame.
        EndAnimeTarget effect = EngineHost.Add<EndAnimeTarget>(new GameObject("Effect"), "stEndEvent", "deleteAllPlayerPrefs");
        effect.EndEvent();
        EngineHost.Frame();
        Assert.Equal("none", Prefs.GetString("PlayerName", "none"));
        Assert.True(effect == null);

        Prefs.SetString("PlayerName", "Ann");
        // With blDestroyFlg false and no event named, EndEvent leaves the saved name alone and the
        // object survives. EndEvent_SetString names the event at call time instead.
        EndAnimeTarget kept = EngineHost.Add<EndAnimeTarget>(new GameObject("Effect"), "blDestroyFlg", false);
        kept.EndEvent();
        Assert.Equal("Ann", Prefs.GetString("PlayerName", "none"));
        kept.EndEvent_SetString("deleteAllPlayerPrefs");
        EngineHost.Frame();
        Assert.Equal("none", Prefs.GetString("PlayerName", "none"));
        Assert.False(kept == null);
    }

    [Fact]
    public void GalleryBuildsOpenAndClosedRowsAndStopsTweensOnDestroy()
    {
        Tagged("EffectPanel");
        new GameObject("Data").AddComponent<GameDataManager>();
        // Set only so the test can see that adding the gallery clears it.
        GameDataManager.Instance._SceneMoveFlg = true;
        // Only result 1 is unlocked, so only the second of the six rows should be OPEN.
        Prefs.SetBool(PrefsDataName._bool_ResultFlg[1], true);
        GameObject list = new GameObject("List");
        GalleryCintroller gallery = EngineHost.Add<GalleryCintroller>(new GameObject("Gallery"), "ParentObj_1", list);
        Assert.False(GameDataManager.Instance._SceneMoveFlg);
        // Adding the gallery places the black overlay at full alpha before any frame runs.
        Assert.Equal(1f, Overlay().GetComponent<UIWidget>().alpha);
        EngineHost.Frame();

        Transform[] rows = list.transform.Cast<Transform>().ToArray();
        // Strips the 7-character "Gallery" and the 7-character "(Clone)". For example,
        // "GalleryOPEN(Clone)" has 18 characters, giving Substring(7, 4) = "OPEN".
        Assert.Equal(new[] { "CLOSE", "OPEN", "CLOSE", "CLOSE", "CLOSE", "CLOSE" }, rows.Select(r => r.name.Substring(7, r.name.Length - 14)));
        // The unlocked row at index 1 carries argument 2 and the sprite GalleryButton2, so the
        // numbering starts at 1.
        Assert.Equal(2, rows[1].GetComponent<AppButtonManager>().intArgument);
        Assert.Equal("GalleryButton2", rows[1].FindChild("img").GetComponent<UISprite>().spriteName);
        Assert.Equal(-475f, rows[5].localPosition.y);
        Assert.True(BtnActController.AppButtonFlg);

        // The tween must be gone two frames after the gallery is destroyed: one frame for the
        // gallery's own destruction, one for any Destroy issued during it.
        iTween tween = new GameObject("Tween").AddComponent<iTween>();
        Object.Destroy(gallery.gameObject);
        EngineHost.Frame();
        EngineHost.Frame();
        Assert.True(tween == null);
    }

    [Fact]
    public void MiniGalleryNamesUnlockedRowsByLetter()
    {
        // Unlocking index 3 gives row 3 the sprite ResultList_D, the fourth letter for the fourth
        // row. The row sits at y = -270, while the locked rows stay CLOSE clones.
        Prefs.SetBool(PrefsDataName._bool_ResultFlg[3], true);
        GameObject list = new GameObject("List");
        EngineHost.Add<GalleryCintroller_Mini>(new GameObject("Gallery"), "ParentObj_1", list);
        EngineHost.Frame();
        Transform[] rows = list.transform.Cast<Transform>().ToArray();
        Assert.Equal("ResultList_D", rows[3].GetComponent<UISprite>().spriteName);
        Assert.Equal(-270f, rows[3].localPosition.y);
        Assert.Equal(5, rows.Count(r => r.name == "GalleryCLOSE(Clone)"));
    }

    [Fact]
    public void SaveDataIsClearedOrFullyUnlocked()
    {
        GameObject obj = new GameObject("Data");
        obj.AddComponent<GameDataManager>();
        GameDataManager.Instance._ResultsNo = 4;
        Prefs.SetString("PlayerName", "Ann");
        // Flush writes the file first, so the folder has something that deleteAllPlayerPrefs must
        // remove.
        Prefs.Flush();
        GameDataManager.Instance.deleteAllPlayerPrefs();
        Assert.Equal("none", Prefs.GetString("PlayerName", "none"));
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath));

        // Sets every result flag and writes tab-separated values such as ResultValue06 = 60. It
        // then loads SceneTop, which destroys this object, while GameDataManager.Instance still
        // reports _ResultsNo 4.
        obj.GetComponent<GameDataManager>().setAllPlayerPrefs();
        Assert.All(PrefsDataName._bool_ResultFlg, key => Assert.True(Prefs.GetBool(key, false)));
        Assert.Contains("ResultValue06\t60", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
        Assert.Equal("SceneTop", Application.loadedLevelName);
        Assert.True(obj == null);
        Assert.Equal(4, GameDataManager.Instance._ResultsNo);
    }

    [Fact]
    public void GameManagerRegistersSoundsOnceAndFadesTheOverlay()
    {
        new GameObject("Managers").AddComponent<GameManager>();
        new GameObject("Managers").AddComponent<GameMain>();
        EngineHost.Frame();
        // After one frame, five AudioSources exist in the scene; BGM_Top plays at 0.8 volume and
        // loops.
        Assert.Equal(5, Object.FindObjectsOfType(typeof(AudioSource)).Length);
        AudioSource top = AudioManager.Instance.transform.FindChild("BGM_Top").GetComponent<AudioSource>();
        Assert.Equal((0.8f, true, "BGM_Top"), (top.volume, top.loop, top.clip.name));
        Assert.True(GameManager.GamePlayFlg);

        // Without the MainPanel and EffectPanel tags, Brack_IN creates no EndAnimeTarget.
        GameManager.Brack_IN();
        Assert.Empty(Object.FindObjectsOfType(typeof(EndAnimeTarget)));
        Tagged("MainPanel");
        Tagged("EffectPanel");
        GameManager.Brack_IN();
        UIWidget overlay = Overlay().GetComponent<UIWidget>();
        // The 0.45 to 0.55 range at 0.4 s fits a fade that ends near 0.8 s. The overlay is gone by
        // 0.85 s in total.
        EngineHost.Run(0.4f);
        Assert.InRange(overlay.alpha, 0.45f, 0.55f);
        EngineHost.Run(0.45f);
        Assert.True(overlay == null);

        // Brack_OUT starts its overlay at alpha 0 and removes it within the same 0.85 s.
        GameManager.Brack_OUT();
        overlay = Overlay().GetComponent<UIWidget>();
        Assert.Equal(0f, overlay.alpha);
        EngineHost.Run(0.85f);
        Assert.True(overlay == null);
    }

    [Fact]
    public void GuidaneClosesAfterSkipCountAndReleasesGameButtons()
    {
        GameObject obj = new GameObject("Guide");
        // With SkipCount 2, the first two CloseGuidane calls only count down, and even a full
        // second later the object remains.
        Guidane guide = EngineHost.Add<Guidane>(obj, "SkipCount", 2);
        EngineHost.Frame();
        // Opening the guide hides the ad view until the guide closes.
        Assert.False(AdsViewSeting.Instance.blView);
        guide.CloseGuidane();
        guide.CloseGuidane();
        EngineHost.Run(1);
        Assert.False(obj == null);

        // The third call starts closing: app buttons lock at once, and the object is destroyed
        // between 0.7 s and 0.8 s. Ads, app buttons and game buttons then return, and with no
        // GameMain present GameMainFlg stays false.
        guide.CloseGuidane();
        Assert.False(BtnActController.AppButtonFlg);
        EngineHost.Run(0.7f);
        Assert.False(obj == null);
        EngineHost.Run(0.1f);
        Assert.True(obj == null);
        Assert.True(AdsViewSeting.Instance.blView);
        Assert.True(BtnActController.AppButtonFlg);
        Assert.True(BtnActController.GameButtonFlg);
        Assert.False(GameMain.GameMainFlg);
    }

    [Fact]
    public void GuidaneInsideTheGameResumesTheMainLoop()
    {
        new GameObject("Main").AddComponent<GameMain>();
        Guidane guide = new GameObject("Guide").AddComponent<Guidane>();
        EngineHost.Frame();
        guide.CloseGuidane();
        // With a GameMain present, closing resumes the main loop instead of enabling the game
        // buttons.
        EngineHost.Run(0.8f);
        Assert.True(GameMain.GameMainFlg);
        Assert.False(BtnActController.GameButtonFlg);
    }

    [Fact]
    public void PlayerEntryShowsAndSavesTheName()
    {
        UILabel label = new GameObject("Label").AddComponent<UILabel>();
        GameObject obj = new GameObject("Entry");
        Guidane_PlayerEntry entry = EngineHost.Add<Guidane_PlayerEntry>(obj, "uil_Label", label);
        EngineHost.Frame();
        // With no saved name the label shows "Name", and the ad view is hidden while the entry is
        // open.
        Assert.Equal("Name", label.text);
        Assert.False(AdsViewSeting.Instance.blView);

        label.text = "Ann";
        // Closing saves the label text as PlayerName and destroys the entry by 0.8 s. A new entry
        // then shows the saved name.
        entry.CloseGuidane();
        EngineHost.Run(0.8f);
        Assert.True(obj == null);
        Assert.Contains("PlayerName\tAnn", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
        label = new GameObject("Label").AddComponent<UILabel>();
        EngineHost.Add<Guidane_PlayerEntry>(new GameObject("Entry"), "uil_Label", label);
        EngineHost.Frame();
        Assert.Equal("Ann", label.text);
    }

    /// <summary>
    /// Each bool becomes a device named Cam0, Cam1 and so on. All devices share one 3 by 2 frame,
    /// and one frame runs before the objects are returned.
    /// </summary>
    private static (WebCam cam, GameObject quad, GameObject view) WebCamScene(params bool[] facings)
    {
        Color[,] frame = new Color[3, 2];
        // The pixel x = 0, y = 1 is the only red one. The PNG is expected to show it at (0,0) on
        // desktop, because PNG rows run top-down, and at (2,0) when mirrored, since 3 − 1 − 0 = 2.
        frame[0, 1] = new Color(1, 0, 0);
        WebCamTexture.devices = facings.Select((front, i) => new WebCamDevice("Cam" + i, front, frame)).ToArray();
        GameObject quad = new GameObject("Quad");
        quad.AddComponent<UITexture>();
        GameObject view = new GameObject("View");
        WebCam cam = EngineHost.Add<WebCam>(new GameObject("WebCam"), "Quad", quad, "Button_A", new GameObject("A"),
            "Button_B", new GameObject("B"), "ViewObj", new[] { view });
        EngineHost.Frame();
        return (cam, quad, view);
    }

    private static BigGustave.Png Saved()
    {
        return BigGustave.Png.Open(Path.Combine(Application.persistentDataPath, "PlayerEntry.png"));
    }

    [Fact]
    public void WebCamShowsSwitchesPausesAndSavesThePhoto()
    {
        var (cam, quad, view) = WebCamScene(true, false);
        Assert.False(view.activeSelf);
        // Starting shows the view and plays a feed. Switching stops it and plays the other device.
        // ImgCheck pauses the feed and ReStartCamera resumes it.
        cam.StartWebCamera();
        WebCamTexture back = (WebCamTexture)quad.GetComponent<UITexture>().mainTexture;
        Assert.True(back.isPlaying);
        Assert.True(view.activeSelf);
        cam.switchWebCamera();
        WebCamTexture front = (WebCamTexture)quad.GetComponent<UITexture>().mainTexture;
        Assert.False(back.isPlaying);
        Assert.True(front.isPlaying);
        cam.ImgCheck();
        Assert.False(front.isPlaying);
        cam.ReStartCamera();
        Assert.True(front.isPlaying);

        // EndCam saves the current frame as a 3 by 2 PNG, stops the feed, hides the view, sets
        // CameraNewPlayerFlg and clears CameraDefaultPlayerFlg.
        cam.EndCam();
        BigGustave.Png png = Saved();
        Assert.Equal((3, 2), (png.Width, png.Height));
        Assert.Equal(255, png.GetPixel(0, 0).R);
        Assert.False(front.isPlaying);
        Assert.False(view.activeSelf);
        Assert.True(GameManager.CameraNewPlayerFlg);
        Assert.False(GameManager.CameraDefaultPlayerFlg);

        cam.StartWebCamera();
        cam.BackCam();
        Assert.False(((WebCamTexture)quad.GetComponent<UITexture>().mainTexture).isPlaying);

        cam.StartWebCamera();
        WebCamTexture feed = (WebCamTexture)quad.GetComponent<UITexture>().mainTexture;
        // Destroying the WebCam object stops its feed and destroys the texture within one frame.
        Object.Destroy(cam.gameObject);
        EngineHost.Frame();
        Assert.False(feed.isPlaying);
        Assert.True(feed == null);
    }

    [Fact]
    public void WebCamMirrorsTheAndroidFrontCameraAndLogsAMissingOne()
    {
        Application.platform = RuntimePlatform.Android;
        var (cam, quad, _) = WebCamScene(true);
        // Console output is captured only around StartWebCamera and restored at once, so later
        // output is not lost.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        cam.StartWebCamera();
        Console.SetOut(console);
        // With a single device, starting logs this message, releases the app buttons and assigns
        // no texture.
        Assert.Contains("Webカメラが検出できませんでした", log.ToString());
        Assert.True(BtnActController.AppButtonFlg);
        Assert.Null(quad.GetComponent<UITexture>().mainTexture);

        // The true argument rotates the quad to (-180, 0, -90); switching afterwards still starts
        // a feed.
        cam.PlayWebCamera(true);
        Assert.Equal(new Vector3(-180, 0, -90), quad.transform.localRotation.eulerAngles);
        cam.switchWebCamera();
        Assert.True(((WebCamTexture)quad.GetComponent<UITexture>().mainTexture).isPlaying);
        cam.EndCam();
        Assert.Equal(255, Saved().GetPixel(2, 0).R);
    }

    [Fact]
    public void WallSpriteIsSetInAwake()
    {
        GameObject wall = new GameObject("Wall");
        // The sprite is set in Awake, so no frame is needed. On the desktop platform the Android
        // name is used.
        EngineHost.Add<wallApp_Setting>(wall, "thisUis", wall.AddComponent<UISprite>(), "stWalluisName_Android", "Wall_A");
        Assert.Equal("Wall_A", wall.GetComponent<UISprite>().spriteName);

        // On IPhonePlayer the IOS sprite name wins over the Android one.
        Application.platform = RuntimePlatform.IPhonePlayer;
        wall = new GameObject("Wall");
        EngineHost.Add<wallApp_Setting>(wall, "thisUis", wall.AddComponent<UISprite>(), "stWalluisName_Android", "Wall_A",
            "stWalluisName_IOS", "Wall_I");
        Assert.Equal("Wall_I", wall.GetComponent<UISprite>().spriteName);
    }
}
