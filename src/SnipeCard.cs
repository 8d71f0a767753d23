/*
 * Human card costing 3. It lights in red each occupied cell that holds a piece the farmer can aim
 * at. When played, it attaches an aim marker (effect 3) to each such piece in the chosen cell, and
 * the marker deals its damage when it is destroyed.
 */
using UnityEngine;

public class SnipeCard : HumanCardData
{
    GameObject ob;
    protected override void CardInit()
    {
        Name = "狙击镜";
        Persume = 3;
        base.CardInit();
    }
    public override void LightAction()
    {
        base.LightAction();
        Solid[,] s = SolidManager.sm.Solids_;
        foreach (var x in s)
        {
            if (x == null) { continue; }
            if (x.Occupied)
            {
                Chess[] cs = x.GetComponentsInChildren<Chess>();
                foreach(var y in cs)
                {
                    if(BattleManager.bm.Farmer_.AimConfirm(y))
                    {
                        x.LightUp(true);
                        // One valid target is enough to light the cell.
                        break;
                    }
                }
            }
        }
    }
    public override void CardAction(Solid s)
    {
        Chess[] cs = s.GetComponentsInChildren<Chess>();
        foreach(var c in cs)
        {
            if (BattleManager.bm.Farmer_.AimConfirm(c))
            {
                ob = c.CreateSomething(BattleManager.bm.Effects[3]);
                ob.GetComponent<AimSymbol>().SetAim(c);
            }
        }
        base.CardAction(s);
    }
}
