/// <summary>
/// Runs the game from typed console commands by building each level's objects directly and stepping
/// UnityEngine.Player frame by frame. Load registers the level names and Build as the scene
/// builder, loads a level and then waits two frames. Tap, Key and Wait each drive the game in steps
/// of 1/60 second. Build chooses the scene for each level name, and the helpers below it assemble
/// the camera, controller, sliceable buttons and shapes, inactive templates and retry menus. Look
/// prints the active objects and buttons so a user can find where to tap next.
/// </summary>
public class Program
{
    public static void Main()
    {
        Load("Tittle");
        string line;
        // The loop ends when the player sets quit or when standard input runs out; an input line
        // of only spaces splits into no words and falls through to the usage text.
        while (!UnityEngine.Player.quit && (line = System.Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            // A command runs only when its first word and its word count both match. float.Parse
            // uses the current culture and throws on a bad number, which ends Main.
            if (word.Length == 3 && word[0] == "tap")
            Tap(float.Parse(word[1]), float.Parse(word[2]));
            else
            if (word.Length == 2 && word[0] == "key")
            Key(word[1]);
            else
            if (word.Length == 2 && word[0] == "wait")
            Wait(float.Parse(word[1]));
            else
            if (word.Length == 1 && word[0] == "look")
            Look();
            else
            System.Console.WriteLine("tap X Y | key Escape | wait S | look");
        }
    }
    public static void Load(string level)
    {
        // The levels and the builder are set again on every Load, so a test can call Load without
        // going through Main first.
        UnityEngine.Player.levels = new string[] { "Tittle", "Menu", "easyLove", "hardLove" };
        UnityEngine.Player.build = Build;
        UnityEngine.Application.LoadLevel(level);
        // This works out to about two frames, which lets the new scene's objects start up before
        // any command is sent.
        Wait(2 / 60f);
    }
    public static void Tap(float x, float y)
    {
        UnityEngine.Touch touch = new UnityEngine.Touch();
        touch.position = new UnityEngine.Vector3(x, y, 0);
        // The touch list is replaced rather than added to, so exactly one touch is down during the
        // frame that follows.
        UnityEngine.Input.touches = new UnityEngine.Touch[] { touch };
        UnityEngine.Player.Frame(1 / 60f);
    }
    public static void Key(string name)
    {
        // The parse is case-sensitive and throws on a name that isn't a KeyCode, for example
        // "escape".
        UnityEngine.Input.keys.Add(System.Enum.Parse<UnityEngine.KeyCode>(name));
        UnityEngine.Player.Frame(1 / 60f);
    }
    public static void Wait(float seconds)
    {
        // The loop runs while frame is below seconds*60, so a count that isn't whole rounds up, a
        // zero or negative wait runs no frames, and Wait(0.5f) runs 30 frames.
        for (int frame = 0; frame < seconds * 60; frame++)
        UnityEngine.Player.Frame(1 / 60f);
    }
    static void Look()
    {
        foreach (UnityEngine.GameObject o in UnityEngine.Player.objects)
        {
            // Inactive objects, such as templates made with Prefab, are left out of the listing.
            if (!o.activeInHierarchy)
            continue;
            UnityEngine.Vector3 p = UnityEngine.Camera.main.WorldToScreenPoint(o.transform.position);
            UILabel label = o.GetComponent<UILabel>();
            UnityEngine.GUIText guiText = o.GetComponent<UnityEngine.GUIText>();
            // A UILabel's text is used before a GUIText's, and the text part is left out when the
            // object has neither.
            string text = label != null ? label.text : guiText != null ? guiText.text : null;
            // The int casts drop the fraction of the screen position, which is precise enough to
            // pass back to a tap command.
            System.Console.WriteLine(o.name + " at " + (int)p.x + " " + (int)p.y + " tag " + o.tag + (text != null ? " text \"" + text + "\"" : ""));
        }
        foreach (string button in UnityEngine.Player.buttons)
        System.Console.WriteLine("button " + button);
    }
    static UnityEngine.GameObject Make(string name, float x, float y, UnityEngine.Transform parent)
    {
        UnityEngine.GameObject o = new UnityEngine.GameObject(name);
        // The parent is set first and the position second, so the given x and y are the object's
        // position after parenting.
        o.transform.parent = parent;
        o.transform.position = new UnityEngine.Vector3(x, y, 0);
        return o;
    }
    static UnityEngine.Camera MainCamera()
    {
        UnityEngine.GameObject o = Make("Main Camera", 0, 0, null);
        // The camera sits at z -100, in front of everything else the builders place: most objects
        // are at z 0 and the game background is at z 50.
        o.transform.position = new UnityEngine.Vector3(0, 0, -100);
        // The tag is what makes this camera Camera.main, which Look and the tests use to convert
        // world positions to screen positions.
        o.tag = "MainCamera";
        return o.AddComponent<UnityEngine.Camera>();
    }
    static UnityEngine.GameObject Sliceable(string name, float x, float y, float radius, UnityEngine.Transform parent)
    {
        UnityEngine.GameObject o = Make(name, x, y, parent);
        // The "cutble" tag marks an object that can be cut; the tests look for this tag among
        // spawned shapes.
        o.tag = "cutble";
        o.AddComponent<UnityEngine.Renderer>();
        o.AddComponent<UnityEngine.Collider>().radius = radius;
        divideAndExplosive divider = o.AddComponent<divideAndExplosive>();
        divider.inr = o.AddComponent<individualRotate>();
        divider.inr.speed = 2;
        divider.inr.effectCounter = 0.1f;
        // The two halves lie one half-radius to each side of the centre, so a radius-10 button at
        // x -30 gets halves at x -35 and -25.
        divider.a1 = Make(name + " half a", x - radius / 2, y, o.transform);
        divider.b1 = Make(name + " half b", x + radius / 2, y, o.transform);
        divider.a1.AddComponent<UnityEngine.Renderer>();
        divider.b1.AddComponent<UnityEngine.Renderer>();
        return o;
    }
    static UnityEngine.GameObject Prefab(UnityEngine.GameObject o)
    {
        // The object is deactivated so it acts only as a template; the tests look for its copies
        // by the "(Clone)" suffix.
        o.SetActive(false);
        return o;
    }
    static UnityEngine.Texture[] Textures(string name, int count)
    {
        UnityEngine.Texture[] textures = new UnityEngine.Texture[count];
        for (int i = 0; i < count; i++)
        {
            textures[i] = new UnityEngine.Texture();
            // Each texture is named with its index, so Textures("miss", 4) gives miss0 to miss3.
            textures[i].name = name + i;
        }
        return textures;
    }
    static GameController Controller(UnityEngine.Camera camera)
    {
        GameController controller = Make("GameController", 0, 0, null).AddComponent<GameController>();
        controller.gameObject.AddComponent<UnityEngine.AudioSource>();
        controller.cam = camera;
        controller.pointers = new UnityEngine.Transform[] { Make("pointer0", 0, 0, null).transform, Make("pointer1", 0, 0, null).transform };
        controller.missMaterial = new UnityEngine.Material();
        // Four miss textures are made; after three misses the miss material shows the last one,
        // missTex[3].
        controller.missTex = Textures("miss", 4);
        return controller;
    }
    static void Build(string level)
    {
        UnityEngine.Camera camera = MainCamera();
        // Every level gets a new main camera first. The title screen needs only the menu component
        // on that camera, and any level name other than these two is built as a playing level.
        if (level == "Tittle")
        camera.gameObject.AddComponent<mainMenu>().adjust = new float[] { 3, 2 };
        else
        if (level == "Menu")
        {
            disableBloom bloom = camera.gameObject.AddComponent<disableBloom>();
            bloom.bloom = camera.gameObject.AddComponent<BloomAndLensFlares>();
            Controller(camera);
            // The two level buttons are sliceable objects 60 units apart, and each one loads the
            // level named by its loadLevel.
            Sliceable("easyButton", -30, 0, 10, null).AddComponent<loadLevel>().levelName = "easyLove";
            Sliceable("hardButton", 30, 0, 10, null).AddComponent<loadLevel>().levelName = "hardLove";
            UnityEngine.GameObject slice = Make("Slice to Begin", 0, -30, null);
            slice.AddComponent<UnityEngine.GUIText>();
            slice.AddComponent<renderOnOff>();
            UnityEngine.GameObject background = Make("background", 0, 0, null);
            background.AddComponent<UnityEngine.GUITexture>();
            background.AddComponent<setGuiTextureToFullScreen>();
            Make("back", 0, 0, null).AddComponent<goBackTOmainMenu>();
        }
        else
        BuildLove(Controller(camera), level);
    }
    static void BuildLove(GameController controller, string level)
    {
        UnityEngine.GameObject missDisplay = Make("missDisplay", -60, 40, null);
        missDisplay.AddComponent<UnityEngine.Renderer>().material = controller.missMaterial;
        controller.missDisplayerObject = missDisplay;
        controller.audioMiss = missDisplay.AddComponent<UnityEngine.AudioSource>();
        controller.score = Make("score", 60, 40, null).AddComponent<UILabel>();
        controller.score.text = "Points: 0";
        controller.pauseTexure = Textures("pause", 1)[0];
        // Six splash templates are made, indexed 0 to 5; the tests expect index 0 when a heart is
        // cut and index 5 when a bomb is cut.
        controller.splashEffect = new UnityEngine.GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            UnityEngine.GameObject splash = Prefab(Make("splash" + i, 0, 0, null));
            splash.AddComponent<UnityEngine.Renderer>();
            splash.AddComponent<splashTextureChange>().textures = Textures("splash", 3);
            UnityEngine.GameObject piece = Make("piece", 0, 0, splash.transform);
            piece.AddComponent<UnityEngine.Renderer>();
            piece.AddComponent<moveUpwards>();
            Make("particle", 0, 0, splash.transform).AddComponent<particlesReducer>().speed = 2;
            controller.splashEffect[i] = splash;
        }
        // Each playing level gets both retry menus, one that reloads easyLove and one that reloads
        // hardLove.
        controller.retryMenuObjectEasy = RetryMenu("retryMenuEasy", "easyLove");
        controller.retryMenuObjectHard = RetryMenu("retryMenuHard", "hardLove");
        LoveShapeGenerator generator = Make("generator", 0, -62, null).AddComponent<LoveShapeGenerator>();
        generator.startTime = 0.5f;
        generator.interval = 2;
        // The order of the shapes matters, because the tests choose love with index 0 and bomb
        // with index 2.
        generator.LoveShapes = new UnityEngine.GameObject[] { Shape("love"), Shape("Beer"), Shape("bomb") };
        UnityEngine.GameObject background = Make("background", 0, 0, null);
        background.transform.position = new UnityEngine.Vector3(0, 0, 50);
        background.AddComponent<UnityEngine.Renderer>();
        background.AddComponent<randomTextureChanger>().TexArray = Textures("background", 3);
        rotateGameObject spin = background.AddComponent<rotateGameObject>();
        spin.axis = new UnityEngine.Vector3(0, 0, 1);
        spin.speed = 10;
        UnityEngine.GameObject heart = Make("Heart", 40, -20, null);
        heart.AddComponent<UnityEngine.Renderer>();
        heart.AddComponent<individualRotate>();
    }
    static UnityEngine.GameObject Shape(string name)
    {
        // Shapes are sliceable templates with radius 5 and a Rigidbody, so the copies the
        // generator spawns can be launched and fall.
        UnityEngine.GameObject shape = Prefab(Sliceable(name, 0, 0, 5, null));
        shape.AddComponent<UnityEngine.Rigidbody>();
        shape.AddComponent<rigidBodySphere>();
        return shape;
    }
    static UnityEngine.GameObject RetryMenu(string name, string level)
    {
        UnityEngine.GameObject menu = Prefab(Make(name, 0, 0, null));
        gameObjectSizeIncrease grow = menu.AddComponent<gameObjectSizeIncrease>();
        grow.scale = 0.1f;
        grow.speed = 3;
        menu.AddComponent<moreGamesButton>();
        // The buttons are children of the inactive menu, so they stay hidden until the menu itself
        // is activated. The pause button's level name is not one of the registered levels.
        Sliceable("retryButton", -30, 0, 10, menu.transform).AddComponent<loadLevel>().levelName = level;
        Sliceable("menuButton", 30, 0, 10, menu.transform).AddComponent<loadLevel>().levelName = "Menu";
        Sliceable("pauseButton", 0, -30, 10, menu.transform).AddComponent<loadLevel>().levelName = "pause";
        // The 30 degree tilt starts the menu turned; the tests check that it straightens as the
        // menu grows.
        menu.transform.Rotate(0, 0, 30);
        return menu;
    }
}
