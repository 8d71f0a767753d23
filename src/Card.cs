/*
 * Base class for a clickable hand card. Each frame it decides readiness from the cool time and its
 * subclass's cost rule, greys the card out with a mask when it is not ready, and shows an edge
 * while CardManager holds it. Clicking a ready card toggles the selection and lights valid target
 * cells through LightSolid; CardManager then calls PlayCard once a lit cell is chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Card : MonoBehaviour, IPointerClickHandler
{
    public Image CardImage;
    protected string Name;
    public string Name_ { get { return Name; } }
    protected int Persume;
    public int Persume_ { get { return Persume; } }
    public Text PersumeText;
    protected float CoolTime;
    float CoolTimer;
    public GameObject ShinEdge;
    bool IsReady;
    public Image MaskImg;

    private void Start()
    {
        PersumeText.text = Persume.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        IsReady = false;
        // With CoolTimer and CoolTime both left at 0, the time check passes and readiness rests on
        // CostJudge.
        if(CoolTimer >= CoolTime && CostJudge())
        {
            IsReady = true;
        }
        MaskImg.enabled = !IsReady;
#region 点亮边缘有关
        if (CardManager.cm.HoldCard_ == this)
        {
            ShinEdge.SetActive(true);
        }
        else
        {
            ShinEdge.SetActive(false);
        }
#endregion
    }
    //检查消耗是否合格，具体相应类已经修改
    protected virtual bool CostJudge()
    {
        // Refuses by default, so a subclass that does not override this never becomes ready.
        return false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!IsReady) { return;  }
        // Drops any held chess first so that a chess selection and a card selection are never
        // active together.
        ChessManager.cm.ChooseChess(null);
        if (CardManager.cm.HoldCard_ == this)
        {
            CardManager.cm.ChooseCard(null);
        }
        else
        {
            CardManager.cm.ChooseCard(this);
            LightSolid();
        }
    }
    protected virtual void LightSolid()
    {
        SolidManager.sm.UnLightAll();
    }
    /// <summary>
    /// Subclasses run their effect and then call this to release the card, which also unlights
    /// every cell.
    /// </summary>
    public virtual void PlayCard(Solid s)
    {
        CardManager.cm.ChooseCard(null);
    }
}
