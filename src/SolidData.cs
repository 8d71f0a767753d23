using UnityEngine;

public class SolidData
{
    // Type 1 is the squares of columns 1 to 5, see SolidManager.SummonSolid.
    public enum SolidType { FishBed = 1 }
}
