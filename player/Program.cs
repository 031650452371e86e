// The engine's part: builds the scenes, loads scene 0 and runs the frames on typed commands,
// one a line, until quit, the end of input or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// Invariant culture makes the Parse calls take a dot as the decimal point and makes show print
// one, whatever the machine's locale.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Register must come first: it fills Engine.scenes, where Load(0) looks up index 0.
Scenes.Register();
Engine.Load(0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words.Length > 0)
        {
            Run(words[0], words.Skip(1).ToArray());
        }
    }
    catch (Exception e)
    {
        // A bad command, argument or name only prints its message; the next line is still read.
        Console.WriteLine(e.Message);
    }
}

static void Run(string command, string[] args)
{
    string rest = string.Join(" ", args);
    switch (command)
    {
        case "frames":
            Frames(args.Length > 0 ? int.Parse(args[0]) : 1);
            break;
        case "wait":
            // Seconds become frames of 0.02 s: "wait 0.5" runs 25. Math.Round rounds halves to
            // even, so 0.03 gives 2 frames and 0.01 gives none.
            Frames((int)Math.Round(double.Parse(args[0]) / 0.02));
            break;
        case "click":
            // The name is every word after the command, so it may hold spaces.
            var button = Find(rest).GetComponent<Button>() ?? throw new ArgumentException(rest + " is no button");
            if (!button.gameObject.activeInHierarchy || !button.interactable)
            {
                throw new ArgumentException(rest + " is inactive or not interactable");
            }
            button.onClick.Invoke();
            Frames(1);
            break;
        case "key":
            // Key names are case-insensitive. Frame clears the keys at its end, so the key is down
            // for this one frame only.
            Input.keys.Add(Enum.Parse<KeyCode>(args[0], true));
            Frames(1);
            break;
        case "touch":
            Input.touchCount = 1;
            Frames(1);
            break;
        case "press":
            Input.mouseHeld = true;
            // Input.Clear does not reset mousePosition, so this position stays for the later
            // release.
            Input.mousePosition = new Vector3(float.Parse(args[0]), float.Parse(args[1]), 0);
            Frames(1);
            break;
        case "release":
            Input.mouseUp = true;
            Frames(1);
            break;
        case "enter":
        case "stay":
        case "exit":
            // "enter" becomes "Enter". The first name holds the trigger, and the second is the
            // object it meets.
            Engine.Trigger(Find(args[0]), Find(args[1]), char.ToUpper(command[0]) + command.Substring(1));
            Frames(1);
            break;
        case "move":
            // The last three words are the position and all words before them are the name: "move
            // my ball 1 2 3" moves "my ball" to (1, 2, 3).
            var at = args.Skip(args.Length - 3).Select(float.Parse).ToArray();
            Find(string.Join(" ", args.SkipLast(3))).transform.position = new Vector3(at[0], at[1], at[2]);
            break;
        case "send":
            Find(args[0]).SendMessage(args[1], args.Length > 2 ? int.Parse(args[2]) : null);
            break;
        case "show":
            Show(Find(rest).transform, "");
            break;
        default:
            throw new ArgumentException("unknown command " + command);
    }
}

static void Frames(int count)
{
    // Stops early once the game quits.
    for (int i = 0; i < count && !Engine.quit; i++)
    {
        Engine.Frame();
    }
}

static GameObject Find(string name) => Scenes.Find(name) ?? throw new ArgumentException("no object named " + name);

// One line per object, indented two more spaces per level, then each child in order.
static void Show(Transform transform, string indent)
{
    var shown = transform.gameObject;
    var parts = new[] { indent + shown.name, shown.activeSelf ? "active" : "inactive", transform.position.ToString() }.ToList();
    parts.AddRange(shown.GetComponents<Component>().Select(Describe).Where(part => part != null));
    Console.WriteLine(string.Join(", ", parts));
    for (int i = 0; i < transform.childCount; i++)
    {
        Show(transform.GetChild(i), indent + "  ");
    }
}

// Unlisted components give null, which Show drops.
static string Describe(Component component) => component switch
{
    Text text => "text \"" + text.text + "\"",
    Image image => "image " + (image.sprite?.name ?? "none") + " alpha " + image.color.a,
    Button button => button.interactable ? "button" : "button not interactable",
    Slider slider => "slider " + slider.value,
    AudioSource audio => "audio " + (audio.clip?.name ?? "none") + (audio.isPlaying ? " playing" : " stopped") + " volume " + audio.volume + " samples " + audio.timeSamples,
    Rigidbody body => "velocity " + body.velocity,
    NavMeshAgent agent => "agent to " + agent.destination + (agent.isStopped ? " stopped" : ""),
    Animator animator => "trigger " + (animator.trigger ?? "none"),
    _ => null
};
