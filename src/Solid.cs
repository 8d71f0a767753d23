/*
 * One board cell. It holds its grid position and type, whether a piece occupies it, and whether it
 * is currently lit and clickable. Pieces are spawned as its children, so finding the pieces on a
 * cell uses GetComponentsInChildren. A mouse release is forwarded first to each child piece, and
 * the cell reports itself to SolidManager only if it is lit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Solid : MonoBehaviour
{
    int X;
    public int X_ { get { return X; } }
    int Y;
    public int Y_ { get { return Y; } }
    int SolidType;
    public int SolidType_ {get{return SolidType;} }
    bool IsHaveChess;
    public bool Occupied { get { return IsHaveChess; } }
    bool Interactable;
    public bool Interactable_ { get { return Interactable; } }
    public Image SignImage;
    GameObject ob;

    //type 0为鱼类，1为农场主，2为陷阱
    public void SetData(int x, int y, int type)
    {
        X = x;
        Y = y;
        SolidType = type;
    }

    public int PlayChess(GameObject basechess)
    {
        // Returns -1 without spawning when the cell is occupied, and 1 after spawning and marking
        // the cell occupied.
        if (IsHaveChess) { return -1; }
        else
        {
            ob = Instantiate(basechess, transform);
            ob.transform.position = transform.position;
            ob.GetComponent<Chess>().WhenSummon(this);
            SetOccupy(true);
            return 1;
        }
    }

    /// <summary>
    /// Traps skip the occupancy check and do not mark the cell occupied, so they can share a cell
    /// with a piece.
    /// </summary>
    public int PlayTrap(GameObject basetrap)
    {
        ob = Instantiate(basetrap, transform);
        ob.transform.position = transform.position;
        ob.GetComponent<Chess>().WhenSummon(this);
        return 1;
    }

    public void SetOccupy(bool b)
    {
        IsHaveChess = b;
    }

    private void Update()
    {
        // The sign image shows whenever the cell is lit; its colour comes from the last LightUp.
        SignImage.enabled = Interactable;
    }

    private void OnMouseUp()
    {
        Chess[] cs = GetComponentsInChildren<Chess>();
        foreach(var x in cs)
        {
            // Child pieces receive the click before the cell itself is chosen.
            x.OnMouseDown_();
        }
        OnMouseUp_();
    }
    public void OnMouseUp_()
    {
        if (Interactable)
        {
            SolidManager.sm.ChooseSolid(this);
        }
    }

    //true为红色，false为绿色
    public void LightUp(bool b=false)
    {
        Interactable = true;
        Color color;
        if (b)
        {
            color = Color.red;
        }
        else
        {
            color = Color.green;
        }
        // Alpha 0.7 keeps the cell visible under the highlight.
        color.a = 0.7f;
        SignImage.color = color;
    }
    
    public void UnLight()
    {
        Interactable = false;
    }
    
    public void CreateSomthing(GameObject baseob)
    {
        Instantiate(baseob, transform);
    }
}
