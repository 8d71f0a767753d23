/*
 * A card that lights squares of type 0 within Manhattan distance 2 of Farmer_ holding no Lurker.
 * When played, it places the chess returned for its name as a trap on the chosen square.
 */
using UnityEngine;

public class LurkerCard : HumanCardData
{
    protected override void CardInit()
    {
        Name = "地刺";
        Persume = 2;
        base.CardInit();
    }

    public override void LightAction()
    {
        base.LightAction();
        Hamilton(BattleManager.bm.Farmer_.SolidX, BattleManager.bm.Farmer_.SolidY, 2, (Solid s) =>
        {
            if(s.SolidType_ == 0 && s.GetComponentInChildren<Lurker>() == null)
                s.LightUp(false);
        });
    }
    public override void CardAction(Solid s)
    {
        s.PlayTrap(ChessManager.cm.ReturnChess("地刺"));
        base.CardAction(s);

    }

}
