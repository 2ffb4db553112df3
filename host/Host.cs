// Does Unity's part for the game's scripts: builds each scene's objects, runs frames of 1/60 s and turns
// typed commands into taps, keys, touches and contacts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the game from typed commands, one a line, starting at the MainMenu scene.
/// </summary>
public class Host
{
    /// <summary>
    /// Printed before the opening lines, and again whenever a command is unknown or its words
    /// cannot be read.
    /// </summary>
    public const string Usage = "Commands: click HANDLER [N], wait S, key Escape, touch X Y, drag X Y, lift, enter TAG, leave TAG, hit TAG, show";
    /// <summary>
    /// Each second of wait is this many frames, and each frame is 1/60 s before Time.timeScale
    /// scales it.
    /// </summary>
    const int FramesPerSecond = 60;

    /// <summary>
    /// Array lengths as the scripts index them; AdsSetting has 3 in the menu and 6 in game.
    /// </summary>
    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> {
        { "Jet", 4 }, { "Tag", 4 }, { "Statistics", 4 }, { "AdsQuite", 3 }, { "AdsSetting", 6 }, { "AdsPause", 6 }, { "AdsComplete", 6 },
        { "AdsFail", 6 }, { "levelButtons", 9 }, { "Lock", 9 }, { "Wheels", 3 }, { "playerInitialPositions", 10 }, { "Player", 4 } };

    /// <summary>
    /// Components that a field's object holds beside the one the field's type names.
    /// </summary>
    static readonly Dictionary<string, Type> Extras = new Dictionary<string, Type> {
        { "Tag", typeof(Text) }, { "Wheels", typeof(Animator) }, { "Altitude", typeof(Animator) },
        { "P1_LevelsButton", typeof(Animator) }, { "P2_LevelsButton", typeof(Animator) }, { "P3_LevelsButton", typeof(Animator) } };

    /// <summary>
    /// The button field that each handler is wired to, by handler or by handler and number; {0} is
    /// the number less one.
    /// </summary>
    static readonly Dictionary<string, string> Buttons = new Dictionary<string, string> {
        { "Func_JetSelect", "btnContinue" }, { "Buy_Func", "BtnBuy" }, { "Func_Next_Jet", "BtnNextJet" },
        { "Func_Previous_Jet", "Btn_PreviousJet" }, { "btn_LevelUP", "btn_Up" }, { "btn_LevelDown", "btn_Down" },
        { "Func_UnlockAllLevels", "btn_UnlockLevels" }, { "Func_LoadLevel", "levelButtons[{0}]" },
        { "func_LockButtonClick", "Lock[{0}]" }, { "Func_Music 1", "MusicOn" }, { "Func_Music 2", "MusicOff" },
        { "Func_Sound 1", "SoundOn" }, { "Func_Sound 2", "SoundOff" } };

    /// <summary>
    /// Build sets this, and Wire reads it to size AdsSetting.
    /// </summary>
    public string scene;
    /// <summary>
    /// Main stops reading commands once Application.quitting has fired.
    /// </summary>
    public bool quit;
    /// <summary>
    /// What the first frame printed.
    /// </summary>
    public readonly List<string> opening;
    /// <summary>
    /// Build starts a new map for each scene, so Find sees only the objects made for the current
    /// scene, not ones kept from the last.
    /// </summary>
    Dictionary<string, GameObject> named;

    public Host()
    {
        // This must come before Build, so that the new scene's objects are the only ones in
        // Engine.objects.
        Engine.Reset();
        // A new game starts with no instances, as Unity's reload of the scripts leaves it.
        MyGameManager.instance = null;
        AdsManager.Instance = null;
        // A SceneManager.LoadScene call made during a frame comes back here at that frame's end,
        // through Engine.build.
        Engine.build = Build;
        Application.quitting += () => quit = true;
        Build("MainMenu");
        // The first frame runs the menu scripts' Awake and Start; their output is kept rather than
        // printed, so callers of Run can read it too.
        opening = Capture(Frame);
    }

    public static void Main()
    {
        Host host = new Host();
        Console.WriteLine(Usage);
        host.opening.ForEach(Console.WriteLine);
        string line;
        while (!host.quit && (line = Console.ReadLine()) != null)
        {
            host.Run(line).ForEach(Console.WriteLine);
        }
    }

    /// <summary>
    /// The scene's object of that name, active or not.
    /// </summary>
    public GameObject Find(string name)
    {
        GameObject obj;
        return named.TryGetValue(name, out obj) ? obj : null;
    }

    /// <summary>
    /// Carries out one command and returns what it printed, each line once with its count.
    /// </summary>
    public List<string> Run(string line)
    {
        // Empty words are dropped, so repeated spaces do no harm; a blank line gives no words and
        // falls to the Usage branch.
        return Capture(() => Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
    }

    static List<string> Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Everything written to the console during the action is caught, including Debug.Log and
        // the errors that Call logs.
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // The console is restored even if the action throws.
            Console.SetOut(console);
        }
        // Blank lines are dropped, and equal lines merge in order of first appearance; a message
        // logged in each of the 60 frames of "wait 1" prints once as "message (x60)".
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).GroupBy(l => l)
            .Select(g => g.Count() == 1 ? g.Key : g.Key + " (x" + g.Count() + ")").ToList();
    }

    /// <summary>
    /// wait, key, touch, drag, lift and show run their own frames and return. Click, contact, an
    /// unknown command and a bad argument fall through to one more frame, so whatever a handler set
    /// takes effect.
    /// </summary>
    void Execute(string[] words)
    {
        try
        {
            switch (words.FirstOrDefault())
            {
                case "wait":
                    // The frame count is round(S × 60), so "wait 0.5" runs 30 frames and "wait 0"
                    // runs none.
                    for (int i = 0; i < Math.Round(float.Parse(words[1]) * FramesPerSecond); i++)
                    {
                        Frame();
                    }
                    return;
                case "key":
                    // The key counts for exactly one frame, so GetKeyDown is true only then. An
                    // unknown key name throws ArgumentException and prints Usage.
                    Input.pressed = Enum.Parse<KeyCode>(words[1]);
                    Frame();
                    Input.pressed = null;
                    return;
                case "touch":
                case "drag":
                    Touch(words[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved, new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                    return;
                case "lift":
                    // The touch lifts where it rests; with no touch down, it lifts at the zero
                    // vector.
                    Touch(TouchPhase.Ended, Input.touches.Select(t => t.position).FirstOrDefault());
                    return;
                case "click":
                    // With no number given, the handler gets 0. A numbered field then formats to
                    // index -1, Find returns null, and the interactable check is skipped.
                    Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 0);
                    break;
                case "enter":
                case "leave":
                case "hit":
                    Contact(words[0], words[1]);
                    break;
                case "show":
                    Frame();
                    Show();
                    return;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Only a missing word, a bad number or an unknown key name lands here; an exception
            // thrown inside a script is logged by Call instead.
            Console.WriteLine(Usage);
        }
        Frame();
    }

    static void Frame()
    {
        Engine.Frame(1f / FramesPerSecond);
    }

    /// <summary>
    /// The first touch takes the phase for one frame, then rests where it is or, once ended, goes.
    /// </summary>
    static void Touch(TouchPhase phase, Vector2 position)
    {
        Input.touches = new[] { new Touch { phase = phase, position = position } };
        Frame();
        // A began or moved touch stays down as Stationary, so later frames still see a finger held
        // at the same spot.
        Input.touches = phase == TouchPhase.Ended ? new Touch[0] : new[] { new Touch { phase = TouchPhase.Stationary, position = position } };
    }

    void Click(string handler, int number)
    {
        string field;
        // The numbered entry wins: "Func_Music 2" checks MusicOff. Otherwise the handler's own
        // entry is used, so "Func_LoadLevel 3" checks levelButtons[2].
        if (Buttons.TryGetValue(handler + " " + number, out field) || Buttons.TryGetValue(handler, out field))
        {
            GameObject button = Find(string.Format(field, number - 1));
            // A button that this scene lacks is not checked; the handler is still looked up.
            if (button != null && !button.GetComponent<Button>().interactable)
            {
                Console.WriteLine(button.name + " is not interactable.");
                return;
            }
        }
        // DeclaredOnly keeps inherited members such as Invoke or print from being called as
        // handlers.
        const BindingFlags Handlers = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        // Only scripts on active objects count, so a handler on a hidden panel cannot be reached;
        // among the rest, the first in object order wins.
        MonoBehaviour script = Scripts().FirstOrDefault(s => s.GetType().GetMethod(handler, Handlers) != null);
        if (script == null)
        {
            Console.WriteLine("No button here calls " + handler + ".");
        }
        else
        {
            // Call passes the number only if the handler takes parameters.
            script.Call(handler, number);
        }
    }

    /// <summary>
    /// The flying jet touches an object of that tag: enters or leaves its trigger, or hits it. Each
    /// checkpoint is a new one; the other tags stand for one object each in the scene.
    /// </summary>
    void Contact(string kind, string tag)
    {
        // Build makes all four jets inactive, so this finds one only after a game script has shown
        // it.
        GameObject jet = Scripts().OfType<PlayerScript>().Select(s => s.gameObject).FirstOrDefault();
        if (jet == null)
        {
            Console.WriteLine("No jet is flying.");
            return;
        }
        if (tag == "CrossPoint")
        {
            // Dropping the name makes Add create a fresh checkpoint. Earlier ones stay in
            // Engine.objects, still with their colliders.
            named.Remove(tag);
        }
        // Other tags reuse one object by name, and its BoxCollider is added only once.
        GameObject other = Add(tag, typeof(BoxCollider));
        other.tag = tag;
        if (kind == "hit")
        {
            // SendMessage reaches every script on the jet that has the method, whether public or
            // not.
            jet.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
        }
        else
        {
            jet.SendMessage(kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
        }
    }

    void Show()
    {
        Console.WriteLine("Scene " + scene + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
        // Objects are listed in creation order, including ones kept from an earlier scene.
        foreach (GameObject obj in Engine.objects.Where(o => o.activeSelf && !o.destroyed))
        {
            List<string> parts = new List<string> { obj.name };
            // A w of 1 is the identity rotation, so angles are shown only for turned objects.
            if (obj.transform.localRotation.w != 1)
            {
                parts.Add("turned " + obj.transform.localEulerAngles);
            }
            foreach (Component part in obj.components)
            {
                Text text = part as Text;
                Image image = part as Image;
                AudioSource audio = part as AudioSource;
                Animator animator = part as Animator;
                FlightSystem flight = part as FlightSystem;
                if (text != null)
                {
                    // Disabled text shows only "text off", not its content.
                    parts.Add(text.enabled ? "\"" + text.text + "\"" : "text off");
                }
                if (image != null && !image.enabled)
                {
                    parts.Add("image off");
                }
                // Fill appears only below full, with four decimals, for example "fill 0.2500".
                if (image != null && image.fillAmount < 1)
                {
                    parts.Add("fill " + image.fillAmount.ToString("0.0000"));
                }
                if (part is Button && !((Button)part).interactable)
                {
                    parts.Add("not interactable");
                }
                if (audio != null && audio.volume != 1)
                {
                    parts.Add("volume " + audio.volume);
                }
                // Only looping sounds that are playing show their time; one-shot sounds are not
                // listed.
                if (audio != null && audio.isPlaying && audio.loop)
                {
                    parts.Add("looping, " + audio.time.ToString("0.0") + " s in");
                }
                if (animator != null)
                {
                    parts.Add((animator.enabled ? "animated" : "animator off") + (animator.state == null ? "" : " " + animator.state));
                }
                if (flight != null)
                {
                    parts.Add("speed " + flight.Speed.ToString("0.0") + " at " + obj.transform.position);
                }
            }
            Console.WriteLine(string.Join(", ", parts));
        }
    }

    static IEnumerable<MonoBehaviour> Scripts()
    {
        // The list is built at the moment of the call, so objects a handler adds or destroys do
        // not change it.
        return Engine.objects.Where(o => o.activeSelf && !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    /// <summary>
    /// The scene's object of that name, made if it is not there yet, with those components.
    /// </summary>
    GameObject Add(string name, params Type[] types)
    {
        GameObject obj = Find(name);
        if (obj == null)
        {
            // The GameObject constructor also adds the object to Engine.objects.
            named[name] = obj = new GameObject(name);
        }
        // IsInstanceOfType lets a subclass count, so a BoxCollider already present satisfies
        // Collider and no second one is added.
        foreach (Type type in types.Where(t => !obj.components.Any(t.IsInstanceOfType)))
        {
            obj.AddComponent(type);
        }
        return obj;
    }

    /// <summary>
    /// Fills each object field of the script with the scene's object of that name, and each array
    /// with objects named NAME[i]; every script that names an object shares it.
    /// </summary>
    void Wire(MonoBehaviour script)
    {
        // Only public instance fields declared on the script's own class are filled.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Fields holding numbers, strings and other non-object values are left as they are.
            if (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component)))
            {
                continue;
            }
            if (!field.FieldType.IsArray)
            {
                field.SetValue(script, Part(field.Name, field.Name, type));
                continue;
            }
            // Every array field of a wired script needs an entry in Lengths; "Jet" gets Jet[0] to
            // Jet[3].
            Array array = Array.CreateInstance(type, field.Name == "AdsSetting" && scene == "MainMenu" ? 3 : Lengths[field.Name]);
            for (int i = 0; i < array.Length; i++)
            {
                // Extras goes by field name, so each element gets the same extra component;
                // Tag[2], for example, gets a Text.
                array.SetValue(Part(field.Name + "[" + i + "]", field.Name, type), i);
            }
            field.SetValue(script, array);
        }
    }

    object Part(string name, string field, Type type)
    {
        List<Type> types = new List<Type>();
        if (type != typeof(GameObject))
        {
            types.Add(type);
        }
        // Every button gets an Image, because Off and Show read one.
        if (type == typeof(Button))
        {
            types.Add(typeof(Image));
        }
        if (Extras.ContainsKey(field))
        {
            types.Add(Extras[field]);
        }
        GameObject obj = Add(name, types.ToArray());
        // This returns the first component that fits the type, which may be a subclass of it.
        return type == typeof(GameObject) ? obj : obj.components.First(type.IsInstanceOfType);
    }

    /// <summary>
    /// Builds the scene's objects, wires the scripts and sets what the scene shows at first.
    /// </summary>
    void Build(string sceneName)
    {
        scene = sceneName;
        // The name and the new map are set before any Add, so Wire and Find work against this
        // scene.
        named = new Dictionary<string, GameObject>();
        if (scene == "MainMenu")
        {
            // AdsManager's Awake marks this object kept, so the MyGameManager on it outlives scene
            // loads. When MainMenu is built again, the new copy's AdsManager finds Instance set
            // and destroys its own object at the end of that frame.
            Add("GameManager", typeof(MyGameManager), typeof(AdsManager));
            Add("Canvas", typeof(MainMenu), typeof(JetSelection), typeof(LevelSelection));
            Add("Aeroplan", typeof(RotateOnTouch));
        }
        else
        {
            // Any scene name other than MainMenu builds the game scene.
            Add("CF2-Canvas", typeof(GameStates), typeof(GamePlay));
            for (int i = 0; i < 4; i++)
            {
                GameObject jet = Add("Player[" + i + "]", typeof(PlayerScript), typeof(FlightSystem), typeof(DamageManager), typeof(Rigidbody), typeof(BoxCollider), typeof(CapsuleCollider));
                jet.tag = "Player";
                // A disabled collider is skipped by Physics.SphereCast, so only the box collider
                // counts.
                jet.GetComponent<CapsuleCollider>().enabled = false;
                jet.SetActive(false);
            }
            RaycastSphere sphere = Add("RaycastSphere", typeof(RaycastSphere)).GetComponent<RaycastSphere>();
            sphere.Radius = 2;
            sphere.distance = 50;
            sphere.transform.position = new Vector3(0, -20, 5100);
        }
        // The script list is taken before any wiring, so objects that Wire creates are not wired
        // themselves. This all happens before any frame, so Awake and Start see filled fields.
        named.Values.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().ForEach(Wire);
        if (scene == "MainMenu")
        {
            // Inactive objects are hidden from GameObject.Find until a script shows them.
            Hide("panel_LevelSelection", "panel_JetSelection", "panel_Quit", "panel_Settings", "Panel_loading", "Aeroplan", "P2_LevelsButton", "P3_LevelsButton");
            // These buttons are neither drawn nor clickable, so Click refuses them.
            Off("SoundOff", "MusicOff", "Btn_PreviousJet", "BtnBuy", "btn_Down");
            Find("Tag[0]").GetComponent<Text>().text = "Unlocked";
            for (int i = 1; i < 4; i++)
            {
                // Jets 1 to 3 get the texts "1000", "2000" and "3000", and only jet 0 starts
                // shown.
                Find("Tag[" + i + "]").GetComponent<Text>().text = (i * 1000).ToString();
                Hide("Jet[" + i + "]", "Tag[" + i + "]", "Statistics[" + i + "]");
            }
            for (int i = 0; i < 9; i++)
            {
                // All nine level buttons start closed.
                Find("levelButtons[" + i + "]").GetComponent<Button>().interactable = false;
            }
            Find("LevelLocked").GetComponent<Text>().text = "Level Locked";
            // The text is set but disabled, so Show prints "text off" until a script enables it.
            Find("LevelLocked").GetComponent<Text>().enabled = false;
        }
        else
        {
            Hide("panel_LevelFail", "panel_LevelComplete", "panel_Pause", "panel_Settings", "panel_Loading", "Effect");
            Off("SoundOff", "MusicOff");
            for (int level = 0; level < 10; level++)
            {
                // Level n starts at z = 5000·n, so level 3 starts at (0, 0, 15000).
                Find("playerInitialPositions[" + level + "]").transform.position = new Vector3(0, 0, 5000 * level);
            }
            Find("InstructionText").GetComponent<Text>().enabled = false;
        }
    }

    void Hide(params string[] names)
    {
        foreach (string name in names)
        {
            // Each name must already exist in the scene; a missing one gives a null object here.
            Find(name).SetActive(false);
        }
    }

    /// <summary>
    /// The buttons start hidden and closed.
    /// </summary>
    void Off(params string[] names)
    {
        foreach (string name in names)
        {
            Find(name).GetComponent<Image>().enabled = false;
            // Click reads this flag to refuse the button.
            Find(name).GetComponent<Button>().interactable = false;
        }
    }
}
