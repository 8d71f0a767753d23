/*
 * Human-side hand card that copies name and cost from a HumanCardData and forwards lighting and
 * play to that object's delegates.
 */
using UnityEngine;

public class HumanCard : Card
{
    System.Action<Solid> CardAction;
    System.Action LightAction;
    public void Inject(HumanCardData hcd)
    {
        Name = hcd.Name_;
        Persume = hcd.Persume_;
        CardImage.sprite = CardManager.cm.ReturnImage(Name);
        CardAction = hcd.CardAction_;
        LightAction = hcd.LightAction_;
    }

    protected override bool CostJudge()
    {
        // Ready only on the human turn (OpPlayer 1) with enough human cost.
        if (BattleManager.bm.OpPlayer == 1 && BattleManager.bm.HumanCost_ >= Persume) { return true; }
        return false;
    }
    protected override void LightSolid()
    {
        base.LightSolid();
        LightAction();
    }
    public override void PlayCard(Solid s)
    {
        CardAction(s);
        // Cost is paid after the action without checking a result, unlike FishCard.
        BattleManager.bm.HumanCostUp(-Persume);
        base.PlayCard(s);
    }
}
