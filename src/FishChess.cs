/*
 * Fish-side piece: it sets Belonging false and type 0, pays MoveCost from the fish points on each
 * move or attack, and attacks by spawning a bubble effect. On death it leaves a cost bubble worth
 * BonusCost. Each frame it shows Bubble on fish-bed squares and scores a win when it stands on
 * (4,18).
 */
using UnityEngine;

public class FishChess : Chess
{
    protected int BonusCost;//kill it, get cost

    public int BonusCost_ { get { return BonusCost; } }
    public GameObject Bubble;

    protected override void ChessInit()
    {
        Belonging = false;
        ChessType = 0;
        base.ChessInit();
    }

    protected override void Deplacement()
    {

        // With fewer fish points than MoveCost, no squares are lit and keys are ignored.
        if (BattleManager.bm.FishPP_ >= MoveCost)
        {
            base.Deplacement();
        }
        else
        {
            SolidManager.sm.UnLightAll();
        }
    }

    protected override void HealthSolve()
    {
        base.HealthSolve();
    }

    protected override void TimeWork()
    {
        Bubble.SetActive(InSolid_.SolidType_ == (int)SolidData.SolidType.FishBed);
        if (SolidX == 4 && SolidY == 18)
        {
            BattleManager.bm.WinCountUp(1);
            // Calls the base DeadSolve directly, so reaching this square leaves no cost bubble.
            base.DeadSolve();
        }
        base.TimeWork();
    }

    protected override void MovePPCost()
    {

        BattleManager.bm.FishPPUp(-MoveCost);
        base.MovePPCost();

    }

    protected override void TakeAttack(Chess another)
    {
        ob = Instantiate(BattleManager.bm.Effects[(int)DataJunk.EffList.气泡], transform);
        ob.GetComponent<BubbleBullet>().SetData(another, this);
        
    }

    protected override void DeadSolve()
    {//summon Cost up bubble;
        ob = Instantiate(BattleManager.bm.Effects[(int)DataJunk.EffList.消费气泡], InSolid_.transform);
        ob.transform.localScale = Vector3.one * 2.5f;
        ob.GetComponent<CostUpBubble>().SetValue(BonusCost, false);
        base.DeadSolve();

    }

}
