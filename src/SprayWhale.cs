using UnityEngine;

public class SprayWhale : FishChess
{
    Chess Aim;
    protected override void ChessInit()
    {
        Name = "幼年虎鲸";
        Persume = 7;
        MoveCost = 2;
        BonusCost = 5;
        MaxHealth = 4;
        Attack = 2;
        base.ChessInit();
    }


    /// <summary>
    /// Can attack up to distance 4 but moves only one square.
    /// </summary>
    protected override void LightSolid()
    {
        base.LightSolid();
        Hamilton(4, AttackTry);
        Hamilton(1, MoveAndAttackTry);
    }

    /// <summary>
    /// The water shot appears 0.15 s later on the target; Aim keeps it until then, and none appears
    /// if the target is gone by then.
    /// </summary>
    protected override void TakeAttack(Chess c)
    {
        Aim = c;
        Instantiate(BattleManager.bm.Effects[(int)DataJunk.EffList.水柱], transform);
        Invoke("SummonAim", 0.15f);
    }

    private void SummonAim(){
        if (Aim == null) return;
        ob = Instantiate(BattleManager.bm.Effects[(int)DataJunk.EffList.喷水], Aim.transform);
        ob.GetComponent<Waterbullet>().SetAim(Aim, Attack);
    }
   



}
