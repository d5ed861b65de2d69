/*
 * Links command lines to the running Unity objects. Start registers Create on sceneLoaded, loads
 * MainMenu and steps; Create builds the loaded scene and raises _loaded, which Step checks to give
 * a new scene a second frame. Execute splits a line, finds its target by name and then presses a
 * button, sends a message or fakes a physics contact, each followed by one Step. Show prints the
 * active hierarchy.
 */
using System;
using System.Globalization;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: builds each scene when it loads, runs the loop, and carries out what a player
/// or the engine does, one command a line.
/// </summary>
public static class Host
{
    /// <summary>
    /// Cleared by Step before its frame and set by Create, so it is true after the frame only if a
    /// scene loaded during it.
    /// </summary>
    static bool _loaded;

    /// <summary>
    /// Clears the world and opens MainMenu.
    /// </summary>
    public static void Start()
    {
        Engine.Clear();
        // Removing first means a second Start still leaves a single handler.
        SceneManager.sceneLoaded -= Create;
        SceneManager.sceneLoaded += Create;
        SceneManager.LoadScene("MainMenu");
        Step();
    }

    static void Create(Scene scene, LoadSceneMode mode)
    {
        _loaded = true;
        // A scene with any other name loads with nothing built.
        switch (scene.name)
        {
            case "MainMenu":
                MainMenuScene.Create();
                break;
            case "Map":
                MapScene.Create();
                break;
            case "Shop":
                ShopScene.Create();
                break;
            case "GameScene":
                GameScene.Create();
                break;
        }
    }

    /// <summary>
    /// A frame passes; after a scene load one more passes, so that the new scene has started.
    /// </summary>
    static void Step()
    {
        _loaded = false;
        Engine.Frame();
        if (_loaded)
        {
            Engine.Frame();
        }
    }

    public static void Execute(string line)
    {
        // Empty pieces are dropped, so "click   Start" gives two words.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // GameObject.Find only finds active objects, which is why a miss is reported as "no active
        // object".
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // The key joins the verb and the word count, so "send Canvas Home" gives send/3; a known
        // verb with the wrong count falls through to "unknown command".
        switch (words[0] + "/" + words.Length)
        {
            case "wait/2":
                // The invariant culture makes "0.5" parse the same in every locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "show/1":
                Show();
                return;
            case "click/2":
            case "send/3":
            case "enter/3":
            case "exit/3":
            case "collide/3":
                if (target == null)
                {
                    Console.WriteLine("no active object " + words[1]);
                    return;
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        if (words[0] == "click")
        {
            Button button = target.GetComponent<Button>();
            if (button == null)
            {
                Console.WriteLine(words[1] + " is no button");
                return;
            }
            // Runs the wired listeners, as a press would.
            button.onClick.Invoke();
        }
        else if (words[0] == "send")
        {
            target.SendMessage(words[2]);
        }
        else
        {
            // Contact steps on its own, so this branch returns to avoid a second Step.
            Contact(target, words[0], words[2]);
            return;
        }
        Step();
    }

    /// <summary>
    /// What physics would report to the target: an object with the tag stands at its position on
    /// the player-bullet layer for one frame.
    /// </summary>
    static void Contact(GameObject target, string kind, string tag)
    {
        var other = new GameObject("Contact");
        try
        {
            // Setting an undefined tag throws; the object is removed at once and the message is
            // printed.
            other.tag = tag;
        }
        catch (UnityException e)
        {
            UnityEngine.Object.DestroyImmediate(other);
            Console.WriteLine(e.Message);
            return;
        }
        other.layer = LayerMask.NameToLayer("BulletPlayer");
        other.transform.position = target.transform.position;
        Collider2D collider = other.AddComponent<CircleCollider2D>();
        // collide gets a solid collider; enter and exit get triggers.
        collider.isTrigger = kind != "collide";
        if (kind == "enter")
        {
            target.SendMessage("OnTriggerEnter2D", collider);
        }
        else if (kind == "exit")
        {
            target.SendMessage("OnTriggerExit2D", collider);
        }
        else
        {
            target.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
        }
        // Destroy takes effect at the end of the frame, so the object still exists during the
        // frame that Step runs.
        UnityEngine.Object.Destroy(other);
        Step();
    }

    /// <summary>
    /// Prints the active objects, indented under their parents, with position and what each
    /// displays.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // FindObjectsOfType returns only active objects, so inactive roots, such as the prefab
        // holder, are not printed.
        foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        {
            Show(root, "");
        }
    }

    static void Show(Transform transform, string indent)
    {
        string line = indent + transform.name + " " + transform.position;
        foreach (Component component in transform.gameObject.GetComponents<Component>())
        {
            line += Describe(component);
        }
        Console.WriteLine(line);
        // Inactive children are skipped together with their subtrees.
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                Show(child, indent + "  ");
            }
        }
    }

    static string Describe(Component component)
    {
        // The first matching case wins; any other component adds nothing.
        switch (component)
        {
            case SpriteRenderer renderer:
                // A disabled renderer or one with no sprite prints nothing.
                return renderer.enabled && renderer.sprite != null ? " sprite " + renderer.sprite.name : "";
            case Image image:
                return image.sprite != null ? " image " + image.sprite.name : "";
            case RawImage raw:
                return raw.texture != null ? " texture " + raw.texture.name : "";
            case Text text:
                return " text \"" + text.text + "\"";
            case Slider slider:
                return " slider " + slider.value.ToString("F2", CultureInfo.InvariantCulture);
            case ScrollRect scroll:
                return " scroll " + scroll.horizontalNormalizedPosition.ToString("F2", CultureInfo.InvariantCulture);
            case SkeletonAnimation skeleton:
                return " skeleton " + skeleton.AnimationName + " skin " + skeleton.Skeleton.skin + " " + skeleton.Skeleton.color;
            case Animator animator:
                return animator.state != null ? " animator " + animator.state : "";
            case Camera camera:
                return " camera " + camera.backgroundColor;
            case AudioSource source:
                // Only looping sources are printed, labelled as music.
                return source.loop ? " music " + (source.isPlaying ? "playing" : "stopped") : "";
            case Button _:
                return " button";
        }
        return "";
    }
}
