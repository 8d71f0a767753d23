/*
 * Holds the match state for two sides, fish and human: each side's cost, its PP pool, the turn
 * counter and the fish win count. NextTurn alternates the acting side, refills that side's PP,
 * zeroes the other's and notifies every piece on the board. Update pushes the numbers to the UI
 * each frame and maps Return and Escape to turn shift and the tip window. The other managers are
 * reached through static singletons that each sets in its own Awake, and GameOver shows the
 * overlay with the winner's image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BattleManager : MonoBehaviour
{
    public static BattleManager bm;

    int FishCost;
    int HumanCost;
    int FishPP;
    int FishPPMaxs = 17;
    int HumanPP;
    int HumanPPMaxs = 10;
    public int FishCost_ { get { return FishCost; } }
    public int HumanCost_ { get { return HumanCost; } }
    public int FishPP_ { get { return FishPP; } }
    public int HumanPP_ { get { return HumanPP; } }
    public Text FishCostText;
    public Text HumanCostText;
    public ValueBar FishPPBar;
    public ValueBar HumanPPBar;
    int Turn;
    public int Turn_ { get { return Turn; } }
    /// <summary>
    /// Odd turns give 1 (human) and even turns give 0 (fish); the first NextTurn from Start makes
    /// Turn 1, so the human side acts first.
    /// </summary>
    public int OpPlayer { get { return Turn % 2; } }
    /// <summary>
    /// Ten turns make a day: turns 1 to 10 give day 1, and turn 11 gives (11 + 9) / 10 = 2.
    /// </summary>
    public int DayNow { get { return (Turn + 9) / 10; } }
    public Text TurnText;
    public Button ShiftButton;

    HumanBody Farmer;
    public HumanBody Farmer_ { get { return Farmer; } set { Farmer = value; } }
    public ValueBar HumanHealthBar;
    public CanvasGroup HHBCG;
    public GameObject[] Effects;
    int WinCount;
    public Canvas OverCanva;
    public GameObject TipWindow;

    public AudioPlayer AP;
    public AudioClip[] SEs;
    public Sprite HumanImage;
    public Sprite FishImage;
    public Image Winner;

    private void Awake()
    {
        bm = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        HumanCost = 10;
        FishCost = 2;
        FishPPBar.SetMaxs(FishPPMaxs);
        HumanPPBar.SetMaxs(HumanPPMaxs);
        NextTurn();
    }
    public void NextTurn()
    {
        // The button doubles as a lock: while it is non-interactable (for one second after each
        // shift), both the button and the Return key do nothing.
        if (ShiftButton.interactable == false) { return; }
        ShiftButton.interactable = false;
        Invoke("UnLockShiftButton", 1f);
        // Clears any held chess and all lit cells so a selection cannot carry over into the other
        // side's turn.
        ChessManager.cm.ChooseChess(null);
        SolidManager.sm.UnLightAll();
        Turn++;
        if (OpPlayer == 0)
        {
            // Each side gains 1 cost at the start of its own turn; PP refills to the maximum for
            // the acting side and is zeroed for the other.
            FishCostUp(1);
            PlaySE(0);
            FishPP = FishPPMaxs;
            HumanPP = 0;
        }
        else
        {
            HumanCostUp(1);
            FishPP = 0;
            HumanPP = HumanPPMaxs;
        }
        Chess[] cs = SolidManager.sm.ReturnAllChess();
        foreach(var x in cs)
        {
            x.WhenTurnStart();
        }
        // Shows the turn within the day as 1 to 10: turn 20 gives 20 % 10 = 0, which is shown as
        // 10.
        TurnText.text = "Day " + DayNow + " Turn " + (Turn % 10 ==0?10:Turn % 10);
        TurnText.GetComponent<Animator>().Play("DayTurn-Shift");
        // Reaching day 6 (turn 51) ends the match with the human side shown as the winner.
        if (DayNow > 5)
        {
            GameOver(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        FishCostText.text = FishCost.ToString();
        HumanCostText.text = HumanCost.ToString();
        FishPPBar.SetValue(FishPP);
        HumanPPBar.SetValue(HumanPP);
        // Return goes through the same lock as the button, so holding it cannot skip several turns
        // within a second.
        if (Input.GetKeyUp(KeyCode.Return))
        {
            NextTurn();
        }
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ShowTip(true);
        }
    }
    /// <summary>
    /// Called by name through Invoke in NextTurn.
    /// </summary>
    void UnLockShiftButton()
    {
        ShiftButton.interactable = true;
    }
    public void FishCostUp(int t)
    {
        FishCost += t;
    }
    public void HumanCostUp(int t)
    {
        HumanCost += t;
        // Only gains play sound 2; spending passes a negative t and stays silent.
        if(t > 0)
        {
            PlaySE(2);
        }
    }
    public void FishPPUp(int t)
    {
        FishPP += t;
    }
    public void HumanPPUp(int t)
    {
        HumanPP += t;
    }
    public void WinCountUp(int t)
    {
        WinCount += t;
        // Five accumulated wins end the match with the fish side shown as the winner, since
        // GameOver(true) picks FishImage.
        if(WinCount >= 5)
        {
            GameOver(true);
        }
    }
    public void GameOver(bool b) {
        OverCanva.enabled = true;
        if (b)
        {
            Winner.sprite = FishImage;
        }
        else
        {
            Winner.sprite = HumanImage;
        }
    }
    /// <summary>
    /// t indexes SEs: 0 at the start of a fish turn, 1 on placing a piece on the fish bed, and 2 on
    /// a human cost gain.
    /// </summary>
    public void PlaySE(int t)
    {
        AP.AudioPlay(SEs[t]);
    }

    public void ShowTip(bool b)
    {
        TipWindow.SetActive(b);
    }

    public void LeaveGame()
    {
        SceneManager.LoadScene("TitleScene");
    }
}
