/*
 * Hand card that places a fish piece. Inject fills the face from the fish prefab of the same name,
 * and the card is playable only on the fish turn with enough fish cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishCard : Card
{
    public Text AttackText;
    public Text HealthText;
    public Text BonusCostText;

    public void Inject(string name) {
        CardImage.sprite = CardManager.cm.ReturnImage(name);
        Name = name;
        FishChess fc = ChessManager.cm.ReturnChess(name).GetComponent<FishChess>();
        Persume = fc.Persume_;
        AttackText.text = fc.Attack_.ToString();
        BonusCostText.text = fc.BonusCost_.ToString();
        HealthText.text =fc.Health_.ToString();
    }

    protected override bool CostJudge()
    {
        if (BattleManager.bm.OpPlayer == 0 && BattleManager.bm.FishCost_ >= Persume) { return true; }
        return false;
    }
    protected override void LightSolid()
    {
        base.LightSolid();
        Solid[,] s = SolidManager.sm.Solids_;
        foreach (var x in s)
        {
            if (x == null) { continue; }
            // Only the block with x from 3 to 5 and y from 1 to 3 can be lit, and within it only
            // the cells that CanMoveto accepts for this fish.
            if (x.X_ < 3 || x.X_ > 5) { continue; }
            if (x.Y_ < 1 || x.Y_ > 3) { continue; }
            if (SolidManager.sm.CanMoveto(x, ChessManager.cm.ReturnChess(Name).GetComponent<Chess>()) <= 0) { continue; }
            x.LightUp();
        }
    }
    public override void PlayCard(Solid s)
    {
        // Cost is paid only when the placement succeeds; an occupied cell returns -1 and the card
        // is just released.
        if (SolidManager.sm.PlayChess(Name, s) > 0)
        {
            BattleManager.bm.FishCostUp(-Persume);
        }
        base.PlayCard(s);
    }
}
