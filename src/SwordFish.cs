/*
 * A fish that charges in a straight line. Along each direction, it attacks an enemy one square
 * away or, past a free first square, an enemy two squares away; otherwise it moves two squares
 * when it can and one when it cannot. LightSolid shows these options and Moveby carries them out,
 * both for keys and, through AttackJudge, for a clicked square reduced to a direction.
 */
using UnityEngine;

public class SwordFish : FishChess
{
    protected override void ChessInit()
    {
        Name = "剑鱼";
        Persume = 7;
        MoveCost = 1;
        BonusCost = 4;
        MaxHealth = 2;
        Attack = 2;
        base.ChessInit();
    }


    protected override void LightSolid()//剑鱼：移动一格吃一格，移动两格不吃。
    {
        base.LightSolid();
        // Example at (3,3): an enemy at (4,3) is lit for attack. If (4,3) is movable, an enemy at
        // (5,3) is lit instead; otherwise (5,3) is lit for moving if free, and only failing that,
        // (4,3).
        Solid temp = SolidManager.sm.ReturnSolid(SolidX + 1, SolidY);
        if (CanAttack(temp))
        {
            temp.LightUp(true);
        }
        else if (SolidManager.sm.CanMoveto(temp, this) > 0)
        {
            temp = SolidManager.sm.ReturnSolid(SolidX + 2, SolidY);
            if (CanAttack(temp))
            {
                temp.LightUp(true);
            }
            else if (!MoveLight(SolidManager.sm.ReturnSolid(SolidX + 2, SolidY)))
            {
                MoveLight(SolidManager.sm.ReturnSolid(SolidX + 1, SolidY));
            }
        }

        temp = SolidManager.sm.ReturnSolid(SolidX - 1, SolidY);
        if (CanAttack(temp))
        {
            temp.LightUp(true);
        }
        else if (SolidManager.sm.CanMoveto(temp, this) > 0)
        {
            temp = SolidManager.sm.ReturnSolid(SolidX - 2, SolidY);
            if (CanAttack(temp))
            {
                temp.LightUp(true);
            }
            else if (!MoveLight(SolidManager.sm.ReturnSolid(SolidX - 2, SolidY)))
            {
                MoveLight(SolidManager.sm.ReturnSolid(SolidX - 1, SolidY));
            }
        }

        temp = SolidManager.sm.ReturnSolid(SolidX, SolidY + 1);
        if (CanAttack(temp))
        {
            temp.LightUp(true);
        }
        else if (SolidManager.sm.CanMoveto(temp, this) > 0)
        {
            temp = SolidManager.sm.ReturnSolid(SolidX, SolidY + 2);
            if (CanAttack(temp))
            {
                temp.LightUp(true);
            }
            else if (!MoveLight(SolidManager.sm.ReturnSolid(SolidX, SolidY + 2)))
            {
                MoveLight(SolidManager.sm.ReturnSolid(SolidX, SolidY + 1));
            }
        }

        temp = SolidManager.sm.ReturnSolid(SolidX, SolidY - 1);
        if (CanAttack(temp))
        {
            temp.LightUp(true);
            return;
        }
        else if (SolidManager.sm.CanMoveto(temp, this) > 0)
        {
            temp = SolidManager.sm.ReturnSolid(SolidX, SolidY - 2);
            if (CanAttack(temp))
            {
                temp.LightUp(true);
                return;
            }
            else if (!MoveLight(SolidManager.sm.ReturnSolid(SolidX, SolidY - 2)))
            {
                MoveLight(SolidManager.sm.ReturnSolid(SolidX, SolidY - 1));
            }
        }

    }

    /// <summary>
    /// One step of delta is tried first: an enemy there is attacked, a CanMoveto result of 2 stops
    /// on that square, and any other positive result looks one step further.
    /// </summary>
    protected override void Moveby(int deltax, int deltay)
    {
        Solid MidTarget = SolidManager.sm.ReturnSolid(SolidX + deltax, SolidY + deltay);
        int MidMoveJudge = SolidManager.sm.CanMoveto(MidTarget, this);
        if (CanAttack(MidTarget))
        {
            // Cost is paid once, then every enemy on the square is attacked, not just the first.
            MovePPCost();
            foreach (Chess c in MidTarget.GetComponentsInChildren<Chess>())
            {
                if (AimConfirm(c))
                {
                    TakeAttack(c);
                }
            }
        }
        else if (MidMoveJudge == 2)
        {
            MoveTo(SolidX + deltax, SolidY + deltay);
        }
        else if (MidMoveJudge > 0)
        {
            Solid Target = SolidManager.sm.ReturnSolid(SolidX + 2 * deltax, SolidY + 2 * deltay);
            if (SolidManager.sm.CanMoveto(Target, this) > 0)//empty
            {
                MoveTo(SolidX + 2 * deltax, SolidY + 2 * deltay);
            }
            else
            {
                // When the second square is blocked, enemies on it are attacked, then the piece
                // steps one square through MoveTo, which pays only if the step succeeds.
                if (CanAttack(Target))
                {
                    foreach (Chess c in Target.GetComponentsInChildren<Chess>())
                    {
                        if (AimConfirm(c))
                        {
                            TakeAttack(c);
                        }
                    }
                }
                MoveTo(SolidX + deltax, SolidY + deltay);
            }
        }

    }

    /// <summary>
    /// Unlike the base version, it skips the Interactable_ check and updates the occupied flags
    /// regardless of NeedOccupy.
    /// </summary>
    protected override void MoveTo(int x, int y)
    {
        Solid Target = SolidManager.sm.ReturnSolid(x, y);
        if (SolidManager.sm.CanMoveto(x, y, this) > 0)
        {
            Solid Lastsolid = InSolid;
            transform.parent = (Target.transform);
            transform.position = (Target.transform.position);
            InSolid = Target;
            Lastsolid.SetOccupy(false);
            Target.SetOccupy(true);
            MovePPCost();

        }
    }
    /// <summary>
    /// Returns false when the square is not movable, which lets LightSolid fall back to the nearer
    /// square.
    /// </summary>
    private bool MoveLight(Solid s)
    {
        if (SolidManager.sm.CanMoveto(s, this) > 0)
        {
            s.LightUp(false);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The clicked square is turned into one direction: a different first coordinate wins over the
    /// second, and its sign picks the way. Example: at (3,3), a click on (5,4) runs Moveby(1, 0); a
    /// click on its own square does nothing.
    /// </summary>
    protected override void AttackJudge(Solid s)
    {
        if (s.X_ > SolidX)
        {
            Moveby(1, 0);
            return;
        }
        if (s.X_ < SolidX)
        {
            Moveby(-1, 0);
            return;
        }
        if (s.Y_ > SolidY)
        {
            Moveby(0, 1);
            return;
        }
        if (s.Y_ < SolidY)
        {
            Moveby(0, -1);
            return;
        }
    }



    private bool CanAttack(Solid s)
    {
        if (s == null)
        {
            return false;
        }
        if (s.Occupied)
        {
            foreach (Chess c in s.GetComponentsInChildren<Chess>())
            {
                if (AimConfirm(c))
                {
                    return true;
                }
            }
        }
        return false;
    }

    protected override void TakeAttack(Chess another)
    {
        // The sound plays once per attacked piece, before the base attack hits.
        BattleManager.bm.PlaySE((int)DataJunk.SeList.剑鱼冲);
        base.TakeAttack(another);
    }

}
