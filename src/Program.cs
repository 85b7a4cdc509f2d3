/*
 * Runs the game. Main creates the player and moves through maps; Battle alternates turns between
 * player and enemy until one falls; Respite offers equipment management afterwards. The static
 * player, enemy and battlefield fields are shared state that the drawing code reads to decide what
 * the HUD shows.
 */
using System;

namespace Arena
{
    class Program
    {
        public static ConsoleKeyInfo cki;
        public static PC player;
        public static Enemies enemy;
        public static bool Descend = false;
        public static Battlefield battlefield;

        public static void Battle(PC player, Enemies enemy)
        {
            Program.enemy = enemy;
            Console.Clear();
            // Every battle starts 25 apart, and neither side can attack until the distance is
            // under 2.
            battlefield = new Battlefield(25);
            BasicFunctions.DrawMenus();
            BasicFunctions.WriteDescription("Batle start", ConsoleColor.Yellow);
            Character current = player;
            while(player.Health > 0 && enemy.Health > 0)
            {
                bool taken = current.TakeTurn(battlefield, player, enemy);
                // The actor switches only when TakeTurn reports a used turn, so a refused or free
                // action lets the same actor choose again.
                if (current == player && taken)
                {
                    current = enemy;
                }else if (taken)
                {
                    current = player;
                }
            }//swap between the actors
            BasicFunctions.WriteDescription("Batle end", ConsoleColor.Yellow);
            // A beaten player gets no rewards and no respite, and Main ends the game.
            if (player.Health <= 0)
            {
                BasicFunctions.WriteDescription("You have been defeated", ConsoleColor.Red);
                Console.ReadKey();
                return;
            }
            // Enough XP levels up through the XP setter, which opens the attribute menu at this
            // point.
            player.XP += enemy.XPtoGive;
            player.Money += enemy.Gold;
            BasicFunctions.WriteDescription("You have gained " + enemy.XPtoGive + " experience",ConsoleColor.Gray);
            // Cleared so the HUD stops showing the enemy and the distance.
            Program.enemy = null;
            battlefield = null;
            Respite(player);
            Console.ReadKey();
        }

        public static void Respite(PC player)
        {
            BasicFunctions.WriteDescription("The cavern is now empty", ConsoleColor.White);
            int choice;
            bool exit = false;
            while (!exit)
            {
                BasicFunctions.ClearChoices();
                // Repeats until Go further; managing equipment returns to this menu.
                choice = BasicFunctions.Choose("   Go further\n   Manage equipment", 2);
                switch (choice)
                {
                    case 1:
                        exit = true;
                        break;
                    case 2:
                        InvManage.Equip(player);
                        break;
                }
            }
        }

        
        static void Main(string[] args)
        {
            Console.CursorVisible = false;
            // The layout reaches row 28 and column 116, so it needs a 120 by 30 window; the resize
            // is done only on Windows.
            if (OperatingSystem.IsWindows()) Console.SetWindowSize(120, 30);
            player = new PC();
            BasicFunctions.DrawMenus();
            BasicFunctions.ClearChoices();
            BasicFunctions.ClearDescription();
            BasicFunctions.ClearHUD();
            while (player.Health > 0)
            {
                player.gridx = BasicFunctions.MyRandom(0, 5);
                player.gridy = BasicFunctions.MyRandom(0, 5);
                Map map1 = new Map(6, 6, 1);
                // Moves on the map until Descend is set, then a new map is built; a defeat ends
                // the game.
                while (!Descend && player.Health > 0) { map1.MapMove(player); }
                Descend = false;
            }
        }
    }
}
