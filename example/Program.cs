// The example: plays the game's scenes on the Unity stand-in from commands typed one a line.
// It builds, runs and shows; the game logic is all in src/.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Help = "commands: click NAME | tap X Y | type TEXT (\\b backspace, \\n return) | key NAME | wait SECONDS | "
        + "drive NAME | drive X Z | speed N | send MESSAGE [VALUE] | show | prefs | quit";

    public static void Main(string[] args)
    {
        // Reset comes before the flags because it sets the platform back to WindowsPlayer and the
        // quality level to 3, which would overwrite anything a flag had set.
        Host.Reset();
        // Each flag takes the next argument, and the loop stops one short of the end, so a flag
        // given last with no value is ignored. An unknown platform name or a non-numeric quality
        // throws here, outside the command loop's catch, and ends the run.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
            if (args[i] == "--quality") QualitySettings.SetQualityLevel(int.Parse(args[i + 1]), true);
        }
        // The build list must exist before Begin(0), which loads index 0: the name entry scene,
        // which Scenes.Register adds first.
        Scenes.Register();
        Console.WriteLine(Help);
        Host.Begin(0);
        Show();
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            // The line splits into at most two parts, the command and the rest with its spaces
            // kept. So "type my name" gives "my name", and "tap 10 20" passes "10 20" on to be
            // split again.
            string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            string rest = w.Length > 1 ? w[1] : "";
            // The scene name is taken before the command so that a level change it causes, even
            // one finished during its extra frames, is printed afterwards.
            string scene = Application.loadedLevelName;
            try
            {
                if (!Run(w[0], rest)) Console.WriteLine(Help);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // Only bad numbers and missing arguments land here. "tap 5" splits into one item,
                // so xy[1] is out of range, and "wait soon" fails float.Parse. Any other exception
                // ends the program.
                Console.WriteLine(Help);
            }
            if (Application.loadedLevelName != scene) Console.WriteLine("scene: " + Application.loadedLevelName);
        }
        if (Host.Quit) Console.WriteLine("the game quit");
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Returns false only for an unknown command, which makes Main print the help. Commands that
    /// act on the game fall through to the frame stepping below. wait, show, prefs and quit return
    /// early, and wait does so because it has already run its own frames.
    /// </summary>
    static bool Run(string command, string rest)
    {
        switch (command)
        {
            case "click": Host.Click(rest); break;
            case "tap": string[] xy = rest.Split(' '); Host.Tap(Number(xy[0]), Number(xy[1])); break;
            case "type": Host.Type(rest.Replace("\\b", "\b").Replace("\\n", "\n")); break;
            case "key": Host.Key(rest); break;
            // Host.Run turns seconds into 0.02-second frames, rounding up: "wait 1" runs 50
            // frames, and "wait 0.05" runs 3.
            case "wait": Host.Run(Number(rest)); return true;
            case "drive": Drive(rest.Split(' ')); break;
            case "speed": Speed(Number(rest)); break;
            case "send": Send(rest); break;
            case "show": Show(); return true;
            case "prefs": foreach (var p in PlayerPrefs.All) Console.WriteLine("  " + p.Key + " = " + p.Value); return true;
            case "quit": Host.Quit = true; return true;
            default: return false;
        }
        // A few frames after each command, and on through a level load.
        Host.Frames(5);
        // After a command that started a level load, single frames run until the load ends (an
        // async load takes 60 frames) or the game quits. Then five more run, so the new scene has
        // started before the next command.
        if (!Host.Loading) return true;
        while (Host.Loading && !Host.Quit) Host.Frames(1);
        Host.Frames(5);
        return true;
    }

    /// <summary>The player car's collider, two levels below its body, or null with none in the scene.</summary>
    static Collider PlayerCar()
    {
        return Host.Scene.Where(g => g.active && g.CompareTag("Player")).Select(g => g.collider).FirstOrDefault();
    }

    /// <summary>The player car's body, which holds its rigidbody, or null after saying there is none.</summary>
    static Transform PlayerBody(out Collider car)
    {
        car = PlayerCar();
        if (car == null) Console.WriteLine("no player car here");
        // Two parents up from the Player-tagged collider: collider, then body, then the car root.
        // In Scenes.PlayerCar that root holds the Rigidbody that Speed sets.
        return car == null ? null : car.transform.parent.parent;
    }

    /// <summary>The physics' part: the player car moves onto an object, firing its trigger, or to a place.</summary>
    public static void Drive(params string[] to)
    {
        Transform body = PlayerBody(out Collider car);
        if (body == null) return;
        // One argument names an object to move onto. Two are x and z, and the car keeps its
        // height, so "drive 200 0" puts it at (200, y, 0).
        GameObject target = to.Length == 1 ? Host.Find(to[0]) : null;
        if (to.Length == 1 && target == null) { Console.WriteLine("nothing named " + to[0]); return; }
        body.position = target != null ? target.transform.position : new Vector3(Number(to[0]), body.position.y, Number(to[1]));
        // No physics runs, so entering a trigger is delivered by hand: "drive lapTrigger1" moves
        // the car there and sends OnTriggerEnter with the car's collider. Moving to coordinates
        // never fires a trigger.
        if (target != null && target.collider != null && target.collider.isTrigger) Host.Contact(target, car);
    }

    /// <summary>The physics' part: the player car's velocity, the given units a second the way it faces.</summary>
    public static void Speed(float unitsPerSecond)
    {
        Transform body = PlayerBody(out _);
        if (body == null) return;
        // Forward (0, 0, speed) is turned by the body's rotation, so facing 90 degrees, "speed 10"
        // gives velocity (10, 0, 0).
        body.rigidbody.velocity = body.rotation * new Vector3(0, 0, unitsPerSecond);
    }

    /// <summary>A message broadcast from the scene root, standing in for the scripts of the full game.</summary>
    public static void Send(string rest)
    {
        string[] w = rest.Split(' ');
        object value = null;
        if (w.Length > 1)
        {
            // The value takes the first type that parses, in the order int, float, bool, then
            // string. "3" is int 3, "3.5" a float, "true" a bool and "fast" a string; with no
            // value, null is sent.
            if (int.TryParse(w[1], out int i)) value = i;
            else if (float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) value = f;
            else if (bool.TryParse(w[1], out bool b)) value = b;
            else value = w[1];
        }
        Host.Scene.First().BroadcastMessage(w[0], value);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + ": " + Application.loadedLevelName + (Time.timeScale == 0 ? " (paused)" : ""));
        foreach (GameObject g in Host.Scene.Where(g => g.active).ToList())
        {
            Renderer r = g.renderer;
            bool visible = r == null || r.enabled;
            var mesh = g.GetComponent<TextMesh>();
            var text = g.GetComponent<GUIText>();
            var image = g.GetComponent<GUITexture>();
            if (mesh != null && visible && mesh.text.Trim() != "") Console.WriteLine("  text " + g.name + ": " + mesh.text);
            if (text != null && text.enabled && text.text.Trim() != "") Console.WriteLine("  hud " + g.name + ": " + text.text);
            if (image != null && image.texture) Console.WriteLine("  image " + g.name + ": " + image.texture.name);
            if (r != null && r.enabled && r.sharedMaterial && r.sharedMaterial.mainTexture)
                Console.WriteLine("  " + g.name + " shows " + r.sharedMaterial.mainTexture.name);
        }
        foreach (string d in Host.Drawn) Console.WriteLine("  gui " + d);
        Collider car = PlayerCar();
        if (car != null) Console.WriteLine("  player car at " + car.transform.position + " facing " + car.transform.eulerAngles.y);
        foreach (AICar_Script ai in Host.Scene.Where(g => g.active).Select(g => g.GetComponent<AICar_Script>()).Where(a => a != null))
            Console.WriteLine("  AI " + ai.name + " at " + ai.transform.position + " facing " + ai.transform.eulerAngles.y
                + " steer " + ai.inputSteer.ToString("0.00") + " throttle " + ai.inputTorque.ToString("0.00") + " gear " + ai.CurrentGear);
        foreach (GameObject g in Host.Scene.Where(g => g.active && g.rigidbody != null && g.rigidbody.velocity.magnitude > 0))
            Console.WriteLine("  " + g.name + " moves at " + g.rigidbody.velocity);
        qualitySettings quality = Host.Scene.Select(g => g.GetComponent<qualitySettings>()).FirstOrDefault(q => q != null);
        if (quality != null)
            Console.WriteLine("  fog " + (RenderSettings.fog ? "on" : "off") + ", effects:" + (quality.bloom.enabled ? " bloom" : "")
                + (quality.ssaoe.enabled ? " SSAO" : "") + (quality.aaEffect.enabled ? " antialiasing" : ""));
        // Lists what Host.Click can hit, narrowed to objects with a renderer and a non-trigger
        // collider. Distinct is needed because names repeat, as selectMap and NextToCars do on two
        // menu pages.
        Console.WriteLine("  clickable: " + string.Join(" ", Host.Scene
            .Where(g => g.active && g.renderer != null && g.collider != null && g.collider.enabled && !g.collider.isTrigger).Select(g => g.name).Distinct()));
    }
}
