/*
 * Singleton that builds both hands at Start and tracks the one card currently held. Fish cards are
 * created from chess names, and human cards from HumanCardData objects whose Awake must run first
 * to fill in name and cost. Each frame, if a card is held and SolidManager reports a chosen cell,
 * the card is played there. SolidManager clears the choice in LateUpdate, so a click counts for
 * one frame only.
 */
using UnityEngine;

public class CardManager : MonoBehaviour
{
    public static CardManager cm;
    public Sprite[] CardImages;
    public GameObject FishCard;
    public GameObject HumanCard;
    public GameObject FishGroove;
    public GameObject HumanGroove;
    private Card HoldCard;
    public Card HoldCard_ { get { return HoldCard; } }

    GameObject ob;

    private void Awake()
    {
        cm = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        CreateFish("小丑鱼");
        CreateFish("海马");
        CreateFish("翻车鱼");
        CreateFish("幼年虎鲸");
        CreateFish("剑鱼");
        // HumanCardData is a plain class, so Awake is called by hand to run CardInit before Inject
        // reads its name and cost.
        LurkerCard l = new LurkerCard();
        l.Awake();
        CreateHuman(l);
        SnipeCard s = new SnipeCard();
        s.Awake();
        CreateHuman(s);
        GrenadeCard g = new GrenadeCard();
        g.Awake();
        CreateHuman(g);
        SpShoeCard sp = new SpShoeCard();
        sp.Awake();
        CreateHuman(sp);
    }

    private void CreateFish(string name)
    {
        ob = Instantiate(this.FishCard, FishGroove.transform);
        ob.GetComponent<FishCard>().Inject(name);
    }
    private void CreateHuman(HumanCardData hcd)
    {
        ob = Instantiate(this.HumanCard, HumanGroove.transform);
        ob.GetComponent<HumanCard>().Inject(hcd);
    }

    /// <summary>
    /// Linear search by sprite name; an unknown name logs an error and returns null, which leaves
    /// the card without an image.
    /// </summary>
    public Sprite ReturnImage(string name)
    {
        foreach(var x in CardImages)
        {
            if(x.name == name)
            {
                return x;
            }
        }
        Debug.LogError("不存在这个名字的Face: " + name);
        return null;
    }

    public void ChooseCard(Card card)
    {
        HoldCard = card;
        // Only deselection unlights; choosing a card leaves the lighting to that card's
        // LightSolid.
        if (card == null) { SolidManager.sm.UnLightAll();  }
    }

    private void Update()
    {
        //如果选中了卡牌且选中了格子这播放卡牌效果
        if(HoldCard != null && SolidManager.sm.ChosenSolid != null) {
            HoldCard.PlayCard(SolidManager.sm.ChosenSolid);
            // Cleared here as well as in the base PlayCard so the card cannot fire again on the
            // same chosen cell.
            HoldCard = null;
        }
    }
}
