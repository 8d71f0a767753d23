using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the title scene that example/ builds and plays through its commands, the
/// stand-in engine's clicks, keys and frames.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Out collects the screens and "[sound]" lines. Err receives the exceptions that StandIn.Send
    /// catches from scripts, so an empty Err means no script threw.
    /// </summary>
    readonly StringWriter Out = new StringWriter(), Err = new StringWriter();
    static BattleManager bm { get { return BattleManager.bm; } }

    public GameTests()
    {
        Console.SetOut(Out);
        Console.SetError(Err);
        Scenes.Register();
        StandIn.Load("TitleScene");
        StandIn.Run(1.5f);
    }

    /// <summary>
    /// Fails the test if the line is not recognized, then runs 75 frames.
    /// </summary>
    static void Do(string line)
    {
        Assert.True(Program.Command(line));
        StandIn.Run(1.5f);
    }
    static void Battle() { Do("start"); }
    static Solid Sq(int x, int y) { return SolidManager.sm.ReturnSolid(x, y); }
    static Chess At(int x, int y) { return Sq(x, y).GetComponentInChildren<Chess>(); }
    /// <summary>
    /// Puts the piece straight onto the square with no card or cost, runs one frame, then reads the
    /// piece back from the square.
    /// </summary>
    static Chess Place(string name, int x, int y)
    {
        SolidManager.sm.PlayChess(name, Sq(x, y));
        StandIn.Frame();
        return At(x, y);
    }
    static string Lit()
    {
        // Each interactable square as "x,y" in the order of Solids_, joined by spaces; with none
        // lit it gives "".
        return string.Join(" ", SolidManager.sm.Solids_.Cast<Solid>().Where(s => s != null && s.Interactable_).Select(s => s.X_ + "," + s.Y_));
    }
    /// <summary>
    /// n counts from 1 as on the screen; a card is ready when its mask is off.
    /// </summary>
    static bool Ready(bool fish, int n) { return !Program.Hand(fish)[n - 1].MaskImg.enabled; }

    [Fact]
    public void StartBringsTheBattle()
    {
        Battle();
        // 126 = 7 rows × 18 columns.
        Assert.Equal(126, SolidManager.sm.GetComponentsInChildren<Solid>().Length);
        Assert.Equal("农场主", At(4, 13).Name_);
        Assert.Equal(5, Program.Hand(true).Length);
        Assert.Equal(4, Program.Hand(false).Length);
        Assert.Equal("Day 1 Turn 1", bm.TurnText.text);
        Assert.Equal(11, bm.HumanCost_);
    }

    [Fact]
    public void TitleShowsTheTutorialAndQuitEndsTheLoop()
    {
        // The first "teacher" opens the tutorial, the second closes it and "quit" ends the loop,
        // so "start" is never read.
        Console.SetIn(new StringReader("teacher\nteacher\nquit\nstart\n"));
        Program.Main();
        // screens[0] is the first screen, followed by one part for each echoed line; quit prints
        // no screen, so there are four parts and the last starts with "quit".
        string[] screens = Out.ToString().Split("> ");
        Assert.Contains("[Tutorial]", screens[1]);
        Assert.DoesNotContain("[Tutorial]", screens[2]);
        Assert.Equal(4, screens.Length);
        Assert.StartsWith("quit", screens[3]);
    }

    [Fact]
    public void TurnsChangeSidesCostsAndDays()
    {
        Battle();
        Assert.Equal(1, bm.OpPlayer);
        Assert.Equal(10, bm.HumanPP_);
        Do("turn");
        // The farmer moves first (OpPlayer 1). One turn hands play to the fish with cost 3 and 17
        // points, while the farmer's points drop to 0.
        Assert.Equal(new[] { 0, 3, 17, 0 }, new[] { bm.OpPlayer, bm.FishCost_, bm.FishPP_, bm.HumanPP_ });
        Assert.Equal("Day 1 Turn 2", bm.TurnText.text);
        Assert.Equal("17/17", bm.FishPPBar.VText.text);
        Assert.Contains("[sound] " + bm.SEs[0].name, Out.ToString());
        // Return, then the button within the one-second lock: one turn only.
        Program.Command("key Return");
        StandIn.Run(0.2f);
        Do("turn");
        // Turn 3: the game starts at 1, the first "turn" makes 2, and only one of the Return and
        // the button counted.
        Assert.Equal(new[] { 3, 12, 10 }, new[] { bm.Turn_, bm.HumanCost_, bm.HumanPP_ });
        // 1.02 s is 51 frames, just past the one-second lock, so every NextTurn counts.
        while (bm.Turn_ < 50) { bm.NextTurn(); StandIn.Run(1.02f); }
        Assert.False(bm.OverCanva.enabled);
        Do("turn");
        Assert.True(bm.OverCanva.enabled);
        // The turn after 50 ends the game with the farmer's picture.
        Assert.Equal(bm.HumanImage, bm.Winner.sprite);
    }

    [Fact]
    public void TipWindowOpensClosesAndLeaves()
    {
        Battle();
        Do("key Escape");
        Assert.True(bm.TipWindow.activeSelf);
        Do("tip");
        Assert.False(bm.TipWindow.activeSelf);
        Do("leave");
        Assert.Equal("TitleScene", StandIn.Scene);
    }

    [Fact]
    public void FishCardLightsItsSquaresAndSetsAFish()
    {
        Battle();
        // No fish card is ready on the farmer's opening turn; on the fish turn card 1 is ready and
        // card 4 is not.
        Assert.DoesNotContain(Enumerable.Range(1, 5), n => Ready(true, n));
        Do("turn");
        Assert.True(Ready(true, 1));
        Assert.False(Ready(true, 4));
        Do("card fish 1");
        // The nine squares of rows 3 to 5 and columns 1 to 3 light up; clicking the card again
        // clears them, and a third click selects it again.
        Assert.Equal("3,1 3,2 3,3 4,1 4,2 4,3 5,1 5,2 5,3", Lit());
        Do("card fish 1");
        Assert.Equal("", Lit());
        Do("card fish 1");
        Do("click 4 2");
        Assert.Equal("小丑鱼", At(4, 2).Name_);
        // The fish cost went from 3 to 2 when the fish was set.
        Assert.Equal(2, bm.FishCost_);
        Assert.Contains("[sound] " + bm.SEs[1].name, Out.ToString());
    }

    [Fact]
    public void PiecesAreHeldOnTheirTurnAndMove()
    {
        Battle();
        Chess fish = Place("小丑鱼", 4, 2);
        Do("click 4 2");
        // A click on a fish during the farmer's turn holds nothing.
        Assert.Null(ChessManager.cm.HoldChess_);
        Do("turn");
        Do("click 4 2");
        Assert.Equal(fish, ChessManager.cm.HoldChess_);
        Do("key D");
        // D moves the fish one column right for 1 point, taking the fish points from 17 to 16.
        Assert.Equal(new[] { 4, 3, 16 }, new[] { fish.SolidX, fish.SolidY, bm.FishPP_ });
        // Clicking the lit square next to the held fish moves it there, as D did.
        Do("click 4 4");
        Assert.Equal(4, fish.SolidY);
        bm.FishPPUp(-bm.FishPP_);
        StandIn.Frame();
        // With no points left, no square is lit and D does nothing.
        Assert.Equal("", Lit());
        Do("key D");
        Assert.Equal(4, fish.SolidY);
        Do("turn");
        bm.Farmer_.MoveTo(Sq(2, 6));
        Do("click 2 6");
        // Held at (2,6), the farmer's lit squares leave out (2,5), so neither A nor the click
        // moves him.
        Assert.Equal("1,6 2,7 3,6", Lit());
        Do("key A");
        Do("click 2 5");
        Assert.Equal(6, bm.Farmer_.SolidY);
        Do("key D");
        // D moves the farmer to column 7 for 1 point, from 10 to 9.
        Assert.Equal(new[] { 7, 9 }, new[] { bm.Farmer_.SolidY, bm.HumanPP_ });
    }

    [Fact]
    public void FishAttackByBubbleWaterAndSword()
    {
        Battle();
        Do("turn");
        Place("小丑鱼", 4, 12);
        Do("click 4 12");
        Program.Command("click 4 13");
        StandIn.Run(0.2f);
        // The bubble takes time to fly: no damage after 0.2 s, 2 damage by 0.4 s.
        Assert.Equal(100, bm.Farmer_.Health_);
        StandIn.Run(0.2f);
        Assert.Equal(98, bm.Farmer_.Health_);
        Place("幼年虎鲸", 4, 9);
        Do("click 4 9");
        Assert.Contains("4,13", Lit());
        Do("click 4 13");
        // From (4,9) the whale lights the farmer's square and hits for 2, taking him from 98 to
        // 96.
        Assert.Equal(96, bm.Farmer_.Health_);
        Chess sword = Place("剑鱼", 2, 13);
        Do("click 2 13");
        Do("key S");
        // S dashes the swordfish from row 2 to row 3, hits the farmer for 2 and plays sound 3.
        Assert.Equal(new[] { 94, 3 }, new[] { bm.Farmer_.Health_, sword.SolidX });
        Assert.Contains("[sound] " + bm.SEs[3].name, Out.ToString());
        Chess sword2 = Place("剑鱼", 7, 10);
        Do("click 7 10");
        Do("click 5 10");
        // The second swordfish is clicked two rows down to (5,10) and moves there.
        Assert.Equal(5, sword2.SolidX);
        // The farmer dies of another hit while a bubble and a water shot are on their way.
        foreach (string line in new[] { "click 4 12", "click 4 13", "click 4 9", "click 4 13" })
        {
            Program.Command(line);
            StandIn.Frame();
        }
        // Hurt(94) takes the farmer's last 94 health before the bubble and water shot land; the
        // empty Err shows that their late arrival throws nothing.
        bm.Farmer_.Hurt(94);
        StandIn.Run(0.5f);
        Assert.True(bm.OverCanva.enabled);
        Assert.Equal("", Err.ToString());
    }

    [Fact]
    public void FarmerBurnsAFishThatDiesAndPays()
    {
        Battle();
        Chess fish = Place("小丑鱼", 4, 10);
        Do("click 4 13");
        // The held farmer lights the fish three squares away.
        Assert.Contains("4,10", Lit());
        Program.Command("click 4 10");
        StandIn.Run(0.06f);
        // The fire hits in two steps: health 1 after 3 frames and 0 after 8.
        Assert.Equal(1, fish.Health_);
        StandIn.Run(0.1f);
        Assert.Equal(0, fish.Health_);
        // At 0 health the fish still exists; it compares equal to null only once it is destroyed.
        Assert.True(fish != null);
        // A second fire at the dying fish lands after it is gone.
        Program.Command("click 4 10");
        StandIn.Run(0.12f);
        Assert.True(fish == null);
        // The second fire lands after the fish and its square were cleared.
        Assert.False(Sq(4, 10).Occupied);
        StandIn.Run(0.1f);
        // The farmer's cost went from 11 to 12 and his points from 10 to 8.
        Assert.Equal(new[] { 12, 8 }, new[] { bm.HumanCost_, bm.HumanPP_ });
        Assert.Equal("", Err.ToString());
    }

    [Fact]
    public void FarmerCardsTrapSnipeGrenadeAndShoes()
    {
        Battle();
        bm.HumanCostUp(10);
        Do("card farmer 1");
        // The thirteen squares within two steps of (4,13), the farmer's own square included.
        Assert.Equal("2,13 3,12 3,13 3,14 4,11 4,12 4,13 4,14 4,15 5,12 5,13 5,14 6,13", Lit());
        Do("click 4 14");
        // The trap cost 2 after the cost was raised to 21.
        Assert.Equal(19, bm.HumanCost_);
        Do("click 4 13");
        Do("click 4 14");
        // Moving the farmer onto his own trap at (4,14) costs him 3 health and uses the trap up.
        Assert.Equal(97, bm.Farmer_.Health_);
        Assert.Null(Sq(4, 14).GetComponentInChildren<Lurker>());

        Chess far = Place("翻车鱼", 2, 2);
        Do("card farmer 2");
        Assert.Equal("2,2", Lit());
        Do("click 2 2");
        // The snipe lights only the fish and leaves it at 1 health, for 3 cost.
        Assert.Equal(new[] { 1, 16 }, new[] { far.Health_, bm.HumanCost_ });

        Chess a = Place("翻车鱼", 3, 13), b = Place("翻车鱼", 5, 12), c = Place("翻车鱼", 4, 11);
        Do("card farmer 3");
        Assert.Equal(25, Lit().Split(' ').Length);
        Do("click 4 13");
        // The grenade aimed at (4,13) leaves the three fish at 1, 1 and 5 health, leaves the
        // farmer at (4,14) on 97 and costs 5.
        Assert.Equal(new[] { 1, 1, 5, 97, 11 }, new[] { a.Health_, b.Health_, c.Health_, bm.Farmer_.Health_, bm.HumanCost_ });

        Do("card farmer 4");
        Assert.Contains("4,18", Lit().Split(' '));
        // The shoes reach (4,18) but not (4,9); the farmer jumps to column 18 for 2 cost and
        // leaves (4,14) empty.
        Assert.DoesNotContain("4,9", Lit().Split(' '));
        Do("click 4 18");
        Assert.Equal(new[] { 18, 9 }, new[] { bm.Farmer_.SolidY, bm.HumanCost_ });
        Assert.False(Sq(4, 14).Occupied);
    }

    [Fact]
    public void SeaHorseGivesCostOnFishTurns()
    {
        Battle();
        Place("海马", 4, 2);
        Do("turn");
        // With the sea horse on the board, the fish cost is 4 instead of 3 on the fish turn; the
        // next "turn" is the farmer's and leaves it at 4.
        Assert.Equal(4, bm.FishCost_);
        Do("turn");
        Assert.Equal(4, bm.FishCost_);
    }

    [Fact]
    public void FiveFishHomeOrTheFarmersDeathWin()
    {
        Battle();
        Do("turn");
        for (int i = 1; i <= 5; i++)
        {
            Assert.False(bm.OverCanva.enabled);
            Place("小丑鱼", 4, 17);
            Do("click 4 17");
            Do("key D");
            Assert.Null(At(4, 18));
            // Each fish that reaches (4,18) leaves the board and gives the farmer no cost; the
            // fifth ends the game with the fish picture.
            Assert.Equal(11, bm.HumanCost_);
        }
        Assert.True(bm.OverCanva.enabled);
        Assert.Equal(bm.FishImage, bm.Winner.sprite);

        Do("leave");
        Battle();
        // A new battle after leaving, where the farmer's death also gives the fish the win.
        bm.Farmer_.Hurt(100);
        StandIn.Run(0.2f);
        Assert.True(bm.OverCanva.enabled);
        Assert.Equal(bm.FishImage, bm.Winner.sprite);
    }

    [Fact]
    public void CanMovetoAndReturnSolidRules()
    {
        Battle();
        Chess fish = Place("小丑鱼", 4, 2);
        SolidManager sm = SolidManager.sm;
        Sq(2, 10).PlayTrap(ChessManager.cm.ReturnChess("地刺"));
        // The return codes seen: -1 for (0,5) off the board, -2 for the farmer to (4,5), -3 for
        // the fish onto the farmer's square, 2 for the fish onto the trap and 1 for the farmer
        // onto a free square.
        Assert.Equal(new[] { -1, -2, -3, 2, 1 }, new[] { sm.CanMoveto(0, 5, fish), sm.CanMoveto(4, 5, bm.Farmer_),
            sm.CanMoveto(4, 13, fish), sm.CanMoveto(2, 10, fish), sm.CanMoveto(2, 11, bm.Farmer_) });
        // Row 8 is past the 7 rows.
        Assert.Null(sm.ReturnSolid(8, 1));
    }

    [Fact]
    public void HurtHealsWithoutTintAndKillsOnce()
    {
        Battle();
        Chess fish = Place("翻车鱼", 4, 8);
        fish.Hurt(-2);
        StandIn.Frame();
        // Hurt(-2) heals to 7 and leaves the face white. Hurt(7) then turns it red, and within 0.5
        // s the fish is destroyed and the farmer's cost rises from 11 to 13.
        Assert.Equal(7, fish.Health_);
        Assert.Equal(Color.white, fish.Face.color);
        fish.Hurt(7);
        StandIn.Frame();
        Assert.Equal(Color.red, fish.Face.color);
        StandIn.Run(0.5f);
        Assert.True(fish == null);
        Assert.Equal(13, bm.HumanCost_);
    }

    [Fact]
    public void BarTextAndVolumeDoNotCompound()
    {
        Battle();
        Assert.Equal("100/100", bm.HumanHealthBar.VText.text);
        bm.AP.AudioPlay(0.5f);
        bm.AP.AudioPlay(0.5f);
        // Volume is set to 0.5 each time rather than multiplied down to 0.25.
        Assert.Equal(0.5f, bm.AP.AS.volume);
    }

    [Fact]
    public void FishShowsItsBubbleOnFishBedOnly()
    {
        Battle();
        Chess fish = Place("小丑鱼", 4, 5);
        Do("turn");
        // At (4,5), on the fish bed, the bubble shows on the fish turn; one step to column 6 hides
        // it.
        Assert.True(((FishChess)fish).Bubble.activeSelf);
        Do("click 4 5");
        Do("key D");
        Assert.False(((FishChess)fish).Bubble.activeSelf);
    }
}
