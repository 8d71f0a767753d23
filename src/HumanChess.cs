/*
 * Human-side piece with Belonging true and type 1. Its moves are gated and paid from the human
 * points pool, and with too few points no squares are lit and keys are ignored.
 */
using UnityEngine;

public class HumanChess : Chess
{
    protected override void ChessInit()
    {
        Belonging = true;
        ChessType = 1;
        base.ChessInit();
    }

    protected override void Deplacement()
    {

        if (BattleManager.bm.HumanPP_ >= MoveCost)
        {
            base.Deplacement();
        }
        else
        {
            SolidManager.sm.UnLightAll();
        }
    }

  
 

    protected override void MovePPCost()
    {

        BattleManager.bm.HumanPPUp(-MoveCost);
        base.MovePPCost();

    }
}
