/*
 * Drives the game from typed commands in place of a player's hands. Boot registers the two scene
 * builders, loads the menu and runs frames. Execute then turns each command into simulated input:
 * a reflected method call for a button, a touch, a slider value, typed text or an Escape press.
 * Each is followed by one or more Engine.Frame calls, and Execute returns any text to print. Show
 * and State read the live scene and the UGC2 singleton by reflection to print a snapshot. The
 * bound map is the only state kept between commands, and Boot empties it before the menu is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// The host's part of the engine: registers the two scene builders, loads the menu, and turns typed
/// commands into what a player's fingers do, running frames between them.
/// </summary>
public static class Host
{
    /// <summary>
    /// Maps a "Type.Method" command key to the button that guards it. Click checks this map before
    /// invoking, so a method whose key was never bound is never refused as locked.
    /// </summary>
    static readonly Dictionary<string, Button> bound = new Dictionary<string, Button>();

    /// <summary>A button that the scripts lock and unlock: `click` refuses while it is not interactable or not enabled.</summary>
    public static void Bind(string typeMethod, Button button) { bound[typeMethod] = button; }

    public static void Boot()
    {
        bound.Clear();
        SceneManager.Register("Main menu", MenuScene.Build);
        SceneManager.Register("begin", BeginScene.Build);
        SceneManager.LoadScene("Main menu");
        // Frame runs any pending scene load only at its end, and Start runs only at the beginning
        // of the next frame, so two frames pass before the menu's Start methods have run.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>What the engine does when the program ends: the pause and quit messages.</summary>
    public static void End()
    {
        // OnApplicationPause(true) goes out before OnApplicationQuit, each to every live behaviour
        // that declares the method.
        Engine.Broadcast("OnApplicationPause", true);
        Engine.Broadcast("OnApplicationQuit");
    }

    /// <summary>Runs one command and returns what it printed.</summary>
    public static string Execute(string line)
    {
        // Empty entries are dropped, so repeated spaces between words don't matter, and a blank
        // line prints nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // rest keeps the inner spacing after the command word for "type". For example, "type field
        // Hello  world" gives rest "field Hello  world" and the typed text "Hello  world".
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
        switch (words[0])
        {
            case "click": return Click(words);
            case "tap": return Tap(words);
            case "swipe":
                // Sets the page index of the HorizontalScrollSnap held in the named UGC field
                // directly, with no drag. A missing word or a non-integer page throws, and nothing
                // here catches it.
                Field<GameObject>(Find("UGC"), words[1]).GetComponent<HorizontalScrollSnap>()._currentPage = int.Parse(words[2]);
                Engine.Frame();
                return "";
            case "slide":
                // Parsed with the invariant culture, so "0.5" means one half whatever the
                // machine's locale.
                Find("SliderKontrol").GetComponent<Slider>().value = float.Parse(words[1], CultureInfo.InvariantCulture);
                Engine.Frame();
                return "";
            case "type":
                Field<GameObject>(Find("UGC"), words[1]).GetComponent<Text>().text = rest.Substring(words[1].Length).Trim();
                Engine.Frame();
                return "";
            case "key":
                if (words[1] != "escape") return "unknown key " + words[1] + "\n";
                // Escape is down for exactly one frame and released after it, so it reads as a
                // single press.
                Input.SetKey(KeyCode.Escape, true);
                Engine.Frame();
                Input.SetKey(KeyCode.Escape, false);
                return "";
            // Engine.Wait runs frames. For example, "wait 1" at the default 0.02-second step runs
            // round(1 / 0.02) = 50 frames.
            case "wait": Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return "";
            case "show": return Show();
            case "state": return State();
            case "quit": Application.Quit(); return "";
            default: return "unknown command: " + words[0] + "\n";
        }
    }

    /// <summary>
    /// "click Type.Method a b" calls a public instance method on the first component with that type
    /// name, the way a button's handler would be called.
    /// </summary>
    static string Click(string[] words)
    {
        string[] parts = words[1].Split('.');
        // A bound button that is not interactable or not enabled is refused before any lookup. A
        // button that was never bound, or has been destroyed, gets no lock check.
        if (bound.TryGetValue(words[1], out Button button) && button != null && (!button.interactable || !button.enabled))
            return words[1] + ": the button is locked\n";
        MonoBehaviour target = Find(parts[0]);
        if (target == null) return "no " + parts[0] + " in this scene\n";
        // Only public instance methods are found. If the name is overloaded, GetMethod throws
        // AmbiguousMatchException.
        MethodInfo method = target.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
        if (method == null) return "no button " + words[1] + "\n";
        ParameterInfo[] ps = method.GetParameters();
        // Each parameter takes the next word after the key, converted with the invariant culture.
        // For a method M(int, bool), "click X.M 2 true" passes 2 and true. Too few words throws,
        // and extra words are ignored.
        object[] args = ps.Select((p, i) => Convert.ChangeType(words[2 + i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        object result = method.Invoke(target, args);
        // A handler that returns IEnumerator is started as a coroutine on the target, so its later
        // steps run over the frames that follow.
        if (result is IEnumerator routine) target.StartCoroutine(routine);
        Engine.Frame();
        return "";
    }

    static string Tap(string[] words)
    {
        Vector2 point;
        // Exactly two numeric words are taken as world coordinates, so an object named "3 4" can't
        // be tapped by name.
        if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            point = new Vector2(x, y);
        else
        {
            string name = string.Join(" ", words.Skip(1));
            // Among active objects with exactly this name, OrderBy puts those with a BoxCollider2D
            // (false sorts first) ahead of the rest. The sort is stable, so ties keep creation
            // order.
            GameObject go = Engine.Objects.Where(o => o.activeInHierarchy && o.name == name)
                .OrderBy(o => o.GetComponents<BoxCollider2D>().Length == 0).FirstOrDefault();
            if (go == null) return "nothing named " + name + " is shown\n";
            point = go.transform.position;
        }
        // Began and Ended fall in separate frames, so scripts see the touch start in one Update
        // and end in the next. The touches are cleared afterwards so that none linger into later
        // commands.
        Input.SetTouch(point, TouchPhase.Began);
        Engine.Frame();
        Input.SetTouch(point, TouchPhase.Ended);
        Engine.Frame();
        Input.ClearTouches();
        return "";
    }

    /// <summary>The first live component of the project's (or engine's) type of that name, one on an active object first.</summary>
    public static MonoBehaviour Find(string typeName)
    {
        // Sorting on !activeInHierarchy puts active objects first while keeping creation order.
        // Each object gives its first component whose type name matches exactly (without
        // namespace), or null, and the final step skips the nulls.
        return Engine.Objects.OrderBy(o => !o.activeInHierarchy)
            .Select(o => o.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == typeName))
            .FirstOrDefault(c => c != null);
    }

    static T Field<T>(object target, string name)
    {
        // Reads an instance field of any visibility. If the name is wrong, GetField gives null and
        // the GetValue call throws.
        return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }

    /// <summary>The active scene: objects with their texts, sprites and animator states, and the player's hand.</summary>
    static string Show()
    {
        // Coins print as "?" while no UGC2 instance exists.
        var sb = new StringBuilder("scene " + SceneManager.ActiveScene + ", coins " + (UGC2.Instance != null ? UGC2.Instance.coin.ToString(CultureInfo.InvariantCulture) : "?") + "\n");
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var bits = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    // Only the first matching case counts for each component. Empty texts, missing
                    // sprites and usable buttons add nothing, and an object with no bits is left
                    // out of the listing.
                    case Text t when t.text != "": bits.Add("\"" + t.text + "\""); break;
                    case TextMesh t when t.text != "": bits.Add("\"" + t.text + "\""); break;
                    case Image i when i.sprite != null: bits.Add("image " + i.sprite.name); break;
                    case SpriteRenderer s when s.sprite != null: bits.Add("sprite " + s.sprite.name); break;
                    case Animator a when a.state != "": bits.Add("state " + a.state); break;
                    case Button b when !b.interactable || !b.enabled: bits.Add("locked"); break;
                }
            }
            if (bits.Count > 0) sb.Append("  " + Path(go) + ": " + string.Join(", ", bits) + "\n");
        }
        var game = Find("GameController") as GameController;
        // The hand section appears only in a scene whose GameController has a playerHand.
        if (game != null && game.playerHand != null)
        {
            sb.Append("hand: " + Names(game.playerHand) + "\n");
            sb.Append("kitty: " + Names(game.kittyHand) + "\n");
            sb.Append("discard slots: " + Names(UGC2.Instance.discardPos.Select(d => d.card)) + "\n");
            sb.Append("on the table: " + Names(UGC2.Instance.ThrowCards.Select(t => t.card)) + "\n");
            sb.Append("turn: seat " + UGC2.Instance.turn + "\n");
        }
        return sb.ToString();
    }

    static string Names(IEnumerable<GameObject> cards)
    {
        // Cards that are null or destroyed are dropped, because a destroyed object compares equal
        // to null. A null list prints as an empty string.
        return cards == null ? "" : string.Join(", ", cards.Where(c => c != null).Select(c => c.name));
    }

    static string Path(GameObject go)
    {
        // Recurses up to the root and joins the names with slashes, for example
        // "Canvas/Panel/Button".
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    /// <summary>UGC2's fields.</summary>
    static string State()
    {
        if (UGC2.Instance == null) return "no UGC2\n";
        var sb = new StringBuilder();
        // Sorting by name keeps the output in the same order from run to run.
        foreach (FieldInfo f in typeof(UGC2).GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.Name))
        {
            object v = f.GetValue(UGC2.Instance);
            // A list prints at most its first 60 items. A list nested inside it prints only its
            // count, for example "[3]".
            string text = v is IList list ? "[" + string.Join(", ", list.Cast<object>().Take(60).Select(Describe)) + "]" : Describe(v);
            sb.Append(f.Name + " = " + text + "\n");
        }
        return sb.ToString();
    }

    static string Describe(object v)
    {
        if (v == null) return "null";
        if (v is IList list) return "[" + list.Count + "]";
        if (v is UGC2.tuple t) return t.num + " " + t.dir + " " + t.team + " " + t.koz + " (seat " + t.turn + ")";
        if (v is UGC2.throwCard c) return c.card?.name + " by " + c.player;
        // Any other value goes through the invariant culture, so floats print with a dot.
        return Convert.ToString(v, CultureInfo.InvariantCulture);
    }
}
