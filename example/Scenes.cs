// The host's part: each scene built in code the way its scene file would have set it up (the scene
// files are not here). Sprites and clips are named blank placeholders. See ../../shared/scenes.md.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The names must match those passed to Engine.Load or Application.LoadLevel. Registering a
    /// name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Title", Title);
        Engine.Register("StageSelect", StageSelect);
        Engine.Register("mainScene", MainScene);
        Engine.Register("Result", Result);
        Engine.Register("MusicInfoCreate", MusicInfoCreate);
        Engine.Register("PatternCreate", PatternCreate);
    }

    private static void Title()
    {
        Make("Main Camera", null, typeof(Camera));
        Sprite(Make("TitleLogo", null, typeof(SpriteRenderer), typeof(TitleLogo)), "TitleLogo").transform.position = new Vector3(0, 2, 0);
        Make("TitleMain", null, typeof(TitleMain));
        Panel(Canvas());
    }

    private static void StageSelect()
    {
        // SystemObject returns the "Musics" child that holds MusicManager, not the SystemObject
        // root, so Musics is added beside MusicManager.
        GameObject musics = SystemObject();
        TextAsset info = Data("musicinfo.txt");
        // One 60-second clip is made per comma-separated entry of musicinfo.txt. For example,
        // "a,b,c" gives Music0 to Music2. A trailing comma adds one more clip for the empty entry.
        AudioClip[] clips = Enumerable.Range(0, info.text.Split(',').Length).Select(i => new AudioClip("Music" + i, 60f)).ToArray();
        var songs = Add<Musics>(musics, ("musics", clips));
        // Make and Add attach only the listed types, so an AudioSource exists here only if a
        // RequireComponent on MusicManager or Musics brought one in. Otherwise this is null.
        AudioSource audio = musics.GetComponent<AudioSource>();
        Add<MusicInfoLoader>(Make("MusicInfoLoader"), ("infoData", info));

        Transform canvas = Canvas();
        Make("MusicTitle", canvas, typeof(RectTransform), typeof(Text), typeof(MusicTitle));
        GameObject stars = Make("Difficulity", canvas, typeof(RectTransform), typeof(DifficulityStar));
        // The five stars sit at local x positions 0 to 4 under the Difficulity object.
        for (int i = 0; i < 5; i++)
        {
            Make("Star", stars.transform, typeof(RectTransform), typeof(Image)).transform.localPosition = new Vector3(i, 0, 0);
        }
        // Prev and Next share one component type and differ only in the step passed to
        // MusicSelect, which is -1 or +1.
        Wire<SelectButton>(ButtonObject("Prev", canvas), b => b.MusicSelect(-1), ("music", songs));
        Wire<SelectButton>(ButtonObject("Next", canvas), b => b.MusicSelect(1), ("music", songs));
        Wire<StartButton>(ButtonObject("Start", canvas), b => b.OnClick());

        // This is made at the root and not under the canvas, because it becomes a prefab later:
        // the Close and Marker buttons are built first so that Engine.Prefab takes them out of the
        // scene with it.
        GameObject contents = Make("MarkerSelectorContents", null, typeof(RectTransform));
        GameObject close = ButtonObject("Close", contents.transform);
        foreach (int i in new[] { 0, 1 })
        {
            // The foreach variable is fresh on each pass, so Marker0's listener calls
            // SelectMarker(0) and Marker1's calls SelectMarker(1).
            Wire<MakerSelecter>(ButtonObject("Marker" + i, contents.transform), b => b.SelectMarker(i));
        }
        // The component and its fields are set before the object becomes a prefab. An instantiated
        // copy then has endButton and contents remapped to its own children.
        Add<MarkerSelectorContents>(contents, ("endButton", close.GetComponent<Button>()), ("contents", contents.transform));
        GameObject window = Make("MarkerSelectWindow", null, typeof(RectTransform), typeof(Image), typeof(ScrollRect));
        // The window's contents field holds the prefab, not a live object, and the window itself
        // becomes a prefab in the next call.
        Add<MarkerSelectWindow>(window, ("WINDOW_OPEN_TIME", 0.3f), ("contents", Engine.Prefab(contents)));

        GameObject marker = ButtonObject("Marker", canvas);
        Make("MarkerName", marker.transform, typeof(RectTransform), typeof(Text));
        Wire<SelectWindowOpener>(marker, b => b.WindowOpen(),
            ("images", Markers()), ("name", new[] { "Circle", "Star" }), ("window", Engine.Prefab(window)));
        Add<MusicFader>(Make("Volume", canvas, typeof(RectTransform)), ("audio", audio));
        // Only this scene gives the panel's Fader an audio source. The other scenes leave it null.
        Panel(canvas, audio);
    }

    private static void MainScene()
    {
        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(ScreenCoord));
        SystemObject();
        Make("MainGame", null, typeof(MainGame));
        GameObject rdy = Sprite(Make("Rdy", null, typeof(SpriteRenderer), typeof(IntroMessageRdy)), "Rdy");
        Add<GameIntro>(Make("GameIntro"), ("rdy", Engine.Prefab(rdy)));
        Make("BeatManager", null, typeof(BeatManager));
        GameObject ripple = Sprite(Make("Ripple", null, typeof(SpriteRenderer)), "Ripple");
        // The ripple's fields are set while it is still in the scene, and the next line turns it
        // into the prefab that BackGround receives.
        Add<Ripple>(ripple, ("MAX_SIZE", 6f), ("RIPPLE_TIME", 1f));
        Add<BackGround>(Make("BackGround"), ("mainCamera", camera.GetComponent<Camera>()), ("ripple", Engine.Prefab(ripple)));

        GameObject effect = Make("SuccessEffect", null, typeof(ParticleSystem), typeof(SuccessEffect));
        effect.GetComponent<ParticleSystem>().duration = 0.5f;
        effect.GetComponent<ParticleSystem>().startLifetime = 0.5f;
        // The return value is not needed because Prefab returns the same object. The call still
        // takes the effect out of the scene, and effect now refers to the prefab that Notes is
        // given.
        Engine.Prefab(effect);
        // There are ten digit sprites named "0" to "9", and both the note numbers and the combo
        // counter share them.
        Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString())).ToArray();
        // One note prefab is made per marker sprite and named after it. Each has a timing ring and
        // a two-digit number child, and Prefab is called last so those children leave the scene
        // with it.
        GameObject[] notes = Markers().Select(marker =>
        {
            GameObject note = Sprite(Make("Note", null, typeof(SpriteRenderer)), marker.name);
            Add<Notes>(note, ("successEffect", effect));
            Sprite(Make("TimingRing", note.transform, typeof(SpriteRenderer), typeof(TimingRing)), "TimingRing");
            Digits(Make("No", note.transform, typeof(SpriteNoMgr)), 2).GetComponent<SpriteNoMgr>().noSprite = digits;
            return Engine.Prefab(note);
        }).ToArray();
        GameObject manager = Make("NoteManager", null, typeof(NoteManager));
        // NotesCreater and PatternLoader live on the same NoteManager object as NoteManager
        // itself.
        Add<NotesCreater>(manager, ("noteObj", notes));
        Add<PatternLoader>(manager, ("ptn", Data("pattern.txt")));
        Make("Player", null, typeof(Player));
        // The combo counter has three digit renderers and sits at world (7, 4).
        GameObject combo = Digits(Make("Combo", null, typeof(ComboViewer)), 3);
        combo.transform.position = new Vector3(7, 4, 0);
        combo.GetComponent<ComboViewer>().noSprite = digits;
        Panel(Canvas());
    }

    private static void Result()
    {
        Transform canvas = Canvas();
        Make("ClickCount", canvas, typeof(RectTransform), typeof(Text), typeof(ScoreClickBubble));
        Make("AllCount", canvas, typeof(RectTransform), typeof(Text), typeof(ScoreAllBubble));
        GameObject click = Make("ClickToSelect", canvas, typeof(RectTransform), typeof(Text));
        click.GetComponent<Text>().text = "Click to select";
        // The obj field points at the "Click to select" text built just above.
        Add<ResultMain>(Make("ResultMain", canvas, typeof(RectTransform)), ("obj", click));
        Panel(canvas);
    }

    private static void MusicInfoCreate()
    {
        Make("Main Camera", null, typeof(Camera));
        SystemObject();
        // This scene gets a single clip, Music0, and clipNo 0 selects it.
        Add<MusicInfoCreater>(Make("MusicInfoCreater"), ("clips", new[] { new AudioClip("Music0", 60f) }), ("clipNo", 0));
    }

    private static void PatternCreate()
    {
        Make("Main Camera", null, typeof(Camera));
        GameObject dummy = Sprite(Make("dummynote", null, typeof(SpriteRenderer)), "Marker0");
        // The pattern editor receives a prefab sprite named "Marker0" as its note.
        Add<PatternCreate>(Make("PatternCreate"), ("note", Engine.Prefab(dummy)));
    }

    /// <summary>
    /// The GameObject constructor already adds the object to the current scene. SetParent with
    /// false keeps its local position at zero under the parent, and a null parent leaves it at the
    /// root.
    /// </summary>
    private static GameObject Make(string name, Transform parent = null, params Type[] types)
    {
        var made = new GameObject(name, types);
        made.transform.SetParent(parent, false);
        return made;
    }

    /// <summary>Adds the component and sets its serialized fields, private ones too, as the scene loader does.</summary>
    private static T Add<T>(GameObject target, params (string field, object value)[] fields) where T : Component
    {
        T added = target.AddComponent<T>();
        foreach (var (field, value) in fields)
        {
            // GetField on T finds public fields and the private fields declared on T itself. A
            // name it cannot find gives null, and the SetValue call on it then throws. The value
            // must be assignable to the field's type.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(added, value);
        }
        return added;
    }

    /// <summary>The editor's wiring: a button whose onClick calls the added component.</summary>
    private static void Wire<T>(GameObject button, Action<T> call, params (string, object)[] fields) where T : Component
    {
        T added = Add<T>(button, fields);
        // The listener closes over this button's own component, so each button calls the component
        // added to it.
        button.GetComponent<Button>().onClick.AddListener(() => call(added));
    }

    /// <summary>
    /// The Image makes each button a Graphic, so "show" lists it.
    /// </summary>
    private static GameObject ButtonObject(string name, Transform parent) =>
        Make(name, parent, typeof(RectTransform), typeof(Image), typeof(Button));

    private static GameObject Sprite(GameObject target, string sprite)
    {
        // A new placeholder sprite carrying only the given name is created for each call.
        target.GetComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        return target;
    }

    private static GameObject Digits(GameObject target, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Every digit child is named "Digit". Their order under the parent is the order of
            // creation.
            Make("Digit", target.transform, typeof(SpriteRenderer));
        }
        return target;
    }

    private static Sprite[] Markers() => new[] { new Sprite("Marker0"), new Sprite("Marker1") };

    /// <summary>
    /// This builds a SystemObject root with a child named "Musics" holding MusicManager, and
    /// returns that child.
    /// </summary>
    private static GameObject SystemObject() =>
        Make("Musics", Make("SystemObject", null, typeof(SystemObject)).transform, typeof(MusicManager));

    private static Transform Canvas() => Make("Canvas", null, typeof(RectTransform)).transform;

    /// <summary>
    /// Without an audio argument, the Fader's audio field is set to null explicitly.
    /// </summary>
    private static void Panel(Transform canvas, AudioSource audio = null) =>
        Add<Fader>(Make("Panel", canvas, typeof(RectTransform), typeof(Image)), ("audio", audio));

    /// <summary>
    /// Reads from a "data" folder beside the executable. File.ReadAllText throws if the file is
    /// absent.
    /// </summary>
    private static TextAsset Data(string file) =>
        new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file)));
}
