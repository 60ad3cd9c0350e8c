// The engine's part, and no more: it builds the scenes as their scene files would, has the engine
// stand-in run Awake and Start, takes taps typed one a line and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Lines: "Panel.field" taps a button, "map N" and "weapon N" tap an item, "slider Panel.field V"
    /// moves a slider; the game's own calls: "pause", and "over win|lose killed/target heads/target
    /// time/target reward". --screen WxH sets the screen.
    /// </summary>
    public static void Main(string[] args)
    {
        // Without --screen the screen is 854 by 480; with "--screen 1280x720" the next argument
        // splits at 'x' into width 1280 and height 720.
        int screen = Array.IndexOf(args, "--screen");
        string[] size = (screen < 0 ? "854x480" : args[screen + 1]).Split('x');
        Screen.width = int.Parse(size[0]);
        Screen.height = int.Parse(size[1]);
        bool quit = false;
        // Quitting only raises a flag, and the loop tests it before reading each line and right
        // after each command, so a command that quits ends the run before anything else is printed
        // or loaded.
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Application.identifier = "com.example.shooter";
        // Build index 0 is the menu, then one play scene per distinct SceneID: the map list's IDs
        // 0,1,2,0,1,2 give Menu, Play0, Play1 and Play2, the names that loading a map asks for.
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(("Menu", BuildMenu));
        foreach (int id in MapManager.Instance.mapList.Select(m => m.SceneID).Distinct())
        {
            SceneManager.scenes.Add(("Play" + id, BuildPlay));
        }
        // Loading only marks the scene as pending; the Frame after it builds the scene and runs
        // every Awake, then every Start, and Print needs that scene's CanvasScaler to exist.
        SceneManager.LoadScene(0);
        SceneManager.Frame();
        Print();
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            try
            {
                // Empty words are dropped, so a blank line gives an empty array and does nothing.
                Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("can't read: " + line);
            }
            if (quit)
            {
                Console.WriteLine("quit");
                break;
            }
            // The screen is printed after the command, then Frame runs; if the command asked for a
            // scene, it loads there and the new scene is printed too.
            Print();
            if (SceneManager.Frame())
            {
                Print();
            }
        }
        Application.quitting -= onQuit;
    }

    static void Do(string[] words)
    {
        // Only play scenes build a GameMgr; in the menu, "pause" and "over" fall through to
        // default and are reported as unknown buttons.
        bool inGame = Object.FindObjectsOfType<GameMgr>().Length > 0;
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "map":
                // Items are counted among all MapInfoItems, hidden ones included; an index past
                // the end yields null and is reported as unknown.
                Tap(Object.FindObjectsOfType<MapInfoItem>(true).ElementAtOrDefault(int.Parse(words[1]))?.btnSelect, "map " + words[1]);
                return;
            case "weapon":
                Tap(Object.FindObjectsOfType<WeaponInfoItem>(true).ElementAtOrDefault(int.Parse(words[1]))?.btnClick, "weapon " + words[1]);
                return;
            case "slider":
                var slider = Field(words[1]) as Slider;
                if (slider == null || !slider.gameObject.activeInHierarchy)
                {
                    Console.WriteLine(words[1] + (slider == null ? ": unknown" : ": hidden"));
                    return;
                }
                // Parsed with the invariant culture so "2.5" reads the same everywhere; the slider
                // fires onValueChanged only when the value differs.
                slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                return;
            case "pause" when inGame:
                Time.timeScale = 0;
                PausePanel.Instance.Show();
                return;
            case "over" when inGame:
                // "over win 10/10 3/5 60/90 1000" yields 10,10,3,5,60,90,1000: 10 kills of 10 and
                // 60 seconds of 90 meet their goals, 3 heads of 5 does not, and 1000 is the
                // reward.
                int[] n = words.Skip(2).SelectMany(w => w.Split('/')).Select(int.Parse).ToArray();
                var result = new OverArgs
                {
                    isWin = words[1] == "win",
                    killedNum = n[0], killedTarget = n[1], killedFinish = n[0] >= n[1],
                    headShootNum = n[2], headTarget = n[3], headShootFinish = n[2] >= n[3],
                    time = n[4], timeTarget = n[5], timeFinish = n[4] <= n[5],
                    RewardCoins = n[6],
                };
                // Stored on the game control first, so the reward it later grants from overArgs
                // matches what the results screen shows.
                GameMgr.Instance.gameControll.overArgs = result;
                OverPanel.Instance.ShowOverPanel(result);
                return;
            default:
                // Anything else is a "Panel.field" name; a field that is not a Button reads as
                // unknown.
                Tap(Field(words[0]) as Button, words[0]);
                return;
        }
    }

    // "Panel.field": the field's value on the scene's script of that type, shown or not.
    static object Field(string name)
    {
        // The first script whose type name matches the part before the dot is used, hidden or not;
        // a name without exactly one dot, an unknown type or a name that is not a public field
        // gives null.
        string[] parts = name.Split('.');
        MonoBehaviour script = Object.FindObjectsOfType<MonoBehaviour>(true).FirstOrDefault(m => m.GetType().Name == parts[0]);
        return parts.Length == 2 ? script?.GetType().GetField(parts[1])?.GetValue(script) : null;
    }

    // As the engine's event system: a tap reaches only a shown, interactable button.
    static void Tap(Button button, string name)
    {
        // Checks run in this order, so a button that is both hidden and disabled reports hidden.
        if (button == null) Console.WriteLine(name + ": unknown");
        else if (!button.gameObject.activeInHierarchy) Console.WriteLine(name + ": hidden");
        else if (!button.interactable) Console.WriteLine(name + ": disabled");
        else button.onClick.Invoke();
    }

    static void Print()
    {
        // Each scene built here has one CanvasScaler on its canvas; a match of 0 prints as width
        // and any other value as height.
        CanvasScaler scaler = Object.FindObjectsOfType<CanvasScaler>()[0];
        AudioSource sound = AudioSourceManager.Instance.soundSource, music = AudioSourceManager.Instance.musicSource;
        Console.WriteLine("== " + SceneManager.GetActiveScene().name + ", time " + Time.timeScale + ", matching " + (scaler.matchWidthOrHeight == 0 ? "width" : "height")
            + ", sound " + (sound.mute ? "off" : "on") + ", music " + music.clip?.name + (music.mute ? " off" : " on") + " ==");
        // Without the true flag inactive scripts are left out; a panel whose UIGameObject root is
        // hidden is skipped whole, and scripts without that field have a null root.
        foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
        {
            var root = script.GetType().GetField("UIGameObject")?.GetValue(script) as GameObject;
            if (root != null && !root.activeInHierarchy) continue;
            var shown = new List<string>();
            var hidden = new List<string>();
            var disabled = new List<string>();
            var values = new List<object>();
            foreach (FieldInfo field in script.GetType().GetFields())
            {
                object value = field.GetValue(script);
                // A field counts only when it holds a component or a GameObject; every value is
                // still kept for the child check below.
                GameObject go = (value as Component)?.gameObject ?? value as GameObject;
                values.Add(value);
                if (go == null || go == root) continue;
                // An object scaled to zero on x counts as hidden even while active; an Image
                // without a sprite shows its fill only below 1, 0.333 as 0.33, and shown
                // interactable buttons are not listed.
                if (!go.activeInHierarchy || go.transform.localScale.x == 0) hidden.Add(field.Name);
                else if (value is Text text && text.text != null) shown.Add(field.Name + "=" + text.text);
                else if (value is Image image) shown.Add(field.Name + (image.sprite != null ? "=" + image.sprite.name : image.fillAmount < 1 ? "=" + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : ""));
                else if (value is Slider slider) shown.Add(field.Name + "=" + slider.value.ToString(CultureInfo.InvariantCulture));
                else if (value is GameObject) shown.Add(field.Name);
                else if (value is Button button && !button.interactable) disabled.Add(field.Name);
            }
            // What another script has placed here, such as the map screen's selection frame.
            foreach (Transform child in script.transform)
            {
                Image image = child.GetComponent<Image>();
                // Only images active themselves count, and an image already held by one of the
                // script's fields is not listed twice.
                if (image != null && child.gameObject.activeSelf && !values.Contains(image)) shown.Add("+" + child.name);
            }
            // Scripts with no UIGameObject appear only when they show something; a panel with a
            // shown root is printed even when empty.
            if (root == null && shown.Count == 0) continue;
            Console.WriteLine(script.GetType().Name + ": " + string.Join(" ", shown)
                + (hidden.Count > 0 ? " | hidden: " + string.Join(" ", hidden) : "")
                + (disabled.Count > 0 ? " | disabled: " + string.Join(" ", disabled) : ""));
        }
    }

    static GameObject Child(string name, Transform parent)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    // Every public field still empty gets a new object of its type, named after the field, under
    // parent (the script's own object by default), and the scripts among them their own fields
    // likewise; a Sprite field gets a blank sprite.
    static T Fill<T>(T script, Transform parent = null) where T : MonoBehaviour
    {
        parent = parent ?? script.transform;
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            Type type = field.FieldType;
            // Fields already set, such as UIGameObject or those set by Panel's callback, are left
            // alone, as are static ones like Instance.
            if (field.GetValue(script) != null || field.IsStatic) continue;
            if (type == typeof(Sprite))
            {
                field.SetValue(script, new Sprite { name = field.Name });
            }
            else if (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component)))
            {
                GameObject go = Child(field.Name, parent);
                // A GameObject field takes the new object itself, a RectTransform field its
                // transform, and any other component type a component added to it; a nested script
                // is then filled under its own object.
                object value = type == typeof(GameObject) ? go : type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
                field.SetValue(script, value);
                if (value is MonoBehaviour inner) Fill(inner);
            }
        }
        return script;
    }

    // A panel's script under the canvas, with its UI root hidden under it holding its fields.
    static T Panel<T>(GameObject canvas, Action<T> before = null) where T : MonoBehaviour
    {
        // The root starts hidden, so each panel stays off until its Show; UIGameObject and the
        // callback's fields are set before Fill, which then leaves them as they are.
        T panel = Child(typeof(T).Name, canvas.transform).AddComponent<T>();
        GameObject root = Child("UIGameObject", panel.transform);
        root.SetActive(false);
        typeof(T).GetField("UIGameObject").SetValue(panel, root);
        before?.Invoke(panel);
        return Fill(panel, root.transform);
    }

    static void Under(Component parent, params Component[] children)
    {
        foreach (Component child in children) child.transform.parent = parent.transform;
    }

    static GameObject[] BuildMenu()
    {
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>();
        var window = canvas.AddComponent<MessageWindow>();
        MapPanel maps = Panel<MapPanel>(canvas, p =>
        {
            p.mapInfoItem = Fill(new GameObject("mapInfoItem").AddComponent<MapInfoItem>()); // a template outside the scene
            // One sprite per play scene, Count - 1 leaving out the menu: Scene0 to Scene2, which
            // MapInfoItem picks by SceneID.
            p.sceneSprite = Enumerable.Range(0, SceneManager.scenes.Count - 1).Select(i => new Sprite { name = "Scene" + i }).ToArray();
        });
        maps.load.SetActive(false);
        WeaponPanel weapons = Panel<WeaponPanel>(canvas);
        weapons.weaponObjs = new List<GameObject>();
        weapons.itemTransformList = new List<WeaponInfoItem>();
        foreach (Weapon weapon in WeaponManager.Instance.weaponList)
        {
            // Each weapon gets a hidden model under the preview, named after it, and an item whose
            // thevalue is its index, so both lists follow weaponList's order.
            GameObject model = Child(weapon.WeaponName, weapons.selectedWeapon.transform);
            model.SetActive(false);
            weapons.weaponObjs.Add(model);
            WeaponInfoItem item = Fill(Child("weaponItem", weapons.weaponItemContiner).AddComponent<WeaponInfoItem>());
            item.thevalue = weapons.itemTransformList.Count;
            weapons.itemTransformList.Add(item);
        }
        // Reparented under imgUp, the upgrade buttons and their level and price texts show and
        // hide with it, since activeInHierarchy follows the parents.
        Under(weapons.imgUp, weapons.btnUpAccuracy, weapons.btnUpDamage, weapons.btnUpFireRate, weapons.btnUpClipSize,
            weapons.txtLevelAccuracy, weapons.txtUpAccuracyPrice, weapons.txtLevelDamage, weapons.txtUpDamagePrice,
            weapons.txtLevelFireRate, weapons.txtUpFireRatePrice, weapons.txtLevelClipSize, weapons.txtUpClipSizePrice);
        // The StartPanel gets the canvas's MessageWindow before Fill, so it isn't given a new one.
        Panel<StartPanel>(canvas, p => p.messageWindow = window);
        Panel<MenuPanel>(canvas);
        Panel<ShopPanel>(canvas);
        Panel<SetPanel>(canvas);
        Panel<SharePanel>(canvas);
        // Filled after the panels; its two buttons then go under tangKuang so they show and hide
        // with it.
        Fill(window, canvas.transform);
        Under(window.tangKuang.transform, window.btnGetFreeCoins, window.btnClose);
        return new[] { canvas };
    }

    /// <summary>
    /// A play scene has the pause and results panels, and a Game object whose GameMgr marks the
    /// scene as a game for Do.
    /// </summary>
    static GameObject[] BuildPlay()
    {
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>();
        Panel<PausePanel>(canvas);
        Panel<OverPanel>(canvas).load.SetActive(false);
        var game = new GameObject("Game");
        game.AddComponent<GameMgr>();
        game.AddComponent<TouchRotate>();
        return new[] { canvas, game };
    }
}
