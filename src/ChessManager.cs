/*
 * Singleton holding the fish and human piece prefabs, looked up by name, and the piece currently
 * held.
 */
using UnityEngine;

public class ChessManager : MonoBehaviour
{
    public static ChessManager cm;
    public GameObject[] Fishes;
    public GameObject[] Humans;
    Chess HoldChess;
    public Chess HoldChess_ { get { return HoldChess; } }

    private void Awake()
    {
        cm = this;
        foreach(var x in Fishes)
        {
           // Prefabs that are not instantiated get no Awake, so it is run by hand here and the
           // Name_ lookups work from other objects' Start.
           x.GetComponent<Chess>().Awake();
        }
        foreach(var x in Humans)
        {
            x.GetComponent<Chess>().Awake();
        }
    }

    /// <summary>
    /// Fish are searched before humans and the first match wins; a missing name logs an error and
    /// returns null.
    /// </summary>
    public GameObject ReturnChess(string Name)
    {
        foreach(var x in Fishes)
        {
            if(x.GetComponent<Chess>().Name_ == Name)
            {
                return x;
            }
        }
        foreach (var x in Humans)
        {
            if (x.GetComponent<Chess>().Name_ == Name)
            {
                return x;
            }
        }
        Debug.LogError("不存在该名称的角色: " + Name);
        return null;
    }

    public void ChooseChess(Chess c)
    {
        if(c == null)
        {
            SolidManager.sm.UnLightAll();
        }
        HoldChess = c;
    }
}
