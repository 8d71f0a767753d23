/*
 * A fish with Attack 0 that moves or attacks across its four neighbours like the other small fish.
 * At each turn start while OpPlayer is 0, it spawns a bubble effect set to value 1 with the true
 * flag.
 */
using UnityEngine;
public class SeaHorse : FishChess
{
    private int SurviveTurn = 0;
    protected override void ChessInit()
    {
        Name = "海马";
        Persume = 2;
        MoveCost = 1;
        BonusCost = 1;
        MaxHealth = 1;
        Attack = 0;
        base.ChessInit();
    }

    public override void WhenTurnStart()
    {
        if (BattleManager.bm.OpPlayer == 0)
        {
            ob = Instantiate(BattleManager.bm.Effects[(int)DataJunk.EffList.唯一气泡], transform);
            ob.GetComponent<CostUpBubble>().SetValue(1, true);
        }
        base.WhenTurnStart();
        
    }
    protected override void LightSolid()
    {
        base.LightSolid();
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX + 1, SolidY));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX, SolidY + 1));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX - 1, SolidY));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX, SolidY - 1));

    }


 

}
