// What the engine's scene files would hold: the title and battle scenes' objects, their fields,
// the prefabs, the clips and blank placeholder sprites, built on the stand-in engine.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Set each time the title scene is built and read by Program; while the battle runs they still
/// refer to the destroyed title objects.
/// </summary>
public static class Scenes
{
    public static TitleScene Title;
    public static Teacher Teach;

    /// <summary>
    /// Only stores the two build actions; nothing is built until StandIn.Load names a scene.
    /// </summary>
    public static void Register()
    {
        StandIn.AddScene("TitleScene", BuildTitle);
        StandIn.AddScene("BattleScene", BuildBattle);
    }

    /// <summary>
    /// Runs inside Load after the old objects are cleared and before Awake is sent to the new ones,
    /// so the fields set here are in place when Awake runs.
    /// </summary>
    static void BuildTitle()
    {
        Title = StandIn.Add<TitleScene>("TitleScene");
        Title.SceneName = new[] { "BattleScene" };
        Teach = StandIn.Add<Teacher>("Teacher");
        Teach.TeacherImage = StandIn.Add<Canvas>("TeacherImage", Teach.transform);
        // Behaviour.enabled starts true, so the tutorial canvas is switched off here;
        // Program.Screen shows the tutorial while it is enabled.
        Teach.TeacherImage.enabled = false;
    }

    static void BuildBattle()
    {
        // A plain object with no Canvas component, used only as the parent of the UI parts.
        Transform ui = new GameObject("Canvas").transform;
        BattleManager bm = StandIn.Add<BattleManager>("BattleManager");
        bm.FishCostText = StandIn.Add<Text>("FishCost", ui);
        bm.HumanCostText = StandIn.Add<Text>("HumanCost", ui);
        bm.FishPPBar = Bar("FishPP", ui);
        bm.HumanPPBar = Bar("HumanPP", ui);
        bm.TurnText = StandIn.Add<Text>("TurnText", ui);
        // A one-second state with no event: it ends after 50 frames and then stays ended until
        // something plays it again.
        StandIn.AddState(StandIn.Add<Animator>(bm.TurnText.gameObject), "DayTurn-Shift", 1f);
        bm.ShiftButton = StandIn.Add<Button>("ShiftButton", ui);
        bm.HumanHealthBar = Bar("HumanHealthBar", ui);
        bm.HHBCG = StandIn.Add<CanvasGroup>(bm.HumanHealthBar.gameObject);
        BubbleBullet bubble = StandIn.Add<BubbleBullet>("BubbleBullet");
        bubble.Anim = StandIn.Add<Animator>(bubble.gameObject);
        // A length of 0 never ends, so BubbleFly, the first state and the one that plays on start,
        // runs until something plays BubbleBreak, which sends Destroy to the bubble's components
        // after 0.2 s.
        StandIn.AddState(bubble.Anim, "BubbleFly", 0f);
        StandIn.AddState(bubble.Anim, "BubbleBreak", 0.2f, "Destroy");
        // As a prefab it gets no Awake, Start or Update; the clones made by Instantiate are
        // ordinary scene objects.
        StandIn.Prefab(bubble.gameObject);
        // The array order is the index used by DataJunk.EffList and by the numbers 3 and 7: 0
        // bubble, 1 and 2 two separate CostUp prefabs, 3 Aim, 4 Fire, 5 WaterColumn, 6 WaterShot,
        // 7 Blast.
        bm.Effects = new[] { bubble.gameObject, CostUp(), CostUp(), Effect<AimSymbol>("Aim", 1f),
            Effect<Default>("Fire", 0.3f), Effect<Default>("WaterColumn", 0.3f), Effect<Waterbullet>("WaterShot", 0.3f), Effect<Default>("Blast", 0.5f) };
        bm.OverCanva = StandIn.Add<Canvas>("OverCanva", ui);
        // Canvases start enabled, so the game-over canvas and the tip window are hidden here until
        // the battle shows them.
        bm.OverCanva.enabled = false;
        bm.Winner = StandIn.Add<Image>("Winner", bm.OverCanva.transform);
        bm.TipWindow = new GameObject("TipWindow");
        bm.TipWindow.transform.parent = ui;
        bm.TipWindow.SetActive(false);
        // The order gives the DataJunk.SeList index: 0 fish turn, 1 set on the fish bed, 2
        // farmer's cost, 3 swordfish dash. AudioSource.Play writes these names, and the tests look
        // for them.
        bm.SEs = new[] { "fish-turn", "fishbed-set", "farmer-cost", "swordfish-dash" }.Select(n => new AudioClip { name = n }).ToArray();
        // The tests compare Winner.sprite with these two objects by reference; Program prints
        // their names.
        bm.HumanImage = new Sprite { name = "农场主胜利" };
        bm.FishImage = new Sprite { name = "鱼群胜利" };
        bm.AP = StandIn.Add<AudioPlayer>("AudioPlayer");
        // AS and LoopAS are two separate sources on one object; only LoopAS is given a clip here.
        bm.AP.AS = StandIn.Add<AudioSource>(bm.AP.gameObject);
        bm.AP.LoopAS = StandIn.Add<AudioSource>(bm.AP.gameObject);
        bm.AP.LoopAS.clip = new AudioClip { name = "bgm-loop" };

        CardManager cm = StandIn.Add<CardManager>("CardManager");
        cm.CardImages = new[] { "小丑鱼", "海马", "翻车鱼", "幼年虎鲸", "剑鱼", "地刺", "狙击镜", "榴弹", "弹簧鞋" }.Select(n => new Sprite { name = n }).ToArray();
        FishCard fc = Card<FishCard>("FishCard");
        // Only the fish card gets attack, health and bonus-cost texts; the farmer card has just
        // the parts that Card<T> adds.
        fc.AttackText = StandIn.Add<Text>("Attack", fc.transform);
        fc.HealthText = StandIn.Add<Text>("Health", fc.transform);
        fc.BonusCostText = StandIn.Add<Text>("BonusCost", fc.transform);
        cm.FishCard = fc.gameObject;
        cm.HumanCard = Card<HumanCard>("HumanCard").gameObject;
        // Empty parents: Program.Hand reads each hand from the cards under these objects.
        cm.FishGroove = new GameObject("FishGroove");
        cm.HumanGroove = new GameObject("HumanGroove");

        ChessManager chm = StandIn.Add<ChessManager>("ChessManager");
        // Each piece prefab's object name is its piece name, which is the name the tests pass to
        // PlayChess and ReturnChess.
        chm.Fishes = new[] { Piece<NormalFish>("小丑鱼"), Piece<SeaHorse>("海马"), Piece<HeadFish>("翻车鱼"), Piece<SprayWhale>("幼年虎鲸"), Piece<SwordFish>("剑鱼") };
        chm.Humans = new[] { Piece<HumanBody>("农场主"), Piece<Lurker>("地刺") };

        SolidManager sm = StandIn.Add<SolidManager>("SolidManager");
        Solid solid = StandIn.Add<Solid>("Solid");
        // The sign starts hidden; Program.Screen shows a square as lit only while its sign is
        // enabled.
        solid.SignImage = StandIn.Add<Image>("SignImage", solid.transform);
        solid.SignImage.enabled = false;
        StandIn.Prefab(solid.gameObject);
        // SolidManager is given the square prefab, and after start the tests count 126 squares
        // under it.
        sm.SolidObject = solid.gameObject;
    }

    static ValueBar Bar(string name, Transform parent)
    {
        // The image and text go on the bar's own object, not on children.
        ValueBar v = StandIn.Add<ValueBar>(name, parent);
        v.Bar = StandIn.Add<Image>(v.gameObject);
        v.VText = StandIn.Add<Text>(v.gameObject);
        return v;
    }

    static GameObject Child(string name, Transform parent, bool active)
    {
        // A bare object, used here for ShinEdge and Bubble, which both start inactive.
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.SetActive(active);
        return o;
    }

    // Every effect ends its one state by calling its own Destroy().
    static GameObject Effect<T>(string state, float length) where T : MonoBehaviour, new()
    {
        // The object takes the class name, so all three Default effects are named "Default".
        T e = StandIn.Add<T>(typeof(T).Name);
        StandIn.AddState(StandIn.Add<Animator>(e.gameObject), state, length, "Destroy");
        StandIn.Prefab(e.gameObject);
        return e.gameObject;
    }

    static GameObject CostUp()
    {
        // Builds one CostUp prefab per call, so indices 1 and 2 get objects of their own.
        GameObject o = Effect<CostUpBubble>("CostUp", 0.5f);
        o.GetComponent<CostUpBubble>().ValueText = StandIn.Add<Text>("Value", o.transform);
        return o;
    }

    static T Card<T>(string name) where T : Card, new()
    {
        T c = StandIn.Add<T>(name);
        c.CardImage = StandIn.Add<Image>("CardImage", c.transform);
        c.PersumeText = StandIn.Add<Text>("Persume", c.transform);
        c.ShinEdge = Child("ShinEdge", c.transform, false);
        // The mask image is left enabled, so a new card starts without "ready" on the screen.
        c.MaskImg = StandIn.Add<Image>("Mask", c.transform);
        StandIn.Prefab(c.gameObject);
        return c;
    }

    static GameObject Piece<T>(string name) where T : Chess, new()
    {
        T c = StandIn.Add<T>(name);
        c.HealthBar = Bar("HealthBar", c.transform);
        c.ShinEdge = Child("ShinEdge", c.transform, false);
        c.Face = StandIn.Add<SpriteRenderer>("Face", c.transform);
        // Only fish pieces get the hidden Bubble child.
        if (c is FishChess f) { f.Bubble = Child("Bubble", c.transform, false); }
        StandIn.Prefab(c.gameObject);
        return c.gameObject;
    }
}
