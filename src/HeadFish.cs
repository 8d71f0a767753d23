/*
 * Sets the stats of a fish with 5 health that lights each of its four neighbours, for a move when
 * CanMoveto allows it and otherwise for an attack on an enemy there; base.ChessInit runs after the
 * stats so Health starts at 5.
 */
using UnityEngine;
public class HeadFish : FishChess
{
    protected override void ChessInit()
    {
        Name = "翻车鱼";
        Persume = 5;
        MoveCost = 2;
        BonusCost = 2;
        MaxHealth = 5;
        Attack = 1;
        base.ChessInit();
    }


    protected override void LightSolid()//翻车鱼的移动特点：吃掉相邻的棋子和移动一格
    {
        base.LightSolid();
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX + 1, SolidY));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX, SolidY + 1));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX - 1, SolidY));
        MoveAndAttackTry(SolidManager.sm.ReturnSolid(SolidX, SolidY - 1));

    }


}
