/*
 * A piece that never sets square occupancy and cannot be selected by click. Each frame, it hits
 * every non-Lurker piece sharing its square with Attack 3 and calls DeadSolve.
 */
using UnityEngine;

public class Lurker : HumanChess
{
    protected override void ChessInit(){
        Name = "地刺";
        Persume = 2; 
        MoveCost = 1;
        MaxHealth = 999;
        Attack = 3;
        NeedOccupy = false;
        CanTouch = false;
        base.ChessInit();
    }
    protected override void TimeWork(){
        foreach(Chess c in InSolid_.GetComponentsInChildren<Chess>()){
            if(c!=null&&!(c is Lurker)){
                Attackit(c,Attack);
                DeadSolve();
            }
        }
        base.TimeWork();
    }
}
