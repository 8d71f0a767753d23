/*
 * The human side's main piece. Its health is mirrored onto BattleManager's bar, it lights enemies
 * up to Manhattan distance 3 and squares one step away, and its death ends the game through
 * GameOver(true). Its attacks land after a short delay through Target.
 */
using UnityEngine;

public class HumanBody : HumanChess
{
    private Chess Target;
    protected override void ChessInit()
    {
        Name = "农场主";
        Persume = 999;
        MoveCost = 1;
        MaxHealth = 100;
        Attack = 1;
        base.ChessInit();
    }

    /// <summary>
    /// Does not call base, so BattleManager's bar takes MaxHealth in place of HealthBar, and this
    /// piece registers itself as Farmer_.
    /// </summary>
    protected override void ChessStart()
    {
        BattleManager.bm.HumanHealthBar.SetMaxs(MaxHealth);
        BattleManager.bm.Farmer_ = this;
    }

    protected override void LightSolid()
    {
        base.LightSolid();
        // Enemies within distance 3 are lit for attack first, then squares within distance 1 are
        // lit for moving or attacking.
        Hamilton(3, AttackTry);
        Hamilton(1, MoveAndAttackTry);

    }


    protected override void HealthSolve()
    {

        base.HealthSolve();
        BattleManager.bm.HumanHealthBar.SetValue(Health);//migrate

    }

    protected override void RedSolve(){
        if(HurtEffTimer>0){
            // Besides the base red tint, the BattleManager HHBCG alpha is 1 while hurt and 0.3
            // otherwise.
            BattleManager.bm.HHBCG.alpha = 1f;
            HurtEffTimer -= Time.deltaTime;
        }else{
            BattleManager.bm.HHBCG.alpha = 0.3f;
        }
        base.RedSolve();
    }

    protected override void DeadSolve()
    {
        BattleManager.bm.GameOver(true);
        base.DeadSolve();
    }    

    /// <summary>
    /// The hit lands 0.1 s after the fire effect appears; Target holds the aim until then, and a
    /// target gone by then is not hit.
    /// </summary>
    protected override void TakeAttack(Chess another)
    {
        Instantiate(BattleManager.bm.Effects[(int)DataJunk.EffList.火], transform);
        Target = another;
        // FireAim is found by its name string, so renaming it breaks the attack without a compile
        // error.
        Invoke("FireAim",0.1f);
    }

    private void FireAim(){
        if (Target != null) Attackit(Target,Attack);
    }

}
