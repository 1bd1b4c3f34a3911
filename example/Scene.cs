// The engine's part of the start: builds the game's scene in code, runs frames, and takes a player's
// clicks as typed commands, one a line: click NAME, drag NAME X Y, event NAME METHOD.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    public static void Main()
    {
        // Build ends by running one frame, so every active script has had Awake, OnEnable and
        // Start before the first screen is printed.
        Build();
        Console.Write(Screen());
        string line;
        // ReadLine gives null at the end of input, which ends the loop. An empty line is not null,
        // and Command answers it with the usage text.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string error = Command(line);
            // A rejected command ran no frame and changed nothing, so only its reason is printed.
            // Otherwise the whole screen is drawn again.
            Console.Write(error == null ? Screen() : error + Environment.NewLine);
        }
    }

    /// <summary>Builds the scene as the game's scene holds it, loads it and runs its first frame.</summary>
    public static void Build()
    {
        // All three roots start inactive, so the scripts added below get no Awake or OnEnable
        // until their fields and children are in place.
        GameObject main = Child("Main", null, false);
        GameObject canvas = Child("Canvas", null, false);
        // Prefabs is never activated, so GameObject.Find and the frame loop skip everything under
        // it.
        GameObject prefabs = Child("Prefabs", null, false);
        MainController mc = main.AddComponent<MainController>();
        LevelController levels = main.AddComponent<LevelController>();
        for (int i = 0; i < 7; i++)
        {
            mc.AudiosList.Add(Child("Audio" + i, main).AddComponent<AudioSource>());
        }

        mc.ProjectInitPanel = Child("Panel-Start", canvas);
        Button("Start", mc.ProjectInitPanel, mc.StartGame);
        Button("Photos", mc.ProjectInitPanel, mc.PhotoPanelShow);

        mc.SelectLevelPanel = Child("Panel-Select", canvas, false);
        Button("Back", mc.SelectLevelPanel, mc.BackToStartPanel);
        mc.SelectLevelParent = Child("Selectors", mc.SelectLevelPanel);
        for (int n = 1; n <= 25; n++)
        {
            // A C# for loop shares one n across all iterations. Capturing n directly would make
            // all 25 selectors call ShowLevelPanel(26), so n is copied into number first.
            int number = n;
            GameObject selector = Button("Select" + n, mc.SelectLevelParent, () => mc.ShowLevelPanel(number));
            // Every selector starts locked. Each time the select panel becomes active,
            // SelectLevelItem.OnEnable unlocks the selectors whose LevelNumber is at most
            // CurrentLevelNumber. For example, with 7 saved, Select1 to Select7 open.
            selector.GetComponent<Button>().interactable = false;
            // LevelNumber can be set after AddComponent only because the panel is inactive here.
            // On an active object OnEnable would run at once, with LevelNumber still 0.
            selector.AddComponent<SelectLevelItem>().LevelNumber = n;
        }

        mc.AllLevelPanel = Child("Panel-Level-All", canvas);

        mc.GameResultPanel = Child("Panel-Result", canvas, false);
        GameObject win = Child("Win", mc.GameResultPanel);
        Button("Next", win, mc.NextGame);
        // Home names four buttons. Find returns the first one made that is active, so "click Home"
        // reaches whichever is showing: Win, Defeat, FinalWin or then the menu. Continue, Again
        // and Back resolve the same way.
        Button("Home", win, mc.BackToStartPanel);
        GameObject defeat = Child("Defeat", mc.GameResultPanel);
        mc.DefeatMessageImage = Child("DefeatMessage", defeat);
        mc.DefeatMessageImage.AddComponent<Image>();
        Button("Again", defeat, mc.AgainGame);
        Button("Home", defeat, mc.BackToStartPanel);
        Button("Home", Child("FinalWin", mc.GameResultPanel), mc.BackToStartPanel);

        mc.GameHintPanel = Child("Panel-Hint", canvas, false);
        for (int i = 1; i <= 3; i++)
        {
            mc.HindMessageList.Add(Child("Hint" + i, mc.GameHintPanel).AddComponent<Text>());
        }
        Button("Continue", mc.GameHintPanel, mc.ContinueGame);

        // The sound button is child 5 of the menu.
        mc.GameOperationPanel = Child("Panel-Menu", canvas, false);
        // Children are indexed in creation order: Title, Continue, Again, Levels and Home come
        // first, leaving Sound at index 5. A child inserted above Sound would move it.
        Child("Title", mc.GameOperationPanel).AddComponent<Text>().text = "暂停";
        Button("Continue", mc.GameOperationPanel, mc.ContinueGame);
        Button("Again", mc.GameOperationPanel, mc.AgainGame);
        Button("Levels", mc.GameOperationPanel, mc.StartGame);
        Button("Home", mc.GameOperationPanel, mc.BackToStartPanel);
        // Resources.Load gives a Sprite only when a file Resources/sound-open.* sits beside the
        // program. Otherwise the cast yields null, and Sound prints with no icon.
        Button("Sound", mc.GameOperationPanel, mc.IsSoundPlay).AddComponent<Image>().sprite = Resources.Load("sound-open", typeof(Sprite)) as Sprite;

        mc.GiveGoodsPanel = Child("Panel-Give", canvas, false);
        mc.GiveGoodsPhoto = Child("GoodsPhoto", mc.GiveGoodsPanel);
        mc.GiveGoodsPhoto.AddComponent<Image>();
        Button("OK", mc.GiveGoodsPanel, mc.GiveGoodsPanelOK);

        mc.ViewAdaptPanel = Child("Panel-View", canvas);
        mc.PhotoShowPanel = Child("Panel-Photo", canvas, false);
        Button("Back", mc.PhotoShowPanel, mc.BackToStartPanel);

        // InventoryOperation.AddInventoryItem copies this template under the level's Inventory for
        // each item given.
        GameObject slot = Child("Slot", prefabs);
        slot.AddComponent<Image>();
        slot.AddComponent<InventoryItem>();
        for (int n = 1; n <= 25; n++)
        {
            levels.LevelList.Add(Level(n, prefabs, slot, mc));
        }

        // Main is activated before Canvas, so Main's scripts get Awake and OnEnable before any
        // script under the canvas. The frame then runs Start on them and one Update.
        main.SetActive(true);
        canvas.SetActive(true);
        Host.RunFrame();
    }

    /// <summary>One layout for every level.</summary>
    static LevelItemOperation Level(int number, GameObject prefabs, GameObject slot, MainController mc)
    {
        GameObject root = Child("Level" + number, prefabs);
        LevelItemOperation level = root.AddComponent<LevelItemOperation>();
        level.IndexNum = number;
        for (int i = 0; i < 20; i++)
        {
            // From entry 2 on, the index and the name agree: entry 5 is Object5 and entry 14 is
            // Object14, the two that FirstGame_0 switches on. DoorLeft and DoorRight are the only
            // entries that start active.
            GameObject item = Child(i == 0 ? "DoorLeft" : i == 1 ? "DoorRight" : "Object" + i, root, i < 2);
            item.AddComponent<Animator>();
            level.AllObjectList.Add(item);
        }

        GameObject floor = Child("Floor", root);
        floor.AddComponent<FloorOperation>();
        FloorItem floorItem = Child("FloorDoor", floor).AddComponent<FloorItem>();
        floorItem.OpenPhoto = Child("Open", floorItem.gameObject, false);
        floorItem.ClosePhoto = Child("Closed", floorItem.gameObject);
        GameObject signs = Child("Signs", floor);
        for (int i = 0; i < 25; i++)
        {
            Child("Sign" + i, signs, false);
        }

        GameObject lift = Child("Lift", root);
        GameObject animate = Child("Animate", root);
        animate.AddComponent<Animator>();
        // Instantiate remaps references that point into the copied tree, so a placed copy's
        // MaybeNeedSomething points at its own Lift, not at the template's.
        animate.AddComponent<AnimateItemOperation>().MaybeNeedSomething.Add(lift);
        level.ArrowsLeft = Child("ArrowLeft", root, false);
        level.ArrowsRight = Child("ArrowRight", root, false);

        GameObject inventory = Child("Inventory", root);
        // Slot lies outside the level tree, so every level copy keeps pointing at the one shared
        // template.
        inventory.AddComponent<InventoryOperation>().InventoryItemPrefab = slot;
        inventory.AddComponent<ClearLevelOperation>();
        Child("Placeholder", inventory);

        // Operation_Click turns this index into GiveGoodsName, so a click it handles on Give1
        // offers "1". Nothing and Drag carry -1.
        Event("Give1", root, EventType.EventClick, 1);
        Event("Give2", root, EventType.EventClick, 2);
        Event("Nothing", root, EventType.EventClick, -1);
        Event("Drag", root, EventType.EventDrag, -1);
        Button("Hint", root, mc.GameHintLoad);
        Button("Menu", root, mc.GameMenuPanelShow);
        return level;
    }

    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        var gameObject = new GameObject(name);
        // A null parent makes the object a root. The parent is set before SetActive, and the
        // object has no components yet, so neither step wakes anything.
        gameObject.transform.SetParent(parent?.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        GameObject gameObject = Child(name, parent);
        gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return gameObject;
    }

    static void Event(string name, GameObject parent, EventType eventType, int index)
    {
        EventController controller = Child(name, parent).AddComponent<EventController>();
        controller.eventType = eventType;
        controller.index = index;
    }

    /// <summary>Runs one command and then one frame; a line it can't follow changes nothing and returns why.</summary>
    public static string Command(string line)
    {
        // Runs of spaces are dropped, so "click   Start" still splits into two words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        bool click = words.Length == 2 && words[0] == "click";
        // The && chain parses X and Y only once the word count and the verb match. A non-number
        // makes drag false, so the usage text comes back.
        bool drag = words.Length == 4 && words[0] == "drag" && float.TryParse(words[2], out x) && float.TryParse(words[3], out y);
        if (!click && !drag && !(words.Length == 3 && words[0] == "event"))
        {
            return "commands: click NAME, drag NAME X Y, event NAME METHOD";
        }
        // Find returns only objects that are active in the hierarchy, so buttons on hidden panels
        // and the templates under Prefabs can't be targets.
        GameObject target = GameObject.Find(words[1]);
        if (target == null)
        {
            return "no active object " + words[1];
        }
        if (click)
        {
            // Only handlers on the named object itself count, so "click Panel-Start" does not
            // press the Start button under it. A locked Button still counts, so clicking it
            // succeeds without firing.
            if (!Send<IPointerClickHandler>(target, handler => handler.OnPointerClick(new PointerEventData())))
            {
                return words[1] + " takes no click";
            }
        }
        else if (drag)
        {
            if (!Send<IDragHandler>(target, handler => handler.OnDrag(new PointerEventData { position = new Vector2(x, y) })))
            {
                return words[1] + " takes no drag";
            }
        }
        else
        {
            try
            {
                target.SendMessage(words[2]);
            }
            catch (MissingMethodException e)
            {
                return e.Message;
            }
        }
        // The frame first carries out the destroys this command asked for, then runs Start and
        // Update, then carries out the destroys asked for during the frame.
        Host.RunFrame();
        return null;
    }

    static bool Send<T>(GameObject target, Action<T> send)
    {
        // GetComponentsInChildren also returns components of active descendants, so the filter
        // keeps only those on the target. The cast goes through object because T has no
        // constraint.
        T[] handlers = target.GetComponentsInChildren<T>().Where(handler => ((Component)(object)handler).gameObject == target).ToArray();
        foreach (T handler in handlers)
        {
            send(handler);
        }
        return handlers.Length > 0;
    }

    /// <summary>The active objects under the canvas with what a player sees on each, then time and sound.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder();
        // Only the Canvas subtree is printed, so the Prefabs templates never appear.
        Print(GameObject.Find("Canvas").transform, 0, screen);
        screen.AppendLine("timeScale " + Time.timeScale);
        // Lists the sources whose isPlaying is true, in AudiosList order, for example "playing:
        // Audio4". With none playing, the line ends after the colon.
        screen.AppendLine("playing: " + string.Join(", ", MainController.MainInstance.AudiosList.Where(audio => audio.isPlaying).Select(audio => audio.gameObject.name)));
        return screen.ToString();
    }

    static void Print(Transform transform, int depth, StringBuilder screen)
    {
        GameObject gameObject = transform.gameObject;
        // Returning before the loop over children hides the whole subtree of an inactive object.
        if (!gameObject.activeSelf)
        {
            return;
        }
        // Each level of depth adds two spaces: the Start button, under Panel-Start under Canvas,
        // prints at depth 2 with four spaces.
        screen.Append(new string(' ', depth * 2)).Append(gameObject.name);
        Text text = gameObject.GetComponent<Text>();
        Image image = gameObject.GetComponent<Image>();
        Button button = gameObject.GetComponent<Button>();
        Animator animator = gameObject.GetComponent<Animator>();
        if (text != null)
        {
            screen.Append(" \"" + text.text + "\"");
        }
        if (image?.sprite != null)
        {
            screen.Append(" [" + image.sprite.name + "]");
        }
        if (button != null && !button.interactable)
        {
            screen.Append(" (locked)");
        }
        // An Animator's state stays null until something is played, so an Animator that has played
        // nothing adds no text.
        if (animator?.state != null)
        {
            screen.Append(" <" + animator.state + ">");
        }
        // A position shows only when x or y is nonzero. For example, "drag Slot 10 20" ends that
        // line with @10,20, and z is never shown.
        if (transform.position.x != 0 || transform.position.y != 0)
        {
            screen.Append(" @" + transform.position.x + "," + transform.position.y);
        }
        screen.AppendLine();
        for (int i = 0; i < transform.childCount; i++)
        {
            Print(transform.GetChild(i), depth + 1, screen);
        }
    }
}
