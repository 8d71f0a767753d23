/*
 * Human card costing 5. It lights in red every cell within Manhattan distance 3 of the farmer.
 * When played, it spawns effect 7 on the chosen cell and deals 4 to each piece the farmer can aim
 * at in that cell and its eight neighbours.
 */
using UnityEngine;

public class GrenadeCard : HumanCardData
{
    protected override void CardInit()
    {
        Name = "榴弹";
        Persume = 5;
        base.CardInit();
    }
    public override void LightAction()
    {
        base.LightAction();
        Hamilton(BattleManager.bm.Farmer_.SolidX, BattleManager.bm.Farmer_.SolidY, 3, (s) => s.LightUp(true));
    }
    public override void CardAction(Solid s)
    {
        s.CreateSomthing(BattleManager.bm.Effects[7]);
        TakeAttack(s);
        // Neighbours off the board come back null from ReturnSolid and are skipped in TakeAttack.
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ - 1, s.Y_ - 1));
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ - 1, s.Y_ - 0));
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ - 1, s.Y_ + 1));
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ - 0, s.Y_ - 1));
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ - 0, s.Y_ + 1));
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ + 1, s.Y_ - 1));
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ + 1, s.Y_ - 0));
        TakeAttack(SolidManager.sm.ReturnSolid(s.X_ + 1, s.Y_ + 1));
        base.CardAction(s);
    }
    private void TakeAttack(Solid s)
    {
        if (s == null) { return; }
        Chess[] cs = s.GetComponentsInChildren<Chess>();
        foreach(var c in cs)
        {
            // AimConfirm on the farmer decides which pieces count as targets, so non-targets in
            // the blast area take no damage.
            if (BattleManager.bm.Farmer_.AimConfirm(c))
            {
                c.Hurt(4);
            }
        }
    }
}
