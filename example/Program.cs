// The player's part: loads the title scene, reads one command a line as the mouse, keys and
// buttons, lets the game run 1.5 seconds after each and prints the screen as text.
using System;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed after any line Command rejects; the key names are the KeyCode members, and
    /// Enum.TryParse matches them case-sensitively, so "key return" is refused.
    /// </summary>
    public const string Help = "commands: start | teacher | quit (title); turn | tip | leave | key NAME (Return, Escape, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow) | click ROW COLUMN | card fish N | card farmer N (battle)";

    public static void Main()
    {
        // Register has to come first, because Load looks up the build action stored under the
        // scene's name.
        Scenes.Register();
        StandIn.Load("TitleScene");
        // 1.5 seconds is Math.Round(1.5 / 0.02) = 75 frames, so Start, the first Updates and short
        // Invokes have run before the first screen is drawn.
        StandIn.Run(1.5f);
        Console.WriteLine(Screen());
        string line;
        // Ended is checked before each read, so no line is consumed after a quit; the end of input
        // also stops the loop.
        while (!StandIn.Ended && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // A rejected line runs no frames and draws no screen, only the help.
            if (!Command(line)) { Console.WriteLine(Help); continue; }
            StandIn.Run(1.5f);
            // After a quit no screen is printed, so the echo of the quit line is the last output.
            if (!StandIn.Ended) { Console.WriteLine(Screen()); }
        }
    }

    // What a click on the scene's buttons, the mouse or a key gives; false for a line it does not know.
    public static bool Command(string line)
    {
        // Repeated spaces are dropped, so "click  4 2" splits like "click 4 2".
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string c = w.Length > 0 ? w[0] : "";
        int a = 0, b = 0;
        // True only for exactly three words whose last two are integers: "click 4 2" gives a = 4
        // and b = 2, while "click 4" leaves it false.
        bool numbers = w.Length == 3 && int.TryParse(w[1], out a) && int.TryParse(w[2], out b);
        if (StandIn.Scene == "TitleScene")
        {
            // Every title command is a single word, so "start now" is refused.
            if (w.Length != 1) { return false; }
            if (c == "start") { Scenes.Title.StartGame(); }
            else if (c == "teacher") { Scenes.Teach.ShiftTeacher(); }
            else if (c == "quit") { Scenes.Title.Escape(); }
            else { return false; }
            return true;
        }
        // Any scene other than the title is treated as the battle and reached through the static
        // BattleManager.bm.
        BattleManager bm = BattleManager.bm;
        if (w.Length == 1 && c == "turn") { bm.NextTurn(); }
        else if (w.Length == 1 && c == "tip") { bm.ShowTip(false); }
        else if (w.Length == 1 && c == "leave") { bm.LeaveGame(); }
        else if (w.Length == 2 && c == "key" && Enum.TryParse(w[1], out KeyCode key) && !char.IsDigit(w[1][0])) { StandIn.Press(key); }
        else if (c == "click" && numbers && SolidManager.sm.ReturnSolid(a, b) != null)
        {
            // The mouse hits the piece standing on the square before the square.
            Solid s = SolidManager.sm.ReturnSolid(a, b);
            // GetComponentInChildren looks at the square's own object first and then at its
            // children, where a placed piece sits.
            Chess p = s.GetComponentInChildren<Chess>();
            StandIn.Click(p != null ? p.gameObject : s.gameObject);
        }
        else if (c == "card" && w.Length == 3 && (w[1] == "fish" || w[1] == "farmer") && int.TryParse(w[2], out int n))
        {
            Card[] hand = Hand(w[1] == "fish");
            // N counts from 1: "card fish 1" clicks hand[0]. Zero or a number past the hand's size
            // is refused.
            if (n < 1 || n > hand.Length) { return false; }
            StandIn.Click(hand[n - 1].gameObject);
        }
        else { return false; }
        return true;
    }

    public static Card[] Hand(bool fish)
    {
        // A hand is the Card components under the groove in child order, so the screen numbers
        // follow that order.
        return (fish ? CardManager.cm.FishGroove : CardManager.cm.HumanGroove).transform.GetComponentsInChildren<Card>();
    }

    public static string Screen()
    {
        StringBuilder o = new StringBuilder();
        if (StandIn.Scene == "TitleScene")
        {
            o.AppendLine("== Title ==  [start] [teacher] [quit]");
            if (Scenes.Teach.TeacherImage.enabled) { o.AppendLine(Tutorial); }
            return o.ToString();
        }
        BattleManager bm = BattleManager.bm;
        o.AppendLine("== " + bm.TurnText.text + " ==  [turn]");
        o.AppendLine("Fish   cost " + bm.FishCostText.text + "  points " + bm.FishPPBar.VText.text);
        o.AppendLine("Farmer cost " + bm.HumanCostText.text + "  points " + bm.HumanPPBar.VText.text + "  health " + bm.HumanHealthBar.VText.text);
        o.Append("   ");
        // Each column header is 6 characters wide: y = 1 gives "  1   ". The three leading spaces
        // match the row label, where x = 1 gives " 1 ".
        for (int y = 1; y <= 18; y++) { o.Append(y.ToString().PadLeft(3).PadRight(6)); }
        o.AppendLine();
        // Rows are x from 1 to 7 and columns are y from 1 to 18, which makes the 126 squares of
        // the battle.
        for (int x = 1; x <= 7; x++)
        {
            o.Append(x.ToString().PadLeft(2) + " ");
            for (int y = 1; y <= 18; y++)
            {
                Solid s = SolidManager.sm.ReturnSolid(x, y);
                // + a square lit green, * lit red; a piece is the first character of its name and its health.
                o.Append(!s.SignImage.enabled ? ' ' : s.SignImage.color.g > s.SignImage.color.r ? '+' : '*');
                Chess p = s.GetComponentInChildren<Chess>();
                // Health is padded on the right to 3 characters, so 7 becomes "7  ".
                o.Append(p == null ? "..   " : p.Name_.Substring(0, 1) + p.Health_.ToString().PadRight(3));
            }
            o.AppendLine();
        }
        o.AppendLine("Fish hand:   " + Cards(true));
        o.AppendLine("Farmer hand: " + Cards(false));
        // The tip and game-over lines appear only while their window or canvas is shown, and the
        // winner is printed as the name of its sprite.
        if (bm.TipWindow.activeSelf) { o.AppendLine("[Tip] paused  [tip] close  [leave] back to the title"); }
        if (bm.OverCanva.enabled) { o.AppendLine("[Game over] winner: " + bm.Winner.sprite.name + "  [leave]"); }
        return o.ToString();
    }

    static string Cards(bool fish)
    {
        StringBuilder o = new StringBuilder();
        Card[] hand = Hand(fish);
        for (int i = 0; i < hand.Length; i++)
        {
            // A card shows "ready" when its mask image is off and "HELD" while its ShinEdge object
            // is active; the bracket holds its PersumeText text.
            o.Append((i + 1) + " " + hand[i].Name_ + "(" + hand[i].PersumeText.text + ")" + (hand[i].MaskImg.enabled ? "" : " ready") + (hand[i].ShinEdge.activeSelf ? " HELD" : "") + "  ");
        }
        return o.ToString();
    }

    /// <summary>
    /// Appended under the title only while the teacher image is enabled, which each "teacher"
    /// command switches.
    /// </summary>
    const string Tutorial = "[Tutorial] Fish: place fish from cards on rows 3-5, columns 1-3, swim them to (4,18); five home win.\n"
        + "Farmer (4,13): move on columns 6-18, attack within 3, use item cards; his death loses, day 6 wins.  [teacher] close";
}
