// The host's part: runs the frames, hands the player's commands to the scene as the engine's event
// system and buttons would, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Keeps the game running frame by frame, passes the player's commands to the scene the way the
/// engine's event system and buttons would, and prints what the screen shows.
/// </summary>
public class Host
{
    /// <summary>
    /// The scene whose panels, blocks, pooler, dotted line and game manager Screen and EffectsShown
    /// read.
    /// </summary>
    readonly Scene scene;
    readonly TextWriter output;
    /// <summary>
    /// The components that took the last press. Release sends pointer-up and click to exactly these
    /// and then empties the list, so a release with no press before it reaches nothing.
    /// </summary>
    List<MonoBehaviour> pressed = new List<MonoBehaviour>();
    /// <summary>
    /// Only the Application.quitting handler sets this. Once it is true, Run reads no more lines
    /// and a running wait stops stepping frames.
    /// </summary>
    bool quit;

    public Host(Scene scene, TextWriter output)
    {
        this.scene = scene;
        this.output = output;
        Application.quitting += () => quit = true;
    }

    /// <summary>Runs one command a line until the input ends or the game quits.</summary>
    public void Run(TextReader input)
    {
        string line;
        // quit is tested before ReadLine, so no line is consumed after the game has quit. A null
        // line means the input has ended.
        while (!quit && (line = input.ReadLine()) != null)
            Do(line);
    }

    public void Do(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm, and a blank line gives no
        // words and is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "wait":
                // A whole-number count must follow the command. For example, "wait 3" steps three
                // frames, or fewer if the game quits midway.
                for (int i = int.Parse(words[1]); i > 0 && !quit; i--)
                    Engine.Frame();
                break;
            case "press":
                // The pointer moves first, so Input.mousePosition already holds the pressed point
                // when the handlers run.
                Point(words);
                // Every active component that handles pointer-down is pressed, wherever it lies on
                // the screen. The list is stored for the matching release.
                pressed = Engine.All<MonoBehaviour>().Where(b => b is IPointerDownHandler && b.gameObject.activeInHierarchy).ToList();
                foreach (IPointerDownHandler handler in pressed.Cast<IPointerDownHandler>())
                    handler.OnPointerDown(new PointerEventData());
                break;
            case "move":
                Point(words);
                break;
            case "release":
                // A release is a click on the area that it was pressed on.
                foreach (MonoBehaviour area in pressed)
                {
                    (area as IPointerUpHandler)?.OnPointerUp(new PointerEventData());
                    (area as IPointerClickHandler)?.OnPointerClick(new PointerEventData());
                }
                pressed.Clear();
                break;
            case "click":
                // The rest of the line is the button's name, so names with spaces work: "click
                // Bullet +" looks for "Bullet +".
                Click(string.Join(" ", words.Skip(1)));
                break;
            case "seed":
                // Reseeds Random during a run, after the scene is already loaded.
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            case "screen":
                output.Write(Screen());
                break;
            default:
                // The whole line is echoed, so a mistyped command shows in the output and the run
                // goes on.
                output.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Coordinates are read in the invariant culture, so "12.5" parses the same on any machine. z
    /// is always 0.
    /// </summary>
    static void Point(string[] words) =>
        Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);

    void Click(string name)
    {
        // Finds the first active Button whose object name matches exactly, so buttons under a
        // closed panel are not found.
        Button button = Engine.All<Button>().FirstOrDefault(b => b.gameObject.name == name && b.gameObject.activeInHierarchy);
        // Each refusal is written out, and onClick runs only for a shown, interactable button.
        if (button == null)
            output.WriteLine(name + " is not shown");
        else if (!button.interactable)
            output.WriteLine(name + " is not interactable");
        else
            button.onClick.Invoke();
    }

    /// <summary>A UI object is seen while it is active and lies within the screen.</summary>
    static bool Seen(Component c)
    {
        // Only the object's position is tested, inclusive at the edges. A reward panel placed at y
        // -200 fails y >= 0 and is not listed.
        Vector3 p = c.transform.position;
        return c.gameObject.activeInHierarchy && p.x >= 0 && p.x <= UnityEngine.Screen.width && p.y >= 0 && p.y <= UnityEngine.Screen.height;
    }

    /// <summary>
    /// Up to two decimals with trailing zeros dropped, in the invariant culture: 3.14159 gives
    /// "3.14", 2.0 gives "2" and 0.5 gives "0.5".
    /// </summary>
    static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>
    /// z is left out, so (-1.5, -3.8, 0) prints as "(-1.5, -3.8)".
    /// </summary>
    public static string At(Vector3 p) => "(" + F(p.x) + ", " + F(p.y) + ")";

    public string Screen()
    {
        GameManagerScript gms = scene.game;
        StringBuilder s = new StringBuilder();
        s.AppendLine("--- screen at " + F(Time.time) + " s");
        // activeInHierarchy is used, so a panel that is itself active but sits under a closed one
        // counts as not open.
        s.AppendLine("open: " + string.Join(", ", scene.panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        // Lists each visible Text, Image and Button, in the order Engine.All yields them.
        foreach (Component c in Engine.All<Component>().Where(c => (c is Text || c is Image || c is Button) && Seen(c)))
        {
            // A Text shows its string, and an Image named with a Bar ending shows its fill amount.
            // Any other Image shows "shown" plus its colour unless r + g + b reaches 3, so pure
            // white prints no colour while (1, 0, 0) does. A Button shows its name in brackets.
            if (c is Text text)
                s.AppendLine("  " + c.gameObject.name + ": " + text.text);
            else if (c is Image image && c.gameObject.name.EndsWith("Bar"))
                s.AppendLine("  " + c.gameObject.name + ": " + F(image.fillAmount));
            else if (c is Image picture)
                s.AppendLine("  " + c.gameObject.name + ": shown" + (picture.color.r + picture.color.g + picture.color.b < 3 ? " " + picture.color : ""));
            else
                s.AppendLine("  [" + c.gameObject.name + "]" + (((Button)c).interactable ? "" : " not interactable"));
        }
        // Covers only root panels that are themselves inactive. Passing true to
        // GetComponentsInChildren includes inactive children, so a closed panel's labels can still
        // be read.
        foreach (GameObject closed in scene.panels.Where(p => p.transform.parent == null && !p.activeSelf))
            s.AppendLine(closed.name + " (closed): " + string.Join(", ", closed.GetComponentsInChildren<Text>(true).Select(t => t.gameObject.name + " \"" + t.text + "\"")));
        ProjectileBehavior projectile = gms.projectile;
        s.AppendLine("projectile " + projectile.gameObject.name + " at " + At(projectile.transform.position) + " speed " + F(projectile.Speed)
            + " velocity " + At(projectile.GetComponent<Rigidbody>().velocity));
        s.AppendLine("camera at " + At(Camera.main.transform.position));
        // The muzzle's world position is projected through the main camera into screen
        // coordinates.
        s.AppendLine("cannon " + gms.canon.partToRotate.GetComponent<Renderer>().material.name + ", barrel at " + F(gms.canon.partToRotate.rotation.eulerAngles.z) + " degrees, muzzle on screen at " + At(Camera.main.WorldToScreenPoint(gms.canon.shootingPoint.position)));
        // activeSelf leaves out the hidden dot template among the children, so only drawn dots are
        // counted.
        List<Transform> dots = Children(scene.dottedLine.transform).Where(d => d.gameObject.activeSelf).ToList();
        // Gives the first and last dot in child order, or only the count when there are none.
        s.AppendLine("dots: " + dots.Count + (dots.Count > 0 ? " from " + At(dots[0].position) + " to " + At(dots[dots.Count - 1].position) : ""));
        s.AppendLine("gravity " + At(Physics.gravity) + ", volume " + F(AudioListener.volume) + ", leaderboard best " + Social.BestScore(GPGSIds.leaderboard_high_score));
        s.AppendLine("ground blocks at x " + string.Join(", ", scene.groundBlocks.Select(b => F(b.transform.position.x))));
        s.AppendLine("air blocks at " + string.Join(" ", scene.airBlocks.Select(b => At(b.transform.position))));
        // Every block's spawnables plus the effect objects; the next line drops the inactive ones.
        IEnumerable<GameObject> shown = scene.groundBlocks.Concat(scene.airBlocks).SelectMany(b => b.spawnableList).Concat(EffectsShown());
        s.AppendLine("shown in the world: " + string.Join(", ", shown.Where(o => o.activeInHierarchy).Select(o => o.name + " " + At(o.transform.position))));
        return s.ToString();
    }

    public static IEnumerable<Transform> Children(Transform parent) => Enumerable.Range(0, parent.childCount).Select(parent.GetChild);

    /// <summary>
    /// Yields each pooled copy, each projectile displayer and both power particles whatever their
    /// state, but the confetti only while it plays.
    /// </summary>
    IEnumerable<GameObject> EffectsShown()
    {
        GameManagerScript gms = scene.game;
        foreach (Transform pooled in Children(scene.pooler.transform))
            yield return pooled.gameObject;
        foreach (GameObject displayer in gms.particleOnProjectileDisplayer)
            yield return displayer;
        yield return gms.antiGravityParticle.gameObject;
        yield return gms.magnetParticle.gameObject;
        if (gms.confettiParticle.isPlaying)
            yield return gms.confettiParticle.gameObject;
    }
}
