/*
 * Sets the stats of a fish with 1 health and 2 attack that lights its four neighbours. Each
 * neighbour is lit for a move when CanMoveto allows it and otherwise for an attack on an enemy
 * there.
 */
using UnityEngine;

public class NormalFish : FishChess
{
    protected override void ChessInit()
    {
        Name = "小丑鱼";
        Persume = 1;
        MoveCost = 1;
        BonusCost = 1;
        MaxHealth = 1;
        Attack = 2;
        base.ChessInit();
    }


    protected override void LightSolid()//小丑鱼的移动特点：吃掉相邻的棋子和移动一格
    {
        base.LightSolid();
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX+1,SolidY));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX,SolidY+1));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX - 1, SolidY ));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX, SolidY - 1));

    }



}
