/*
 * Builds a grid of rooms for one arena level and lets the player walk it with the arrow keys. The
 * constructor refills the shared static enemy, elite and event pools and works out how many rooms
 * of each kind to make. It places elite and rest rooms away from their own kind, then event rooms
 * with at most one event neighbour, then fills the rest with enemy rooms. Finally it turns the
 * elite room farthest from the player into the boss room. MapMove redraws the grid, moves the
 * player one cell and runs a room's OnRoomEnter only once, marking the room cleared afterwards.
 */
using System;
namespace Arena
{
    class Map
    {
        /// <summary>
        /// Base for the grid's cells. type is the numeric code that DrawMap turns into a letter (0
        /// enemy A, 1 rest Z, 2 elite !, 3 event ?, 4 boss B), and the placing passes compare it
        /// against neighbours.
        /// </summary>
        public abstract class Room
        {
            public int type;
            public abstract void OnRoomEnter(PC player);
            /// <summary>
            /// Set by MapMove only after OnRoomEnter returns; a cleared room is drawn cyan and
            /// never triggers again.
            /// </summary>
            public bool cleared = false;
        }
        public class EnRoom : Room
        {
            public EnRoom(int level)
            {
                type = 0;
            }
            public override void OnRoomEnter(PC player)
            {
                // The pool is static and shared by all enemy rooms of this map, so once every
                // entry has been drawn, later enemy rooms only show a message and MapMove still
                // marks them cleared.
                if (enemies.list.Count != 0)
                {
                    // Picks a random index from 0 to Count - 1; the chosen enemy is taken out of
                    // the pool so no enemy is met twice on one map.
                    int rand = BasicFunctions.MyRandom(0, enemies.list.Count - 1);
                    Program.enemy = enemies.list[rand];
                    Program.Battle(player, Program.enemy);
                    // Removed by its index, as Battle clears Program.enemy when it ends.
                    enemies.list.RemoveAt(rand);
                }
                else
                {
                    Console.Clear();
                    Console.WriteLine("Outta enemies");
                    Console.ReadKey();
                }
            }
        }
        public class ReRoom : Room
        {
            public ReRoom(int level)
            {
                type = 1;
            }
            public override void OnRoomEnter(PC player)
            {
                // Rest rooms build a new Rest each time and draw from no pool, so they never run
                // out.
                Rest rest = new Rest();
                rest.Effect(player);
            }
        }
        public class ElRoom : Room
        {
            public ElRoom(int level)
            {
                type = 2;
            }
            public override void OnRoomEnter(PC player)
            {
                // Works like the enemy room but draws from the separate static elite pool.
                if (elites.list.Count != 0)
                {
                    int rand = BasicFunctions.MyRandom(0, elites.list.Count - 1);
                    Program.enemy = elites.list[rand];
                    Program.Battle(player, Program.enemy);
                    elites.list.RemoveAt(rand);
                }
                else
                {
                    Console.Clear();
                    Console.WriteLine("Outta elites");
                    Console.ReadKey();
                }
                
            }

        }
        public class EvRoom : Room
        {
            public EvRoom(int level)
            {
                type = 3;
            }
            public override void OnRoomEnter(PC player)
            {
                if (events.list.Count != 0)
                {
                    int rand = BasicFunctions.MyRandom(0, events.list.Count - 1);
                    Events ev = events.list[rand];
                    ev.Effect(player);
                    // The event is removed by reference after its Effect has run, so each event
                    // fires at most once per map.
                    events.list.Remove(ev);
                }
               else
                {
                    Console.Clear();
                    Console.WriteLine("Outta events");
                    Console.ReadKey();
                }
                
            }

        }
        public class BossRoom : Room
        {
            public BossRoom(int level)
            {
                type = 4;
            }
            public override void OnRoomEnter(PC player)
            {
                // The boss room always creates a fresh BossBlackKnight instead of drawing from a
                // pool.
                Events ev = new BossBlackKnight();
                ev.Effect(player);
            }
        }
        /// <summary>
        /// Places number rooms at random empty cells so that none shares an edge with a room of the
        /// same type. A draw that lands on a filled cell, or next to a same-type room, is undone
        /// with i-- and drawn again. Type 1 makes rest rooms and any other type makes elite rooms.
        /// Diagonal neighbours are not checked.
        /// </summary>
        public void PlaceRoomsWithNoAdjacency(Room[,] grid, int sizex, int sizey, int number, int type, int level)
        {
            for (int i = 0; i < number; i++)
            {
                int randx = BasicFunctions.MyRandom(0, sizex - 1);
                int randy = BasicFunctions.MyRandom(0, sizey - 1);

                if (grid[randx, randy] == null)
                {
                    // cont records whether the cell is still allowed. Once one neighbour rejects
                    // the cell, the later checks skip their i--, so one rejected draw costs
                    // exactly one retry.
                    bool cont = true;
                    // Each edge test keeps the neighbour lookup inside the array; for example, a
                    // cell in the last column has no right neighbour to check.
                    if (randx != sizex - 1)
                    {
                        if (grid[randx + 1, randy] != null)
                        {
                            if (grid[randx + 1, randy].type == type && cont)
                            {
                                i--;
                                cont = false;
                            }
                        }
                    }
                    if (randx != 0)
                    {
                        if (grid[randx - 1, randy] != null)
                        {
                            if (grid[randx - 1, randy].type == type && cont)
                            {
                                i--;
                                cont = false;
                            }
                        }
                    }
                    if (randy != sizey - 1)
                    {
                        if (grid[randx, randy + 1] != null)
                        {
                            if (grid[randx, randy + 1].type == type && cont)
                            {
                                i--;
                                cont = false;
                            }
                        }
                    }
                    if (randy != 0)
                    {
                        if (grid[randx, randy - 1] != null && cont)
                        {
                            if (grid[randx, randy - 1].type == type)
                            {
                                i--;
                                cont = false;
                            }
                        }
                    }
                    if (cont)
                    {
                        if (type == 1)
                        {
                            grid[randx, randy] = new ReRoom(level);
                        }
                        else
                        {
                            grid[randx, randy] = new ElRoom(level);
                        }
                    }

                }
                else
                {
                    // The cell is already taken, so this draw does not count.
                    i--;
                }
            }
        }

        /// <summary>
        /// Indexed [x, y]: the first dimension is sizex wide and matches player.gridx, the second
        /// matches player.gridy.
        /// </summary>
        public Room[,] grid = null;
        /// <summary>
        /// Room counts per kind, worked out in the constructor before placement.
        /// </summary>
        public int enemyrooms = 0;
        public int restrooms = 0;
        public int eliterooms = 0;
        public int eventrooms = 0;
        /// <summary>
        /// Static pools shared by all rooms. Each Map constructor replaces them with fresh lists
        /// for its level.
        /// </summary>
        public static EnemiesList enemies;
        public static EventsList events;
        public static ElitesList elites;
        public void DrawMapMenu()
        {
            BasicFunctions.ClearDescription();
            Console.Clear();
            Console.SetCursorPosition(2, 2);
            Console.Write("╔");
            for (int i = 3; i < grid.GetLength(0) * 5 + 3 + 1; i++)
            {
                Console.Write("═");
            }
            Console.Write("╗");
            for (int i = 3; i < grid.GetLength(1) * 2 + 1 + 3; i++)
            {
                Console.SetCursorPosition(2, i);
                Console.Write("║");
                Console.SetCursorPosition(grid.GetLength(0) * 5 + 3 + 1, i);
                Console.Write("║");
            }

            Console.SetCursorPosition(2, grid.GetLength(1) * 2 + 1 + 3);
            Console.Write("╚");
            for (int i = 3; i < grid.GetLength(0) * 5 + 3 + 1; i++)
            {
                Console.Write("═");
            }
            Console.Write("╝");
        }

        public void DrawMap(PC player)
        {
            Console.ForegroundColor = ConsoleColor.White;
            for (int i = 0; i < grid.GetLength(1); i++)
            {
                Console.SetCursorPosition(3, 2 * i + 4);
                for (int j = 0; j < grid.GetLength(0); j++)
                {
                    if (grid[j, i] != null)
                    {
                        if (grid[j, i].cleared == true)
                        {
                            Console.ForegroundColor = ConsoleColor.Cyan;
                        }
                        if (j == player.gridx && i == player.gridy) Console.ForegroundColor = ConsoleColor.Red;
                        if (grid[j, i].type == 0)
                        {
                            Console.Write("  A  ");
                        }
                        if (grid[j, i].type == 1)
                        {
                            Console.Write("  Z  ");
                        }
                        if (grid[j, i].type == 2)
                        {
                            Console.Write("  !  ");
                        }
                        if (grid[j, i].type == 3)
                        {
                            Console.Write("  ?  ");
                        }
                        if (grid[j, i].type == 4)
                        {
                            // This colour replaces any red or cyan picked above, so the boss cell
                            // never shows the player's position.
                            Console.ForegroundColor = ConsoleColor.DarkMagenta;
                            Console.Write("  B  ");
                            Console.ForegroundColor = ConsoleColor.Gray;
                        }
                        Console.ForegroundColor = ConsoleColor.White;
                    }
                    else
                        Console.Write(" / ");
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Handles one key press. If the arrow stays inside the grid, the player moves one cell.
        /// Pressing against an edge, or any non-arrow key, leaves the position unchanged and enters
        /// no room.
        /// </summary>
        public void MapMove(PC player)
        {
            bool validmove = false;
            DrawMapMenu();
            DrawMap(player);
            Program.cki = Console.ReadKey();
            if (Program.cki.Key == ConsoleKey.UpArrow)
            {
                if (player.gridy != 0)
                {
                    player.gridy--;
                    validmove = true;
                }
            }
            if (Program.cki.Key == ConsoleKey.DownArrow)
            {
                if (player.gridy != grid.GetLength(1) - 1)
                {
                    validmove = true;
                    player.gridy++;
                }
            }
            if (Program.cki.Key == ConsoleKey.LeftArrow)
            {
                if (player.gridx != 0)
                {
                    validmove = true;
                    player.gridx--;
                }
            }
            if (Program.cki.Key == ConsoleKey.RightArrow)
            {
                if (player.gridx != grid.GetLength(0) - 1)
                {
                    player.gridx++;
                    validmove = true;
                }
            }
            // The room runs only on an actual move into an uncleared cell, and cleared is set
            // after OnRoomEnter returns. The lookup relies on the constructor having filled every
            // cell.
            if (validmove && grid[player.gridx, player.gridy].cleared == false)
            {
                grid[player.gridx, player.gridy].OnRoomEnter(player);
                grid[player.gridx, player.gridy].cleared = true;
            }

            BasicFunctions.ClearChoices();
        }

        /// <summary>
        /// Build order matters. Elites and rests are placed first with the strict no-neighbour
        /// rule, then events, and every remaining empty cell becomes an enemy room. Only then is
        /// the boss chosen, using Program.player's grid position, which must already be set.
        /// </summary>
        public Map(int sizex, int sizey, int level)
        {
            grid = null;
            // The pools are rebuilt before any room exists, so rooms entered later draw from this
            // level's lists.
            enemies = new EnemiesList(level);
            events = new EventsList(level);
            elites = new ElitesList(level);
            grid = new Room[sizex, sizey];
            // Each block of 14 cells gets 5 enemy, 3 rest, 2 elite and 4 event rooms; a 6x6 grid
            // gives 2 blocks, so 10, 6, 4 and 8 rooms.
            int minNumRooms = (sizex * sizey) / 14;
            enemyrooms = 5 * minNumRooms;
            restrooms = 3 * minNumRooms;
            eliterooms = 2 * minNumRooms;
            eventrooms = 4 * minNumRooms;
            // Leftover cells, here 36 - 28 = 8, are given random types below so every cell is
            // counted once.
            int rooms = sizex * sizey - minNumRooms*14;

            // lastroom holds the kind added by the previous draw, so the same kind is not added
            // twice in a row.
            int lastroom = -1;
            int thisroom;
            for (int i = 0; i < rooms; )
            {
                bool cont = false;
                // A draw of 0–5 adds an enemy room, 6–8 a rest room, 9–10 an elite room and higher
                // values an event room. A draw whose band matches lastroom falls through to the
                // next band: with lastroom 0, a draw of 3 adds a rest room. Only a repeated event,
                // for example 12 after an event, matches no branch, leaves cont false and is drawn
                // again.
                thisroom = BasicFunctions.MyRandom(0, 13);
                if (thisroom <= 5 && lastroom != 0)
                {
                    enemyrooms++;
                    cont = true;
                    lastroom = 0;

                }
                else if (thisroom <= 8 && lastroom != 1)
                {
                    restrooms++;
                    cont = true;
                    lastroom = 1;

                }
                else if (thisroom <= 10 && lastroom != 2)
                {
                    eliterooms++;
                    cont = true;
                    lastroom = 2;

                }
                else if (thisroom <= 14 && lastroom != 3)
                {
                    eventrooms++;
                    cont = true;
                    lastroom = 3;

                }
                // i only advances when a room was actually added.
                if (cont)
                {
                    i++;
                }

            }
            // Elites are placed before rests, so they get first pick of the empty cells. The
            // adjacency check keeps each of the two kinds off cells touching its own kind.
            PlaceRoomsWithNoAdjacency(grid, sizex, sizey, eliterooms, 2, level);
            PlaceRoomsWithNoAdjacency(grid, sizex, sizey, restrooms, 1, level);

            // Event rooms use a looser rule. A cell is accepted if at most one of its four
            // neighbours is already an event room, so two events may touch, but a cell between two
            // events is refused. Refused or filled cells cost a retry via i--.
            for (int i = 0; i < eventrooms; i++)
            {
                int randx = BasicFunctions.MyRandom(0, sizex - 1);
                int randy = BasicFunctions.MyRandom(0, sizey - 1);

                if (grid[randx, randy] == null)
                {
                    int numadjacent = 0;
                    if (randx != sizex - 1)
                    {
                        if (grid[randx + 1, randy] != null)
                        {
                            if (grid[randx + 1, randy].type == 3)
                            {
                                numadjacent++;
                            }
                        }
                    }
                    if (randx != 0)
                    {
                        if (grid[randx - 1, randy] != null)
                        {
                            if (grid[randx - 1, randy].type == 3)
                            {
                                numadjacent++;
                            }
                        }
                    }
                    if (randy != sizey - 1)
                    {
                        if (grid[randx, randy + 1] != null)
                        {
                            if (grid[randx, randy + 1].type == 3)
                            {
                                numadjacent++;
                            }
                        }
                    }
                    if (randy != 0)
                    {
                        if (grid[randx, randy - 1] != null)
                        {
                            if (grid[randx, randy - 1].type == 3)
                            {
                                numadjacent++;
                            }
                        }
                    }
                    if (numadjacent <= 1)
                    {
                        grid[randx, randy] = new EvRoom(level);
                    }
                    else
                    {
                        i--;
                    }
                }
                else
                {
                    i--;
                }
            }
            // The pick starts at cell (0,0) and moves to each elite room whose Manhattan distance
            // from Program.player's cell is larger than the current pick's. For example, with the
            // player at (0,0) and elites at (2,1) and (4,3), the distances are 3 and 7, so the
            // boss goes to (4,3).
            int farthestx = 0;
            int farthesty = 0;
            for (int i = 0; i < grid.GetLength(1); i++)
            {
                for (int j = 0; j < grid.GetLength(0); j++)
                {
                    // Any cell still empty after the three placing passes becomes an enemy room,
                    // so no cell of the finished grid is null.
                    if (grid[j, i] == null)
                    {
                        grid[j, i] = new EnRoom(level);
                    }
                    else if (grid[j, i].type == 2)
                    {
                        if (Math.Abs(j - Program.player.gridx) + Math.Abs(i - Program.player.gridy) > Math.Abs(farthesty - Program.player.gridy) + Math.Abs(farthestx - Program.player.gridx))
                        {
                            farthestx = j;
                            farthesty = i;
                        }
                    }
                }
            }
            grid[farthestx, farthesty] = null;
            grid[farthestx, farthesty] = new BossRoom(level);
        }
    }
}
