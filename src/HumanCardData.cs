using UnityEngine;


/// <summary>
/// Plain data base for human cards. Subclasses set name and cost in CardInit and override
/// CardAction and LightAction, which HumanCard receives as delegates.
/// </summary>
public class HumanCardData
{
    protected string Name;
    public string Name_ { get { return Name; } }
    protected int Persume;
    public int Persume_ { get { return Persume; } }
    protected float CoolTime;
    public float CoolTime_ { get { return CoolTime; } }
    public System.Action<Solid> CardAction_ { get { return CardAction; } }
    public System.Action LightAction_ { get { return LightAction; } }
    public void Awake()
    {
        CardInit();
    }

    protected virtual void CardInit()
    {

    }
    /// <summary>
    /// Calls func on every board cell whose Manhattan distance from (x, y) is at most t; for
    /// example, t = 1 around (4, 13) reaches (4, 13), (3, 13), (5, 13), (4, 12) and (4, 14).
    /// </summary>
    protected virtual void Hamilton(int x, int y, int t, System.Action<Solid> func)
    {
        Solid[,] s = SolidManager.sm.Solids_;
        foreach (var v in s)
        {
            if (v == null) { continue; }
            if (System.Math.Abs(x - v.X_) + System.Math.Abs(y - v.Y_) <= t)
            {
                func(v);
            }
        }
    }

    public virtual void CardAction(Solid s) { }
    public virtual void LightAction() { }
}
