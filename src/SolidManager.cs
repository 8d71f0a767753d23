/*
 * Singleton that builds and owns the board: a 7 by 18 grid of cells, stored 1-based in an 8 by 19
 * array. It places pieces by name and answers whether a piece may enter a cell. The chosen cell is
 * held as coordinates that Solid sets on click and LateUpdate clears every frame, so CardManager
 * sees a choice during a single frame's Update. Pieces are found as children of the board.
 */
using UnityEngine;

public class SolidManager : MonoBehaviour
{
    /// <summary>
    /// Index 0 in both dimensions stays null, which is why loops over this array skip nulls.
    /// </summary>
    Solid[,] Solids = new Solid[8, 19];
    public Solid[,] Solids_ { get { return Solids; } }
    public GameObject SolidObject;

    int ChosenX;
    public int ChosenX_ { get { return ChosenX; } }
    int ChosenY;
    public int ChosenY_ { get { return ChosenY; } }
    /// <summary>
    /// With no choice the coordinates are (0, 0), which is out of range, so this returns null.
    /// </summary>
    public Solid ChosenSolid { get { return ReturnSolid(ChosenX, ChosenY); } }

    public static SolidManager sm;
    GameObject ob;
    //农场主在（4，13）

    private void Awake()
    {
        sm = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        SummonSolid();
    }

    public void SummonSolid()
    {
        
        for (int i = 1; i <= 7; i++)
        {
            for (int j = 1; j <= 18; j++)
            {
                ob = Instantiate(SolidObject, transform);
                Solid s = ob.GetComponent<Solid>();
                // Columns 1 to 5 are type 1 (the fish bed), columns 6 to 18 type 0 (the farmer's).
                s.SetData(i, j, j > 5 ? 0 : 1);
                Solids[i, j] = s;
            }
        }
        PlayChess("农场主", Solids[4, 13]);
    }

    public Solid ReturnSolid(int x, int y)
    {
        if(x > 7 || x < 1 || y > 18 || y < 1)
        {
            return null;
        }
        return Solids[x, y];
    }

    public void ChooseSolid(int x, int y)
    {
        ChosenX = x;
        ChosenY = y;
    }
    public void ChooseSolid(Solid solid)
    {
        ChooseSolid(solid.X_, solid.Y_);
    }
    
    //若出现-1则表示放置失败，1则是成功
    public int PlayChess(string Name, Solid s)
    {
        GameObject ob = ChessManager.cm.ReturnChess(Name);
        int t = s.PlayChess(ob);
        if (t > 0)
        {
            // Only placements on the fish bed play sound 1.
            if (s.SolidType_ == (int)SolidData.SolidType.FishBed)
            {
                BattleManager.bm.PlaySE(1);
            }
        }
        return t;
    }

    //全局判定一个固体能否接受一种类型的Chess
    public int CanMoveto(Solid s, Chess c)
    {
        // Returns -1 for a missing cell, and -2 when the piece type does not match the cell type
        // (type 1 pieces need type 0 cells, type 2 pieces need the fish bed). It returns -3 when
        // the cell is occupied, 2 when an unoccupied cell still holds a child piece such as one
        // placed by PlayTrap, and 1 otherwise; callers treat any value above 0 as allowed.
        if(s == null) { return -1; }
        if((c.ChessType_ == 1 && s.SolidType_ != 0) ||
            (c.ChessType_ == 2 && s.SolidType_ != (int)SolidData.SolidType.FishBed)) { return -2; }
        if (s.Occupied) { return -3; }
        if (s.GetComponentInChildren<Chess>() != null) { return 2; }
        return 1;
    }
    public int CanMoveto(int x, int y, Chess c) {
        return CanMoveto(ReturnSolid(x, y), c);
    }

    private void LateUpdate()
    {
        // Clears the choice after each frame's Updates, so a click selects a cell for one frame
        // only.
        ChosenX = 0;
        ChosenY = 0;
        
    }

    public void UnLightAll()
    {
        foreach(var x in Solids)
        {
            if(x != null)
                x.UnLight();
        }
    }

    public Chess[] ReturnAllChess()
    {
        // Includes trap pieces and any other Chess under the cells.
        return GetComponentsInChildren<Chess>();
    }
}
