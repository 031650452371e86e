// Builds the prefabs and the four scenes in code, the way the engine's scene files would hold
// them, and registers each scene under its build index.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Each scene method runs inside Engine.Build, which wakes the new active objects only after the
/// method returns. So the fields wired below are all set before any Awake or OnEnable, and objects
/// made inactive here are not woken then.
/// </summary>
public static class Scenes
{
    // 'v' stands for ü.
    public static readonly string[] letters = ("b p m f d t n l g k h j q x zh ch sh r z c s y w a o e i u v "
        + "ai ei ui ao ou iu ie ve er an en in un vn ang eng ing ong").Split(' ');
    /// <summary>
    /// Set by Prefabs and handed to manager0 in Menu, so Prefabs must run before any scene is
    /// built, as Register ensures.
    /// </summary>
    static GameObject xmlPrefab;

    public static void Register()
    {
        // Every object Prefabs makes is registered or made an asset, so Build wakes none of them
        // and no scene load removes them.
        Engine.Build(Prefabs);
        // The key is the build index that SceneManager.LoadScene takes: the menu's game1 to game3
        // buttons load 1 to 3.
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Lesson;
        Engine.scenes[2] = Runner;
        Engine.scenes[3] = Listening;
    }

    // Among the live objects, an active one first.
    public static GameObject Find(string name) =>
        Engine.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

    /// <summary>
    /// x and y are local to the parent, since false keeps local values in SetParent, and z is
    /// always 0. With no parent the object is a root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent?.transform, false);
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static Button MakeButton(string name, GameObject parent) => Make(name, parent).AddComponent<Button>();

    static GameObject MakeCamera(string name)
    {
        var camera = Make(name);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static void Prefabs()
    {
        // The same star object is both the "prefabs/Image" resource and the XMLmanager's prefabdz.
        var star = Make("Image");
        star.AddComponent<Image>();
        Resources.Register("prefabs/Image", star);
        xmlPrefab = Make("XMLmanager");
        xmlPrefab.AddComponent<XMLmanager>().prefabdz = star;
        Engine.MakeAsset(xmlPrefab);
        // The real stroke layouts are missing art: the same three points for each letter.
        foreach (var letter in letters)
        {
            // Each letter's prefab is stored under its spelling, as "prefabs/zh", with points p0
            // to p2 at local x 0, 100 and 200.
            var tracing = Make(letter);
            tracing.AddComponent<writemanager>();
            for (int i = 0; i < 3; i++)
            {
                var point = Make("p" + i, tracing, i * 100);
                point.AddComponent<Image>();
                point.AddComponent<Collider2D>();
                point.AddComponent<writepoint>();
            }
            Resources.Register("prefabs/" + letter, tracing);
        }
    }

    static void Stars(GameObject canvas)
    {
        var dz = Make("dz", canvas);
        Make("dzcount", dz).AddComponent<Text>();
        Make("dzcreate", dz);
    }

    static void Home(GameObject canvas)
    {
        MakeButton("home", canvas).gameObject.AddComponent<return12>();
    }

    static Button Share(GameObject parent)
    {
        var share = MakeButton("share", parent);
        share.gameObject.AddComponent<sharebtn>();
        return share;
    }

    static void Menu()
    {
        var camera = MakeCamera("Main Camera");
        // The menu camera's own AudioSource starts silent at volume 0.
        camera.AddComponent<AudioSource>().volume = 0;
        camera.AddComponent<volfix>();
        var canvas = Make("Canvas");
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<fenbianlv>();
        var scenes = canvas.AddComponent<MySceneManager>();
        var background = Make("BG", canvas);
        background.AddComponent<BG1>().BG2 = Make("BG2", canvas, 1500).transform;
        var group = Make("btngroup", canvas);
        group.AddComponent<btngroup>();
        for (int i = 1; i <= 3; i++)
        {
            // A for loop shares one i across iterations. Without this copy every listener would
            // see the value after the loop, 4, instead of 1, 2 or 3.
            int index = i;
            var game = MakeButton("game" + i, group);
            game.onClick.AddListener(() => scenes.loadscene(index));
            game.gameObject.AddComponent<Image>();
        }
        Stars(canvas);
        var audio = MakeButton("audio", canvas).gameObject;
        var music = audio.AddComponent<AudioSource>();
        music.clip = Resources.Load<AudioClip>("audio/menu");
        audio.AddComponent<audiobtn1>().myaudio = music;
        var bar = Make("loading", canvas);
        Make("Slider", bar).AddComponent<Slider>();
        bar.AddComponent<loading>();
        var hideshow = Make("hideshow");
        hideshow.tag = "hideshow";
        var intro = Make("intro", hideshow);
        intro.AddComponent<Image>();
        hideshow.AddComponent<HideShow>().pannel = intro;
        // manager0 gets the asset xmlPrefab itself, not a scene copy.
        Make("manager0").AddComponent<manager0>().XML = xmlPrefab;
        Make("UImanager").AddComponent<UImanager>();
        Make("QuitGame").AddComponent<QuitGame>();
    }

    static void Lesson()
    {
        MakeCamera("Main Camera").AddComponent<AudioSource>();
        var canvas = Make("Canvas");
        canvas.AddComponent<AudioSource>();
        var start = Make("start", canvas);
        Make("pinyin", start).AddComponent<Image>();
        Make("picture", Make("frame", start)).AddComponent<Image>();
        Make("hanzi", start).AddComponent<Image>();
        // The sound button's audiobtn1 and manager1 share manager1's AudioSource, set below once
        // it exists.
        var sound = MakeButton("sound", start).gameObject.AddComponent<audiobtn1>();
        var game11 = Make("game11", canvas);
        var tracing = game11.AddComponent<Updown>();
        var board = Make("BG", game11);
        var letter = Make("letter", board);
        letter.AddComponent<Image>();
        var canva = Make("canva", letter);
        canva.AddComponent<Image>();
        canva.AddComponent<PainterControl>();
        Make("write", board).AddComponent<Image>();
        Make("bihua", board).AddComponent<Image>();
        var game2 = Make("game2", canvas);
        var picking = game2.AddComponent<Updown>();
        var cards = Make("letters", game2);
        // Six cards spaced 120 apart, at local x -300 for card0 up to 300 for card5; only card0
        // has trues set.
        for (int i = 0; i < 6; i++)
        {
            var card = Make("card" + i, cards, i * 120 - 300);
            card.AddComponent<Button>();
            card.AddComponent<Image>();
            var answer = card.AddComponent<apple>();
            answer.trues = i == 0;
            answer.ui2 = picking;
            Make("Text", card).AddComponent<Text>();
        }
        var next = Make("next", canvas);
        // next and over start inactive, so Build does not wake their behaviours. over is also the
        // parent of the end-screen buttons and images.
        next.SetActive(false);
        next.AddComponent<Button>();
        var nextLevel = next.AddComponent<next1>();
        var over = Make("over", canvas);
        over.SetActive(false);
        nextLevel.over = over;
        var end = over.AddComponent<over1>();
        end.nextbtn = MakeButton("overnext", over);
        end.sharebtn = Share(over);
        end.restartbtn = MakeButton("restart", over);
        end.dzcount = Make("score", over).AddComponent<Text>();
        end.left = Make("left", over).AddComponent<Image>();
        end.right = Make("right", over).AddComponent<Image>();
        Home(canvas);
        // Not in the scene list: changedz writes the stars into the scene's dz group.
        Stars(canvas);
        // Both Updown panels get root points, up at y 600 and down at the origin.
        tracing.uppoint = Make("up1", null, 0, 600).transform;
        tracing.downpoint = Make("down1").transform;
        picking.uppoint = Make("up2", null, 0, 600).transform;
        picking.downpoint = Make("down2").transform;
        // A root named point with a Collider2D, so Trigger sends the 2D messages when this is the
        // other object.
        Make("point").AddComponent<Collider2D>();
        var managing = Make("manager1");
        var audio = managing.AddComponent<AudioSource>();
        var manager = managing.AddComponent<manager1>();
        manager.myaudio = sound.myaudio = audio;
        manager.startgroup = start.transform;
        manager.game1group = game11.transform;
        manager.game2group = game2.transform;
        manager.game2lettergroup = cards.transform;
        // A fresh list each time the scene is built, so changes to it never reach the letters
        // array.
        manager.database = letters.ToList();
    }

    /// <summary>
    /// A root at height 900 that carries the corner settings, with a child named after its
    /// animation holding the Animator.
    /// </summary>
    static GameObject Corner(string name, string animation, float rotationy, string letter, bool canjump, float next, float x)
    {
        var made = Make(name, null, x, 900);
        made.AddComponent<Collider>();
        var turn = made.AddComponent<corner>();
        (turn.rotationy, turn.letter, turn.canjump, turn.next) = (rotationy, letter, canjump, next);
        Make(animation, made).AddComponent<Animator>();
        return made;
    }

    static void Runner()
    {
        var camera = MakeCamera("Camera");
        // Play runs while the scene is still being built, before any Awake, and this source's clip
        // is never set here.
        camera.AddComponent<AudioSource>().Play();
        var follower = camera.AddComponent<follow>();
        var ball = Make("ball", null, 0, 900);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<ballctrl>();
        follower.target = ball.transform;
        // The corners at x 0 and 10 and the finish at x 20 share the ball's height of 900. Only
        // corner2 has canjump, with next 90.
        var first = Corner("corner1", "anim1", 90, "b", false, 0, 0);
        Corner("corner2", "anim2", 0, "p", true, 90, 10);
        var finish = Make("finish", null, 20, 900);
        finish.AddComponent<Collider>();
        var finishing = finish.AddComponent<overtrigger>();
        // The chaser starts at the origin, not at height 900, and its test component aims at the
        // ball.
        var chaser = Make("chaser");
        chaser.AddComponent<Collider>();
        chaser.AddComponent<NavMeshAgent>();
        chaser.AddComponent<test>().target = ball.transform;
        var track = Make("track");
        track.AddComponent<LineRenderer>();
        // The track gets only the first corner as planlist.
        track.AddComponent<line>().planlist = first.transform;
        // The Runner's Canvas is made inline, only to hold the inactive over screen.
        var over = Make("over", Make("Canvas"));
        over.SetActive(false);
        finishing.over = over;
        var end = over.AddComponent<over2>();
        end.sharebtn = Share(over);
        end.restartbtn = MakeButton("restart", over);
        end.returnbtn = MakeButton("return", over);
    }

    static void Listening()
    {
        MakeCamera("Main Camera");
        var canvas = Make("Canvas");
        canvas.AddComponent<AudioSource>();
        var humen = Make("humen", canvas);
        var group = humen.AddComponent<humengroup>();
        for (int i = 0; i < 3; i++)
        {
            // Slots h0 to h2 sit at x -300, 0 and 300. Only the middle one starts with letters[0];
            // the others are empty.
            Make("Text", Make("h" + i, humen, i * 300 - 300)).AddComponent<Text>().text = i == 1 ? letters[0] : "";
        }
        // Made in the order before, after, play, which is the order of beforbtn, nextbtn and
        // playbtn below.
        var buttons = new[] { "before", "after", "play" }.Select(name => MakeButton(name, canvas)).ToArray();
        var count = Make("count", canvas).AddComponent<Text>();
        var win = Make("vic", canvas);
        // vic starts inactive, so its behaviour is not woken when the scene is built.
        win.SetActive(false);
        win.AddComponent<vic>();
        Make("title", win).AddComponent<Text>();
        MakeButton("again", win);
        MakeButton("menu", win);
        Home(canvas);
        var managing = Make("manager3");
        var audio = managing.AddComponent<AudioSource>();
        var manager = managing.AddComponent<manager3>();
        manager.myaudio = audio;
        (manager.beforbtn, manager.nextbtn, manager.playbtn) = (buttons[0], buttons[1], buttons[2]);
        manager.database = letters.ToList();
        // readed starts empty on each load.
        manager.readed = new List<string>();
        manager.myhumengroup = group;
        manager.counttxt = count;
        manager.vic1 = win;
    }
}
