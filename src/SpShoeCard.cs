/*
 * Human card costing 2. It lights green every cell within Manhattan distance 4 of the farmer that
 * CanMoveto accepts for the farmer, and when played it moves the farmer to the chosen cell.
 */
using UnityEngine;

public class SpShoeCard : HumanCardData
{
    protected override void CardInit()
    {
        Name = "弹簧鞋";
        Persume = 2;
        base.CardInit();
    }
    public override void LightAction()
    {
        base.LightAction();
        Hamilton(BattleManager.bm.Farmer_.SolidX, BattleManager.bm.Farmer_.SolidY, 4, (s) => {
            if (SolidManager.sm.CanMoveto(s, BattleManager.bm.Farmer_) > 0)
            {
                s.LightUp();
            }
        });
    }
    public override void CardAction(Solid s)
    {
        BattleManager.bm.Farmer_.MoveTo(s);
        base.CardAction(s);
    }
}
