// The start: plays Unity's part for the scripts of src/. It builds in code the objects that each
// scene holds, reads commands one a line from standard input, plays the frames each one needs and
// prints what the screen shows. The first argument, if any, is the persistent folder.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Static state here outlives scene loads: the marker objects made so far and the tab bar of the
/// last scene_Info that was built.
/// </summary>
class Program
{
    /// <summary>
    /// Marker objects by ID, so that track, lose and tap with one ID all reach the same object;
    /// only marker() fills it.
    /// </summary>
    static Dictionary<int, GameObject> markers = new Dictionary<int, GameObject>();
    /// <summary>
    /// Set each time scene_Info is built; swipe waits on its position and show adds its x. Before
    /// the first scene_Info it is null, and a swipe then throws inside Engine.Call, which logs the
    /// error and goes on.
    /// </summary>
    static GameObject bar;

    /// <summary>
    /// Commands made of a whole line. Each finds the first active object carrying that script and
    /// calls its handler; with none active, the ?. makes the command do nothing.
    /// </summary>
    static Dictionary<string, Action> buttons = new Dictionary<string, Action>
    {
        ["tab description"] = () => find<OnClickTab>()?.ClickedDescription(),
        ["tab contact"] = () => find<OnClickTab>()?.ClickedContact(),
        ["tab profile"] = () => find<OnClickTab>()?.ClickedProfile(),
        ["click ar"] = () => find<BackToCamera>()?.GoBackToAR(),
        ["click history"] = () => find<BackToCamera>()?.GoBackToHistory(),
        ["click home"] = () => find<BackToCamera>()?.GoBackToHome(),
        ["click profile"] = () => find<onClickProfileButton>()?.GoToProfileScene(),
        ["click ok"] = () => find<onClickErrMsgButton>()?.onClickOKButton(),
        ["click description"] = () => find<OnClickDescription>()?.Clicked(),
    };

    static void Main(string[] args)
    {
        // The folder is set before main_scene is built, because building it adds InitDB, whose
        // Awake opens the database at once.
        if (args.Length > 0)
        {
            Application.persistentDataPath = args[0];
        }
        // The swipe tests expect the bar at x 540, half of this width, after a swipe to the second
        // of the bar's two parts.
        Screen.width = 1080;
        // Must be set before the first load, since Engine.Load calls it to build every scene.
        Engine.build = build;
        SceneManager.LoadScene("main_scene");
        // One frame runs Start of the new behaviours before the first screen is printed.
        Engine.Frame();
        show();
        string line;
        // Ends at end of input, when ReadLine gives null.
        while ((line = Console.ReadLine()) != null)
        {
            // A command that throws, such as one with a missing or unparsable number, is logged to
            // standard error and the loop goes on; each command is then followed by one frame,
            // which starts the objects a scene load built, and by a screen.
            Engine.Call(() => command(line));
            Engine.Frame();
            show();
        }
    }

    static void command(string line)
    {
        string[] words = line.Split(' ');
        // Button commands contain a space, so the whole line is tried before the first word.
        if (buttons.ContainsKey(line))
        {
            buttons[line]();
            return;
        }
        switch (words[0])
        {
            case "add":
                // Substring(4) drops the "add " prefix; the eight fields follow the order in the
                // usage text. For add GI;;;1;B3;;3; this gives name GI, type 1, stand B3, marker 3
                // and the rest empty; fewer than eight fields throws, and Engine.Call logs it.
                string[] f = line.Substring(4).Split(';');
                // Prints whatever CreateExhibitor returns, on a line of its own.
                Console.WriteLine(InitDB.ds.CreateExhibitor(f[0], f[1], f[2], int.Parse(f[3]), f[4], f[5], int.Parse(f[6]), f[7]));
                break;
            case "load":
                SceneManager.LoadScene(words[1]);
                break;
            case "track":
                // marker() makes the marker on first use; SetStatus then tells each registered
                // handler the old and the new status.
                marker(int.Parse(words[1])).GetComponent<MarkerBehaviour>().SetStatus(TrackableBehaviour.Status.TRACKED);
                break;
            case "lose":
                marker(int.Parse(words[1])).GetComponent<MarkerBehaviour>().SetStatus(TrackableBehaviour.Status.NO_POSE);
                break;
            case "tap":
                // A tap needs no track first, since the marker is made here too; GoToInfo stores
                // the marker ID in LevelLoad and loads scene_Info.
                marker(int.Parse(words[1])).GetComponent<LevelLoad>().GoToInfo();
                break;
            case "swipe":
                swipe(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "pref":
                // The value is the rest of the line after the key and its space, so it may hold
                // spaces: for pref FirstName Max it starts at 4 + 9 + 2 = 15 and is Max.
                PlayerPrefs.SetString(words[1], line.Substring(words[0].Length + words[1].Length + 2));
                break;
            case "wait":
                // Sixty frames a second, rounded: wait 4.9 runs 294 frames, and Main adds one more
                // after the command.
                for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            default:
                Console.WriteLine("usage: add NAME;ADDRESS;URL;TYP;STAND;DESCRIPTION;MARKER;EMAIL | load SCENE | track|lose|tap MARKER | tab description|contact|profile | swipe X1 X2 | click ar|history|home|profile|ok|description | pref KEY VALUE | wait SECONDS");
                break;
        }
    }

    // One finger from x1 to x2 over ten frames, then frames until the bar rests.
    static void swipe(float x1, float x2)
    {
        touch(TouchPhase.Began, x1, 0);
        for (int i = 1; i <= 10; i++)
        {
            // Each Moved frame advances a tenth of the way and reports that tenth as the delta:
            // for swipe 900 300 the finger goes 840, 780, and so on to 300, with deltaX -60 each
            // time.
            touch(TouchPhase.Moved, x1 + (x2 - x1) * i / 10, (x2 - x1) / 10);
        }
        touch(TouchPhase.Ended, x2, 0);
        // Clearing the touches keeps the Ended touch from being seen again in the frames below.
        Input.touches = new Touch[0];
        // still counts frames in a row in which the bar's x did not change; two such frames end
        // the loop, and a bar that keeps moving keeps it running.
        for (int still = 0; still < 2; )
        {
            float x = bar.transform.localPosition.x;
            Engine.Frame();
            still = x == bar.transform.localPosition.x ? still + 1 : 0;
        }
    }

    static void touch(TouchPhase phase, float x, float deltaX)
    {
        // A single finger at height 0; each call sets it and plays exactly one frame.
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 0), deltaPosition = new Vector2(deltaX, 0) } };
        Engine.Frame();
    }

    // The marker of scene_AR with that ID, made the first time it is asked for.
    static GameObject marker(int id)
    {
        if (!markers.ContainsKey(id))
        {
            // The banner is built inactive, so show and Engine.Frame skip it and everything under
            // it; it is handed to BannerInstantiator as myModelPrefab.
            GameObject banner = make("Banner");
            banner.SetActive(false);
            GameObject board = make("Board", banner);
            make("NameText", board).AddComponent<TextMesh>();
            make("NumberText", board).AddComponent<TextMesh>();

            // The tests find the banner at paths such as Marker7/Banner/Board/NameText.
            GameObject m = make("Marker" + id);
            m.AddComponent<MarkerBehaviour>().Marker.MarkerID = id;
            m.AddComponent<BannerInstantiator>().myModelPrefab = banner.transform;
            m.AddComponent<LevelLoad>();
            m.AddComponent<Do_not_destroy_marker>();
            markers[id] = m;
            // One frame runs the new scripts' Start before the caller sets a status or taps.
            Engine.Frame();
        }
        return markers[id];
    }

    /// <summary>
    /// Called by Engine.Load after the objects of the previous scene are removed. A scene not
    /// listed here, such as scene_AR, gets no new objects, so what shows there is what was kept
    /// across the load.
    /// </summary>
    static void build(string scene)
    {
        switch (scene)
        {
            case "main_scene":
                // The object is active, so AddComponent sends Awake at once and InitDB.ds is open
                // before the build goes on.
                make("Database").AddComponent<InitDB>();
                GameObject overlay = make("Loading");
                overlay.AddComponent<Image>();
                overlay.AddComponent<fakeLoading>();
                GameObject spinner = make("Spinner", overlay);
                spinner.AddComponent<Image>();
                // Ten named sprites, frame0 to frame9, so the screen shows which one the spinner's
                // Image holds.
                spinner.AddComponent<GIF_Animation>().sprites = Enumerable.Range(0, 10).Select(i => new Sprite { name = "frame" + i }).ToArray();
                GameObject popup = make("ErrMsgPopUp");
                popup.AddComponent<Image>();
                GameObject ok = label("OK", popup).gameObject;
                // The OK label sits under the popup and is given the popup as the window to hide.
                ok.AddComponent<onClickErrMsgButton>().ErrMsgPopUpWindow = popup;
                break;
            case "scene_Info":
                label("Name").gameObject.AddComponent<Name>();
                label("Typ").gameObject.AddComponent<Typ>();
                label("Standnumber").gameObject.AddComponent<Standnumber>();
                label("MarkerID").gameObject.AddComponent<MarkerID>();
                GameObject description = panel("Content_Description_Panel");
                label("Description", description).gameObject.AddComponent<Description>();
                GameObject contact = panel("Content_Contact_Panel");
                label("ContactInfo", contact).gameObject.AddComponent<ContactInfo>();
                label("URL", contact).gameObject.AddComponent<URL>();

                GameObject profile = panel("Profile_Panel");
                // The profile panel starts hidden, so description and contact show until a tab
                // chooses profile.
                profile.SetActive(false);
                showUserInformation sui = profile.AddComponent<showUserInformation>();
                sui.No_Profile_Panel = panel("No_Profile_Panel", profile);
                label("No_Profile_Text", sui.No_Profile_Panel);
                sui.Profile_Information_Panel = panel("Profile_Information_Panel", profile);
                sui.bcName = label("bcName", sui.Profile_Information_Panel);
                sui.bcAddress = label("bcAddress", sui.Profile_Information_Panel);
                sui.bcEmail = label("bcEmail", sui.Profile_Information_Panel);
                sui.CreateOrUpdateProfileButtonText = label("ProfileButton", profile);
                sui.CreateOrUpdateProfileButtonText.gameObject.AddComponent<onClickProfileButton>();

                OnClickTab oct = make("Tabs").AddComponent<OnClickTab>();
                oct.DescriptionPanel = description;
                oct.ContactPanel = contact;
                oct.ProfilePanel = profile;
                oct.sui = sui;
                oct.DescriptionIcon = icon("DescriptionIcon", oct.gameObject);
                oct.ContactIcon = icon("ContactIcon", oct.gameObject);
                oct.ProfileIcon = icon("ProfileIcon", oct.gameObject);
                make("DescriptionButton").AddComponent<OnClickDescription>();
                SwipeHorizontal swipe = make("Swipe").AddComponent<SwipeHorizontal>();
                swipe.oct = oct;
                swipe.minSwipePercentage = 20;

                // The bar is a child of Tabs, so its x is relative to Tabs; swipe and show read it
                // through the static field.
                bar = make("Bar", oct.gameObject);
                bar.AddComponent<Image>();
                swipeScript touch = bar.AddComponent<swipeScript>();
                barMoving moving = bar.AddComponent<barMoving>();
                touch.objectToMove = bar;
                touch.barMoving = moving;
                moving.moveBar = bar;
                moving.numberOfParts = 2;
                moving.touch = touch;
                moving.onClickScript = oct;

                BackToCamera back = make("Navigation").AddComponent<BackToCamera>();
                // The icons carry an Animation, whose Play does nothing in this host.
                back.cam = icon("CameraButton", back.gameObject).GetComponent<Animation>();
                back.history = icon("HistoryButton", back.gameObject).GetComponent<Animation>();
                break;
            case "history_scene":
                // These scenes build nothing; they print the back key the button stored, so the
                // tests can check it.
                Console.WriteLine("historybackTo: " + PlayerPrefs.GetString("historybackTo"));
                break;
            case "scene_Profile":
                Console.WriteLine("profilebackTo: " + PlayerPrefs.GetString("profilebackTo"));
                break;
        }
    }

    static GameObject make(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root, so its path is just its name.
        o.transform.parent = parent?.transform;
        return o;
    }

    static Text label(string name, GameObject parent = null)
    {
        Text text = make(name, parent).AddComponent<Text>();
        // A label shows its own name until a script writes to it.
        text.text = name;
        return text;
    }

    static GameObject panel(string name, GameObject parent = null)
    {
        GameObject o = make(name, parent);
        o.AddComponent<Image>();
        return o;
    }

    static GameObject icon(string name, GameObject parent)
    {
        GameObject o = panel(name, parent);
        o.AddComponent<Animation>();
        return o;
    }

    static T find<T>()
    {
        // The first active object, in creation order, that carries a T; default, null for a class,
        // when there is none.
        return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    // The scene, then each active object that shows something.
    static void show()
    {
        // The scene name in brackets opens each screen; the tests split the output at it.
        Console.WriteLine("[" + Engine.scene + "]");
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            TextMesh mesh = o.GetComponent<TextMesh>();
            Image image = o.GetComponent<Image>();
            // Text and TextMesh text in quotes, TextMesh size with at most three decimals (1
            // prints as 1), the image color and sprite name, and the bar's x, as in
            // Marker7/Banner/Board/NameText: "ACME" size 1.
            string shown = (text != null ? " \"" + text.text + "\"" : "")
                + (mesh != null ? " \"" + mesh.text + "\" size " + mesh.characterSize.ToString("0.###") : "")
                + (image != null ? " " + image.color + (image.sprite != null ? " " + image.sprite.name : "") : "")
                + (o == bar ? " x " + o.transform.localPosition.x : "");
            // Objects with nothing to show are left out.
            if (shown != "")
            {
                // Newlines become a backslash and n, so each object keeps to one line.
                Console.WriteLine("  " + path(o.transform) + ":" + shown.Replace("\n", "\\n"));
            }
        }
    }

    static string path(Transform t)
    {
        // Names from the root down, joined by slashes, as in Loading/Spinner.
        return t.parent == null ? t.gameObject.name : path(t.parent) + "/" + t.gameObject.name;
    }
}
