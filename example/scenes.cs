/*
 * Each builder creates objects through make and part. Because the GameObject constructor adds
 * every object to Host.objects, creation order decides both the order in which Awake runs after
 * the build and the first match for FindObjectOfType and click's numbering. Fields are wired
 * before Host.load calls Awake, so scripts see them from Awake on; set reaches fields by name
 * through reflection. Templates given to Host.prefab leave the scene and are reached only through
 * the field that holds them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Unity's part: the eight scenes in build order, each creating its objects and wiring them as the
/// inspector would (see shared/scenes.md).
/// </summary>
public static class scenes
{
    public static void register()
    {
        // This order is the build index, so homepage, at 0, is what Main loads when no scene is
        // named. tutorialThumb builds only the common parts; the lambda drops common's return
        // value to fit Action.
        Host.register(("homepage", homepage), ("tutorialThumb", () => common()), ("tutorial", tutorial),
            ("tutorialboard", tutorialboard), ("gameboard", gameboard), ("midboard", midboard),
            ("promotion", promotionScene), ("settings", settings));
    }

    /// <summary>
    /// Parts are added in the given order after the RectTransform that the constructor adds, and
    /// the object joins the current scene's list at once.
    /// </summary>
    static GameObject make(string name, params Type[] parts)
    {
        var made = new GameObject(name);
        foreach (Type part in parts)
        {
            made.AddComponent(part);
        }
        return made;
    }

    static T part<T>(string name, params Type[] more) where T : Component
    {
        // T goes first among the added parts, so GetComponent returns it. For example,
        // part<Text>("bestStreak", typeof(bestStreak)) gives the Text.
        return make(name, more.Prepend(typeof(T)).ToArray()).GetComponent<T>();
    }

    static T child<T>(Component parent, T part) where T : Component
    {
        // Parenting makes the child follow the parent's active state and puts it in the parent's
        // tree, which Host.prefab and Instantiate both walk.
        part.transform.SetParent(parent.transform, false);
        return part;
    }

    static Animator own(Component part)
    {
        // This gives null unless typeof(Animator) was among the parts; every call here adds one.
        return part.GetComponent<Animator>();
    }

    static void set(object target, string field, object value)
    {
        // The lookup is on the runtime type, so a private field declared in a base class is not
        // found. An unknown name gives null from GetField, and SetValue then throws
        // NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static Sprite[] placeholders(int count)
    {
        // Names start at 1: placeholders(3) gives placeholder1, placeholder2 and placeholder3.
        return Enumerable.Range(1, count).Select(i => new Sprite { name = "placeholder" + i }).ToArray();
    }

    static levelManager common()
    {
        // BackButton is created before levelManager in every scene that calls this, so later
        // lookups find it first.
        part<BackButton>("BackButton");
        return part<levelManager>("levelManager");
    }

    static void homepage()
    {
        levelManager lm = common();
        part<goalManager>("goalManager");
        goalsPanel goals = part<goalsPanel>("goalsPanel", typeof(Animator));
        goals.animator = own(goals);
        goals.lm = lm;
        // The scene holds a single BackButton, the one common just made, so this finds it.
        goals.backbutton = Object.FindObjectOfType<BackButton>();
        part<Text>("bestStreak", typeof(bestStreak));
        part<Text>("stripeLabel", typeof(labelChange)).text = "stripes";
        part<belt>("belt");
        part<Image>("Beltcolor");
        foreach (string name in new[] { "FirstStripe", "SecondStripe", "ThirdStripe", "FourthStripe" })
        {
            // The stripe images start disabled, and screen marks them so.
            part<Image>(name).enabled = false;
        }
        // The Collider makes the panel respond to click, since Host.click sends OnMouseDown only
        // when an enabled Collider is present.
        bbm panel = part<bbm>("bbPanel", typeof(Animator), typeof(Collider));
        panel.bbAnim = own(panel);
        part<playGamesio>("playGamesio");
    }

    static void tutorial()
    {
        common();
        trainingFirstText training = part<trainingFirstText>("trainingText", typeof(Text));
        // This is set before Host.load runs Awake, so the script sees it from its first call.
        training.switchOn = true;
        // tapPanel gets a Collider so that clicking it reaches panelTrigger's OnMouseDown.
        part<panelTrigger>("tapPanel", typeof(Collider)).tft = training;
    }

    /// <summary>The parts both boards share; the game object (gamePlay or gameplaytut) is wired to them.</summary>
    static MonoBehaviour board(Type game)
    {
        // The same creation order holds on both boards, so shared lookups and click numbers agree
        // between gameplaytut and gamePlay.
        levelManager lm = common();
        userRank rank = part<userRank>("userRank");
        generateNumbers numbers = part<generateNumbers>("generateNumbers");
        numbers.userrank = rank;
        allNumbersAndButton all = part<allNumbersAndButton>("allNumbersAndButton");
        all.userrank = rank;
        all.generatenumbers = numbers;
        boardPattern pattern = part<boardPattern>("boardPattern");
        pattern.userrank = rank;
        insertNumberPattern inPattern = part<insertNumberPattern>("board", typeof(GridLayoutGroup), typeof(allCircles));
        inPattern.allnumbersandbutton = all;
        inPattern.boardpattern = pattern;
        // The template Circle is given its Number child before Host.prefab removes the whole tree.
        // Copies made with Instantiate then carry the child, and allCircles.circle keeps the
        // template reachable.
        circle cell = part<circle>("Circle", typeof(Animator), typeof(Collider));
        cell.animator = own(cell);
        child(cell, part<Text>("Number"));
        Host.prefab(cell.gameObject);
        inPattern.GetComponent<allCircles>().circle = cell.transform;
        messagePanel message = part<messagePanel>("messagePanel", typeof(Animator));
        message.animator = own(message);
        child(message, part<Text>("messageText")).text = "ready. . . ";
        postpanel post = part<postpanel>("postpanel", typeof(Animator), typeof(Collider));
        post.lm = lm;
        post.sAnim = own(post);
        ikot ikots = part<ikot>("ikot", typeof(Animator));
        ikots.animator = own(ikots);
        AudioSource blip1 = part<AudioSource>("blip1");
        AudioSource blip2 = part<AudioSource>("blip2");
        // The object is named after the type, gamePlay or gameplaytut. GetComponent<MonoBehaviour>
        // skips the RectTransform and returns the game script. set then looks up the six fields
        // below on that runtime type, so both game types need fields with these names.
        MonoBehaviour play = (MonoBehaviour)make(game.Name, game).GetComponent<MonoBehaviour>();
        set(play, "inPattern", inPattern);
        set(play, "lm", lm);
        set(play, "pP", post);
        set(play, "ikots", ikots);
        set(play, "blip1", blip1);
        set(play, "blip2", blip2);
        return play;
    }

    static void tutorialboard()
    {
        // The returned game script is not used here; beginnerBoard is not linked to it.
        board(typeof(gameplaytut));
        beginnerBoard beginner = part<beginnerBoard>("beginnerBoard", typeof(Animator));
        beginner.animator = own(beginner);
    }

    static void gameboard()
    {
        // The cast holds because board created a gamePlay component.
        var game = (gamePlay)board(typeof(gamePlay));
        pausePanel pause = part<pausePanel>("pausePanel", typeof(Animator));
        pause.gameplay = game;
        pause.animator = own(pause);
        // The board made a single messagePanel, so this is its Animator.
        pause.messagepanela = own(Object.FindObjectOfType<messagePanel>());
        pause.lm = game.lm;
        part<advanceDisplay>("errors", typeof(Text)).gameplay = game;
        // streak adds the same texts and Animator to gameboard and midboard.
        streak();
    }

    static void streak()
    {
        part<Text>("Current");
        part<Text>("Updated");
        part<Text>("plusMinusStreak");
        currentStr shown = part<currentStr>("streak", typeof(Animator));
        shown.anim = own(shown);
    }

    static void midboard()
    {
        levelManager lm = common();
        statUpdate stats = part<statUpdate>("statUpdate");
        populateStatBoard statBoard = part<populateStatBoard>("statBoard");
        statItem row = part<statItem>("statItem");
        foreach (string name in new[] { "Label", "oldStat", "newStat", "theGoal", "Slash" })
        {
            child(row, part<Text>(name));
        }
        // iconSprites is set through set, with six named placeholder sprites.
        row.imgf = child(row, part<imageFinder>("icon", typeof(Image)));
        set(row.imgf, "iconSprites", placeholders(6));
        row.sc = child(row, part<scoreController>("score", typeof(Animator)));
        row.sc.annie = own(row.sc);
        // The row becomes a template only after all its children are attached, and statBoard
        // reaches it through statItem.
        Host.prefab(row.gameObject);
        statBoard.statupdate = stats;
        statBoard.mdd = part<midScreenDisplay>("result", typeof(Text));
        statBoard.lm = lm;
        statBoard.statItem = row.transform;
        streak();
        GameObject next = make("continue", typeof(Button));
        // The tag lets FindGameObjectWithTag find the button, which starts not interactable.
        next.tag = "dbtn";
        next.GetComponent<Button>().interactable = false;
        midC start = part<midC>("midC");
        part<midCn>("midCn");
        start.gopl = part<goPlay>("goPlay");
        start.noobie = part<noobScript>("noob");
        stats.psb = statBoard;
        stats.pgio = part<playGamesio>("playGamesio");
    }

    static void promotionScene()
    {
        common();
        promotion promoted = part<promotion>("promotion");
        promoted.pgio = part<playGamesio>("playGamesio");
        part<Text>("newColor");
        part<beltOrStripes>("beltOrStripes");
        // These bare objects have no parts, so only lookups by name find them, and screen does not
        // list them.
        make("withStripes");
        make("NoStripes");
        part<Text>("numbersin");
        stripeOrNoStripe stripes = part<stripeOrNoStripe>("stripes", typeof(Animator));
        stripes.anim = own(stripes);
        panelSwitchers switchers = part<panelSwitchers>("panelSwitchers", typeof(Animator));
        switchers.animator = own(switchers);
        part<Image>("bigImage");
        part<assigBigImage>("bigImageLoader").bImage = placeholders(7);
    }

    static void settings()
    {
        common();
        switches audio = part<switches>("audio", typeof(Toggle));
        audio.toggle = audio.GetComponent<Toggle>();
        // The listener ignores the new value and calls audioToggle on every change.
        audio.toggle.onValueChanged.AddListener(on => audio.audioToggle());
        saveLevel level = part<saveLevel>("saveLevel");
        // These fields are set directly before Awake runs.
        level.userrank = 1;
        level.userstripes = 0;
    }
}
