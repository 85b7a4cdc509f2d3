/*
 * Draws and updates a fixed text-mode screen. It has a framed left column split into a choice menu
 * (rows 2-11) and a HUD (rows 13-27), and a description pane on the right (columns 45-115).
 * DrawMenus paints the frame and, once a player exists, the HUD. WriteDescription wraps text into
 * the pane and tracks the next free row, and Choose shows a menu and returns the picked entry. Bar
 * methods draw 38-cell health and energy bars, player rows 15-19 and enemy rows 23-27, from
 * Program's static player and battlefield state.
 */
using System;
using System.Collections.Generic;

namespace Arena
{
    /// <summary>
    /// LastDescLineIndex is the console row for the next description line; it starts at 3 and
    /// ClearDescription resets it to 3.
    /// </summary>
    class BasicFunctions
    { public static int LastDescLineIndex=3;
        public static void ClearChoices()
        {
            // Blanks only the menu area inside the frame, so the border at column 3, the divider
            // at column 44 and the row-12 divider stay intact.
            for (int y = 2; y < 12; y++)
            {
                for (int x = 4; x < 44; x++)
                {
                    Console.SetCursorPosition(x, y);
                    Console.Write(" ");
                }
            }
        }

        public static void ClearDescription()
        {
            // Blanks the whole right pane, then resets the row counter so the next
            // WriteDescription starts at row 3 again.
            for (int y = 2; y < 28; y++)
            {
                for (int x = 45; x < 116; x++)
                {
                    Console.SetCursorPosition(x, y);
                    Console.Write(" ");
                }
            }
            LastDescLineIndex = 3;
        }

        public static void ClearHUD()
        {
            for (int y = 13; y < 28; y++)
            {
                for (int x = 4; x < 44; x++)
                {
                    Console.SetCursorPosition(x, y);
                    Console.Write(" ");
                }
            }
        }

        public static void HUD(PC player, Enemies enemy = null)
        {
            // Clears first so characters from an earlier, longer name or value do not remain.
            BasicFunctions.ClearHUD();
            Console.SetCursorPosition(5, 13);
            Console.ForegroundColor = ConsoleColor.Green;
            Console.Write(player.name);
            Console.ForegroundColor = ConsoleColor.Gray;
            BasicFunctions.HealthBar(player);
            BasicFunctions.EnergyBar(player);
            // Distance shows only during a battle; Battle sets battlefield to null once the enemy
            // is beaten.
            if (Program.battlefield != null)
            {
                Console.SetCursorPosition(5, 20);
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.Write("Distance: {0}", Program.battlefield.distance);
            }
            if (enemy != null)
            {
                Console.SetCursorPosition(5, 21);
                Console.ForegroundColor = ConsoleColor.Red;
                Console.Write(enemy.name);
                Console.ForegroundColor = ConsoleColor.Gray;
                // Passing an Enemies routes these to the Low variants, which draw at rows 23-27
                // instead of the player's 15-19.
                BasicFunctions.HealthBar(enemy);
                BasicFunctions.EnergyBar(enemy);
            }
        }

        public static void HealthBar(PC player)
        {
            BasicFunctions.HealthBar(player.Health, player.MaxHealth);
        }

        public static void HealthBar(Enemies enemy)
        {
            BasicFunctions.HealthBarLow(enemy.Health, enemy.MaxHealth);
        }

        public static void HealthBar(int currentHP, int maxHP)
        {
            // Maps HP onto 38 cells. The loop runs while i < temp, so a partial cell rounds up: 50
            // of 100 HP gives temp 19 and 19 green cells, 1 of 100 gives 0.38 and still 1 cell,
            // and HP of 0 or below gives none.
            double colormultiplyer = maxHP / 38.0;

            // The full width is painted red first, so whatever the green part does not cover shows
            // the lost share.
            Console.BackgroundColor = ConsoleColor.Red;
            Console.SetCursorPosition(5, 15);
            Console.Write("                                      ");
            double temp = currentHP / colormultiplyer;
            Console.SetCursorPosition(5, 15);
            Console.BackgroundColor = ConsoleColor.Green;
            for (int i = 0; i < temp; i++)
            {
                Console.Write(" ");
            }
            // Background goes back to black so later writes do not inherit the bar color.
            Console.BackgroundColor = ConsoleColor.Black;
            Console.SetCursorPosition(5, 16);
            // Twelve spaces erase an older, longer "current/max" text before the new one is
            // written.
            Console.Write("            ");
            Console.SetCursorPosition(5, 16);
            Console.Write(currentHP + "/" + maxHP);
        }

        public static void HealthBarLow(int currentHP, int maxHP)
        {
            // Same scaling as HealthBar, drawn at rows 23 and 24 for the enemy.
            double colormultiplyer = maxHP / 38.0;

            Console.BackgroundColor = ConsoleColor.Red;
            Console.SetCursorPosition(5, 23);
            Console.Write("                                      ");
            double temp = currentHP / colormultiplyer;
            Console.SetCursorPosition(5, 23);
            Console.BackgroundColor = ConsoleColor.Green;
            for (int i = 0; i < temp; i++)
            {
                Console.Write(" ");
            }
            Console.BackgroundColor = ConsoleColor.Black;
            Console.SetCursorPosition(5, 24);
            Console.Write("            ");
            Console.SetCursorPosition(5, 24);
            Console.Write(currentHP + "/" + maxHP);
        }

        public static void EnergyBar(PC player)
        {
            EnergyBar(player.Energy, player.MaxEnergy);
        }

        public static void EnergyBar(Enemies enemy)
        {
            EnergyBarLow(enemy.Energy, enemy.MaxEnergy);
        }

        public static void EnergyBar(int currentEnergy, int maxEnergy)
        {
            // Same scaling as HealthBar: blue cells over a dark magenta base, with the numbers at
            // row 19.
            double colormultiplyer = maxEnergy / 38.0;

            Console.BackgroundColor = ConsoleColor.DarkMagenta;
            Console.SetCursorPosition(5, 18);
            Console.Write("                                      ");
            double temp = currentEnergy / colormultiplyer;
            Console.SetCursorPosition(5, 18);
            Console.BackgroundColor = ConsoleColor.Blue;
            for (int i = 0; i < temp; i++)
            {
                Console.Write(" ");
            }
            Console.BackgroundColor = ConsoleColor.Black;
            Console.SetCursorPosition(5, 19);
            Console.Write("            ");
            Console.SetCursorPosition(5, 19);
            Console.Write(currentEnergy + "/" + maxEnergy);
        }

        public static void EnergyBarLow(int currentEnergy, int maxEnergy)
        {
            // Enemy energy, drawn at rows 26 and 27.
            double colormultiplyer = maxEnergy / 38.0;

            Console.BackgroundColor = ConsoleColor.DarkMagenta;
            Console.SetCursorPosition(5, 26);
            Console.Write("                                      ");
            double temp = currentEnergy / colormultiplyer;
            Console.SetCursorPosition(5, 26);
            Console.BackgroundColor = ConsoleColor.Blue;
            for (int i = 0; i < temp; i++)
            {
                Console.Write(" ");
            }
            Console.BackgroundColor = ConsoleColor.Black;
            Console.SetCursorPosition(5, 27);
            Console.Write("            ");
            Console.SetCursorPosition(5, 27);
            Console.Write(currentEnergy + "/" + maxEnergy);
        }

        public static void DrawMenus()
        {
            Console.Clear();

            Console.SetCursorPosition(3, 1);
            Console.Write("╔════════════════════════════════════════════════════════════════════════════════════════════════════════════════╗");

            for (int y = 2; y < 28; y++)
            {
                Console.SetCursorPosition(3, y);
                Console.Write("║                                                                                                                ║");
            }
            Console.SetCursorPosition(3, 28);
            Console.Write("╚════════════════════════════════════════════════════════════════════════════════════════════════════════════════╝");
            // Column 44 splits the menu column from the description pane; row 12 below then splits
            // the left column into choices and HUD.
            Console.SetCursorPosition(44, 1);
            Console.Write("╦");

            for (int y = 2; y < 28; y++)
            {
                Console.SetCursorPosition(44, y);
                Console.Write("║");
            }
            Console.SetCursorPosition(44, 28);
            Console.Write("╩");

            Console.SetCursorPosition(3, 12);
            Console.Write("╠");

            for (int x = 4; x < 44; x++)
            {
                Console.SetCursorPosition(x, 12);
                Console.Write("═");
            }
            // The loop leaves the cursor at column 44, so this replaces the divider character
            // there with a junction.
            Console.Write("╣");
            // The HUD appears only once a player exists; Program.player is still null while the
            // first PC is being built.
            if (Program.player != null) if (Program.enemy != null)
                {
                    BasicFunctions.HUD(Program.player, Program.enemy);
                }
                else
                {
                    BasicFunctions.HUD(Program.player);
                }
        }

        static public void WriteDescription(string ToWrite, ConsoleColor color = ConsoleColor.Gray)
        {
            List<string> lines = new List<string>();//stores the lines after formatting
            lines.Add("");//creates an empty line

            int linecounter = 0;//counts current line
            int lastLinebreak = 0;//the index of the beggining of the current scentence
            bool skip = false;//would we cut off a word if we left it as is
            // Splits the text into lines of at most 68 characters, breaking at each '\n' and
            // otherwise at the last space within the next 68 characters.
            for (int i = 0; i < ToWrite.Length; i++)
            {

                if (ToWrite[i] == '\n')//if we find a new line char we create a new one
                {
                    lines.Add("");
                    linecounter++;
                    lastLinebreak = i + 1;
                    skip = false;
                }
                else
                {
                    // Wrapping is considered only while more than 68 characters remain from the
                    // current line start; a shorter tail is copied as it is.
                    if (((ToWrite.Length - lastLinebreak) > 68) && (!skip))
                    {//checks if we have enough chars to make it past line 0
                        int lastSpecificSpace = 68 + lastLinebreak;//the last found space, or the line's end if it has none
                        for (int c = lastLinebreak; c < (68 + lastLinebreak); c++)
                        {//checking where to break so as to not break words
                            // A '\n' inside the window ends the line anyway, so skip stays set and
                            // characters are copied one by one until that '\n' clears it.
                            if (ToWrite[c] == '\n')
                            {//if we find a line break we skip the edge check
                                skip = true;
                                break;
                            }
                            else if (ToWrite[c] == ' ')
                            {
                                lastSpecificSpace = c;
                            }
                        }
                        if (!skip)
                        {
                            // Copies up to the last space; i ends on that space, and setting
                            // lastLinebreak past it drops the space. A word longer than a line
                            // is cut there and its next character starts the new line.
                            for (int o = lastLinebreak; o < lastSpecificSpace; o++)//writes all the chars until the last space
                            {
                                lines[linecounter] += ToWrite[i];
                                i++;
                            }
                            lines.Add("");
                            if (ToWrite[i] != ' ') i--;
                            lastLinebreak = i + 1;
                            linecounter++;//changes the line
                        }
                        else
                        {
                            lines[linecounter] += ToWrite[i];
                        }
                    }
                    else
                    {
                        lines[linecounter] += ToWrite[i];
                    }
                }
            }//all the lines are now correct;
            // The pane is cleared first when the start row plus the line count exceeds 25:
            // starting at row 20 with 6 lines gives 26, so the text goes to rows 3 to 8 instead.
            if (LastDescLineIndex + lines.Count > 25) { BasicFunctions.ClearDescription(); }//if we are trying to write outside the description box we clear it
            Console.ForegroundColor = color;
            // Column 48 plus 68 characters ends at column 115, the pane's right edge. Even empty
            // text yields one line, because lines starts with one entry, so every call moves down
            // at least one row.
            for (int lineindex = 0; lineindex < lines.Count; lineindex++)
            {
                Console.SetCursorPosition(48, LastDescLineIndex);
                Console.Write(lines[lineindex]);
                LastDescLineIndex++;
            }
            Console.ForegroundColor = ConsoleColor.Gray;
        }

        /// <summary>
        /// Shared by MyRandom and so by all combat and enemy rolls.
        /// </summary>
        static public Random rng = new Random();

        static public int Choose(string menu, int length)
        {
            BasicFunctions.ClearChoices();
            Console.ForegroundColor = ConsoleColor.Gray;
            int selected = 0;
            string[] entries = new string[length];
            int entry = 0;
            // Each '\n' moves on to the next entry, so the text should hold length entries;
            // entries that get no text stay null and print as blank rows.
            for (int i = 0; i < menu.Length; i++)
            {
                if (menu[i] == '\n')
                {
                    entry++;
                }
                else
                {
                    // Text after more than length - 1 '\n' would index past the array; a trailing
                    // '\n' writes nothing.
                    entries[entry] += menu[i];
                }
            }
            for (int i = 0; i < length; i++)
            {
                // Entry i goes to row 3 + i at column 7, leaving column 6 for the arrow.
                Console.SetCursorPosition(7, 3 + i);
                Console.WriteLine(entries[i]);
            }
            // Draws the arrow, waits for a key, erases the arrow, then moves it; Down stops at the
            // last entry, Up at the first, and other keys just redraw it.
            do
            {
                Console.SetCursorPosition(6, selected + 3);
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.Write("->");
                Console.ForegroundColor = ConsoleColor.Gray;
                // Stored in Program.cki, and the loop condition reads it from there to stop on
                // Enter.
                Program.cki = Console.ReadKey();
                Console.SetCursorPosition(6, selected + 3);
                Console.Write("  ");
                if (Program.cki.Key == ConsoleKey.DownArrow && !(selected == length - 1)) { selected++; }
                if (Program.cki.Key == ConsoleKey.UpArrow && selected != 0) { selected--; }
            } while (Program.cki.Key != ConsoleKey.Enter);

            // The result is 1-based: the top entry gives 1, which is why callers switch on case 1
            // and up.
            return selected + 1;
        }

        static public int MyRandom(int min, int max)
        {
            // Random.Next excludes its upper bound, so adding 1 makes max inclusive: MyRandom(0,
            // 10) returns 0 to 10.
            return rng.Next(min, max + 1);
        }
    }
}
