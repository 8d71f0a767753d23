/*
 * Base behaviour for a board piece. Awake and Start call the virtual ChessInit and ChessStart
 * hooks, where subclasses fill in stats. Each Update then refreshes the health bar and hurt tint.
 * While ChessManager holds this piece, it also shows the edge, lights reachable squares, reads
 * keys and acts on the square SolidManager reports as chosen. Moves reparent the piece under the
 * target Solid and swap the occupied flags of the old and new squares. Attacks go through
 * TakeAttack to Hurt, which schedules DeadSolve once health reaches zero.
 */
using UnityEngine;
using System;

public class Chess : MonoBehaviour
{
    /// <summary>
    /// When false, moves and death leave the squares' occupied flags as they are.
    /// </summary>
    protected bool NeedOccupy = true;
    protected bool CanTouch = true;
    // 棋子属性
    protected string Name;
    protected int MaxHealth;
    protected int Health;
    protected int Attack;
    protected int Persume;
    protected int MoveCost;
    protected float CoolTime;
    protected Solid InSolid;//currently on which Solid
    /// <summary>
    /// False for fish and true for human pieces, as their subclasses set it; turns and enemies are
    /// decided by XOR on this value.
    /// </summary>
    protected bool Belonging;
    protected int ChessType;
    public ValueBar HealthBar;
    public GameObject ShinEdge;
    public SpriteRenderer Face;
    protected GameObject ob;
    // stuff
    public string Name_ { get { return Name; } }
    public int MaxHealth_ { get { return MaxHealth; } }
    public int Health_ { get { return Health; } }
    public int Attack_ { get { return Attack; } }
    public int Persume_ { get { return Persume; } }
    public int MoveCost_ { get { return MoveCost; } }
    public float CoolTime_ { get { return CoolTime; } }
    public Solid InSolid_ { get { return InSolid; } }
    public int SolidX { get { return InSolid_.X_; } }
    public int SolidY { get { return InSolid_.Y_; } }
    public bool Belonging_ { get { return Belonging; } }
    public int ChessType_ { get { return ChessType; } }//0 Fish 1 Human
    public bool NeedOccupy_ { get { return NeedOccupy; } }

    public void Awake()
    {
        ChessInit();
    }
    /// <summary>
    /// Subclass overrides set MaxHealth and the other stats first and call this last; if it ran
    /// first, Health would take a zero MaxHealth.
    /// </summary>
    protected virtual void ChessInit()
    {
        Health = MaxHealth;
    }

    void Start()
    {
        ChessStart();
    }
    protected virtual void ChessStart() //start set health bar max
    {
        HealthBar.SetMaxs(MaxHealth);
    }

    public virtual void WhenSummon(Solid s)
    {
        InSolid = s;
    }
    public virtual void WhenTurnStart()
    {

    }

    private void OnMouseDown()
    {

        if (InSolid != null)
        {
            InSolid.OnMouseUp_();
        }
        OnMouseDown_();
    }

    public void OnMouseDown_()
    {
        // == binds tighter than ^, so this reads (OpPlayer == 0) XOR Belonging: with OpPlayer 0
        // only fish (false) pass, with any other value only humans pass; the last check skips
        // reselecting the held piece.
        if (BattleManager.bm.OpPlayer == 0 ^ Belonging && CanTouch && ChessManager.cm.HoldChess_ != this)
        {
            ChessManager.cm.ChooseChess(this);
            CardManager.cm.ChooseCard(null);
        }

    }

    private void Update()
    {
        HealthSolve();
        RedSolve();
        if (ChessManager.cm.HoldChess_ == this)
        {
            ShinEdge.SetActive(true);
            Deplacement();
            // A chosen square is acted on in the same frame, as an attack if it holds an enemy or
            // as a move otherwise.
            Solid s = SolidManager.sm.ChosenSolid;
            if (s != null)
            {
                AttackJudge(s);
            }
        }
        else
        {
            ShinEdge.SetActive(false);
        }
        TimeWork();
    }

    protected virtual void Deplacement()
    {
        // The highlight is rebuilt every frame: LightSolid clears all squares and overrides light
        // what this piece can reach.
        LightSolid();

        // W and S change the first coordinate and A and D the second; the else-if chain takes one
        // direction per frame, W first. Example: at (3,5), S asks for (4,5).
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            Moveby(-1, 0);
        }
        else if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
        {
            Moveby(0, -1);
        }
        else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            Moveby(+1, +0);
        }
        else if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
        {
            Moveby(+0, +1);
        }


    }

    protected virtual void Moveby(int deltax, int deltay)
    {
        MoveTo(SolidX + deltax, SolidY + deltay);
    }

    protected virtual void MoveTo(int x, int y)
    {
        Solid Target = SolidManager.sm.ReturnSolid(x, y);
        // Both a CanMoveto result above zero and the target's Interactable_ are needed, or nothing
        // moves and no cost is paid.
        if (SolidManager.sm.CanMoveto(x, y, this) > 0 && Target.Interactable_)
        {
            // The old square is kept before InSolid is overwritten so its occupied flag can still
            // be cleared.
            Solid Lastsolid = InSolid;
            transform.parent = (Target.transform);
            transform.position = (Target.transform.position);
            InSolid = Target;
            if (NeedOccupy)
            {
                Lastsolid.SetOccupy(false);
                Target.SetOccupy(true);
            }
            MovePPCost();

        }
    }
    /// <summary>
    /// Moves without a CanMoveto check and without MovePPCost, unlike the coordinate overload.
    /// </summary>
    public void MoveTo(Solid End)
    {
        Solid Lastsolid = InSolid;
        transform.parent = (End.transform);
        transform.position = (End.transform.position);
        InSolid = End;
        if (NeedOccupy)
        {
            Lastsolid.SetOccupy(false);
            End.SetOccupy(true);
        }


    }

    /// <summary>
    /// Called after each paid move or attack; the side subclasses subtract their points pool here.
    /// </summary>
    protected virtual void MovePPCost()
    {

    }

    protected virtual void HealthSolve()
    {
        HealthBar.SetValue(Health);
    }

    protected virtual void TimeWork()
    {

    }
    /// <summary>
    /// Health has no floor, so 1 health hit by 2 leaves -1 and death is scheduled; zero or negative
    /// attack skips the tint, and the return value is the given attack, not the health lost.
    /// </summary>
    public int Hurt(int attack)
    {
        Health -= attack;
        if(attack>0)WhenHurt();
        if (Health <= 0)
        {
            // Invoke finds the method by its name string, so renaming DeadSolve breaks death
            // without a compile error.
            Invoke("DeadSolve", 0.1f);
        }
        return attack;

    }

    protected virtual void WhenHurt(){
        // The tint lasts about 0.2 s; at 60 frames per second RedSolve keeps Face red for roughly
        // 12 frames.
        HurtEffTimer = 0.2f;
    }
    protected float HurtEffTimer = 0;
    protected virtual void RedSolve(){
        if(HurtEffTimer>0){
            Face.color = Color.red;
            HurtEffTimer -= Time.deltaTime;
        }else{
            Face.color = Color.white;
        }
    }


    protected virtual void LightSolid()
    {
        SolidManager.sm.UnLightAll();
    }

    /// <summary>
    /// Calls func on each non-null square whose Manhattan distance from this piece is at most t,
    /// its own square included. Example: at (2,3) with t = 1 those are (1,3), (2,2), (2,3), (2,4)
    /// and (3,3).
    /// </summary>
    protected virtual void Hamilton(int t, Action<Solid> func)
    {

        Solid[,] Solids = SolidManager.sm.Solids_;
        int Upbound = Solids.GetUpperBound(0); //横轴坐标上限
        int Downbound = Solids.GetLowerBound(0);
        int Leftbound = Solids.GetLowerBound(1);
        int Rightbound = Solids.GetUpperBound(1);

        for (int x = Downbound; x <= Upbound; x++)
        {
            for (int y = Leftbound; y <= Rightbound; y++)//遍历所有棋盘方块
            {
                Solid temp = Solids[x, y];
                if (temp == null) continue;
                if (System.Math.Abs(SolidX - temp.X_) + System.Math.Abs(SolidY - temp.Y_) <= t)//满足哈密顿距离
                {
                    func(temp);//do something

                }
            }
        }


    }

    protected void MoveTry(Solid s)
    {
        if (s == null)
        {
            return;
        }
        if (SolidManager.sm.CanMoveto(s, this) > 0)
        {
            s.LightUp(false);
        }
    }

    protected void AttackTry(Solid s)
    {
        if (s == null)
        {
            return;
        }
        if (s.Occupied)
        {
            foreach (Chess c in s.GetComponentsInChildren<Chess>())
            {
                if (AimConfirm(c))
                {
                    s.LightUp(true);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A movable square wins: it is lit for moving and never checked for enemies; only otherwise is
    /// it lit with true for an enemy on it.
    /// </summary>
    protected void MoveAndAttackTry(Solid s)
    {
        if (s == null)
        {
            return;
        }
        if (SolidManager.sm.CanMoveto(s, this) > 0)
        {
            s.LightUp(false);
        }
        else if (s.Occupied)
        {
            foreach (Chess c in s.GetComponentsInChildren<Chess>())
            {
                if (AimConfirm(c))
                {
                    s.LightUp(true);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Enemy on the square: pay the cost and attack the first enemy found. Friends only: do
    /// nothing. Empty: try MoveTo, which checks reach and pays on success.
    /// </summary>
    protected virtual void AttackJudge(Solid s)
    {
        if (s.Occupied)
        {
            foreach (Chess c in s.GetComponentsInChildren<Chess>())
            {
                if (AimConfirm(c))
                {
                    MovePPCost();
                    TakeAttack(c);
                    return;
                }
            }
        }
        else
        {
            MoveTo(s.X_, s.Y_); //不用进行直接移动
        }
    }

    protected virtual void TakeAttack(Chess another)//direct attack,need other behave
    {
        Attackit(another, Attack);
    }

    public bool AimConfirm(Chess another)
    {
        return another.Belonging ^ this.Belonging;
    }

    public void Attackit(Chess another, int attack)
    {

        another.Hurt(attack);
    }

    protected virtual void DeadSolve()
    {
        // Occupancy is freed and the selection cleared before Destroy, so ChessManager does not
        // keep holding the dead piece.
        if (NeedOccupy) InSolid.SetOccupy(false);
        if (ChessManager.cm.HoldChess_ == this)
        {
            ChessManager.cm.ChooseChess(null);
        }
        Destroy(this.gameObject);
    }

    public GameObject CreateSomething(GameObject baseob)
    {
        return Instantiate(baseob, transform);
    }
}
