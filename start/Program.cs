// The start program: does the host's part for the game's scripts. It starts at MenuScene, then
// reads typed commands, a line each, until input ends, and after each prints one line of what the
// player would see:
//   RightArrow LeftShift 120   holds those keys (as KeyCode spells them) for 120 frames; 1 if no number
//   300                        waits 300 frames with no key
//   click Continue, click Quit presses that button of PoseBG, while PoseBG is shown
//   show NAME                  prints the active object of that name
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    // Lays out MenuScene, as a new game begins.
    public static void Start()
    {
        Engine.layOut = Scenes.LayOut;
        Engine.Load("MenuScene");
    }

    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0 && words[0] == "show")
        {
            return Show(string.Join(" ", words.Skip(1)));
        }
        if (words.Length > 0 && words[0] == "click")
        {
            return Click(string.Join(" ", words.Skip(1)));
        }
        int frames = 1;
        if (words.Length > 0 && int.TryParse(words[^1], out int count))
        {
            frames = count;
            words = words[..^1];
        }
        var unknown = words.FirstOrDefault(w => !Enum.GetNames<KeyCode>().Contains(w));
        if (unknown != null)
        {
            return "no key is named " + unknown;
        }
        Engine.Run(frames, words.Select(Enum.Parse<KeyCode>).ToArray());
        return Status();
    }

    // The scene, every Judge value, and in GameScene the player's x and the current anomaly.
    static string Status()
    {
        var line = Engine.sceneName + " | " + string.Join(" ", typeof(Judge).GetFields().Select(f => f.Name + "=" + f.GetValue(null)));
        if (Engine.sceneName == "GameScene")
        {
            var director = GameObject.Find("GameDirector_0").GetComponent<GameDirector>();
            line += $" | x={GameObject.Find("Toko_Attack1_1").transform.position.x:0.00} anomaly="
                + (Judge.Abnormalities ? director.abnormality_level + "/" + director.abnormality : "none");
        }
        return line;
    }

    // Presses a button of PoseBG, as a player could only while it is shown.
    static string Click(string button)
    {
        var pose = GameObject.Find("PoseDirector");
        if (!GameObject.Find("PoseBG") || !pose)
        {
            return "PoseBG is not shown";
        }
        if (button == "Continue")
        {
            pose.GetComponent<PoseDirector>().ButtonDownContinue();
        }
        else if (button == "Quit")
        {
            pose.GetComponent<PoseDirector>().ButtonDownQuit();
        }
        else
        {
            return "PoseBG has no button " + button;
        }
        return Status();
    }

    public static string Show(string name)
    {
        var found = GameObject.Find(name);
        if (!found)
        {
            return "no active object is named " + name;
        }
        var t = found.transform;
        var q = t.rotation;
        double rotationZ = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.y * q.y + q.z * q.z)) * 180 / Math.PI;
        var line = $"{name}: active={found.activeSelf} position={Text(t.position)} scale={Text(t.localScale)} rotation z={(rotationZ + 360) % 360:0.00}";
        foreach (var component in found.GetComponents<Component>())
        {
            switch (component)
            {
                case SpriteRenderer r:
                    line += $" | SpriteRenderer enabled={r.enabled} sprite={r.sprite?.name ?? "none"} color={Text(r.color)} sortingOrder={r.sortingOrder}";
                    break;
                case Image image:
                    line += $" | Image enabled={image.enabled} color={Text(image.color)}";
                    break;
                case Camera camera:
                    line += $" | Camera enabled={camera.enabled} size={camera.orthographicSize:0.000}";
                    break;
                case Behaviour behaviour:
                    line += $" | {behaviour.GetType().Name} enabled={behaviour.enabled}";
                    break;
            }
        }
        return line;
    }

    static string Text(Vector3 v) => $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})";

    static string Text(Color c) => $"({Math.Round(c.r * 255)}, {Math.Round(c.g * 255)}, {Math.Round(c.b * 255)}, {Math.Round(c.a * 255)})";
}
