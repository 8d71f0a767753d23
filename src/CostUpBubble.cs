/*
 * Pop-up showing "+t" that, when set, immediately adds t to the fish cost if the flag is true, and
 * otherwise to the human cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostUpBubble : MonoBehaviour
{
    int Value;
    public Text ValueText;
    bool Type;
    public void SetValue(int t,bool b = false)
    {
        Value = t;
        ValueText.text = "+" + t;
        Type = b;
        if (Type)
        {
            BattleManager.bm.FishCostUp(Value);
        }
        else
        {
            BattleManager.bm.HumanCostUp(Value);
        }
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

}
