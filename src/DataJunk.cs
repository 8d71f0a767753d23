using UnityEngine;

/// <summary>
/// Indexes shared by number: EffList into BattleManager.Effects, SeList into BattleManager.SEs.
/// </summary>
public class DataJunk
{
    // 3 (AimSymbol) and 7 (blast) are taken by number in SnipeCard and GrenadeCard.
    public enum EffList { 气泡 = 0, 消费气泡 = 1, 唯一气泡 = 2, 火 = 4, 水柱 = 5, 喷水 = 6 }
    // 0 fish turn, 1 piece set on the fish bed, 2 farmer's cost gain, played by BattleManager.
    public enum SeList { 剑鱼冲 = 3 }
}
