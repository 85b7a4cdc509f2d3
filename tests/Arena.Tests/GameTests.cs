/*
 * Covers character creation and movement across the map. NewGameTests types a name and point picks
 * before it calls new PC, then checks the stats worked out from those points and the starting gear
 * and spells. MapTests puts rooms that only count their entries into a freshly built Map, and
 * checks that MapMove, which reads one arrow key per call, moves the player, clamps the player at
 * the edge and enters each room only once; it also builds many maps and checks how their rooms are
 * laid out.
 */
using System.Linq;
using Xunit;
using static Arena.Tests.Terminal;

namespace Arena.Tests
{
    public class NewGameTests
    {
        [Fact]
        public void NewGameAsksNameAndPointsAndComputesStats()
        {
            // Reset is called alone, so this test reads its own creation keys rather than the ones
            // NewPlayer types.
            Reset(1);
            // Two points to endurance, one to intellect, two to luck.
            Keys("Hero", Enter, Down, Down, Enter, Down, Down, Enter, Down, Down, Down, Enter);
            Keys(Down, Down, Down, Down, Down, Enter, Down, Down, Down, Down, Down, Enter);
            PC player = new PC();
            Assert.Equal("Hero", player.name);
            Assert.Equal(new[] { 5, 5, 7, 6, 5, 7 }, player.Atributes.arr);
            Assert.Equal(103, player.MaxHealth);
            Assert.Equal(103, player.Health);
            Assert.Equal(32, player.MaxEnergy);
            Assert.Equal(32, player.Energy);
            // Strength 5 gives a melee damage of 2.
            Assert.Equal(2, player.meleeDmg);
            Assert.Equal(35, player.Money);
            Assert.Equal("Training sword", Weapon.weapons[player.WieldedWeapon].name);
            Assert.Equal(new[] { "Bugproof helm", "Debuggers armor", "Gauntlets of bug squashing", "Boots of bug kicking" }, player.WieldedArmor.Select(a => Armor.armors[a].name));
            Assert.Equal(new[] { "Fireball", "Heal", "Divine Boon" }, player.KnownSpells.Select(s => s.name));

            // A pick at the cap of 25 costs nothing and asks again.
            player.Atributes.arr[0] = 25;
            Keys(Enter, Down, Enter);
            // Enter picks strength, which is already capped, so nothing is spent, and Down then
            // Enter puts the one point into the second attribute, taking it from 5 to 6.
            player.SetAtributes(1);
            Assert.Equal(25, player.Atributes[0]);
            Assert.Equal(6, player.Atributes[1]);
        }
    }

    public class MapTests
    {
        /// <summary>
        /// It counts OnRoomEnter calls and does nothing else; its cleared flag is set by MapMove.
        /// </summary>
        class CountingRoom : Map.Room
        {
            public int entered;
            public override void OnRoomEnter(PC player) { entered++; }
        }

        [Fact]
        public void ArrowsMoveClampAndFireEachRoomOnce()
        {
            PC player = NewPlayer();
            player.gridx = BasicFunctions.MyRandom(0, 5);
            player.gridy = BasicFunctions.MyRandom(0, 5);
            Map map = new Map(6, 6, 1);
            // y2 is the neighbour above the start if there is one and the neighbour below
            // otherwise, so the move never leaves the grid.
            int x = player.gridx, y = player.gridy, y2 = y > 0 ? y - 1 : y + 1;
            // Up lowers gridy and Down raises it, which matches how y2 was chosen.
            string there = y > 0 ? Up : Down, back = y > 0 ? Down : Up;
            CountingRoom start = new CountingRoom(), next = new CountingRoom(), edge = new CountingRoom();
            map.grid[x, y] = start;
            map.grid[x, y2] = next;

            Keys(there);
            map.MapMove(player);
            Assert.Equal((x, y2), (player.gridx, player.gridy));
            Assert.Equal(1, next.entered);
            // MapMove marks the room cleared after entering it, and that flag is what stops a
            // second entry.
            Assert.True(next.cleared);

            // Back to the start, which fires once, then into the cleared room, which does not.
            Keys(back, there);
            map.MapMove(player);
            map.MapMove(player);
            Assert.Equal((1, 1), (start.entered, next.entered));

            // Putting the player in column 0 makes Left push against the edge.
            player.gridx = 0;
            map.grid[0, y2] = edge;
            Keys(Left);
            map.MapMove(player);
            // The move is clamped, so the position is unchanged and the edge room is not entered.
            Assert.Equal((0, y2), (player.gridx, player.gridy));
            Assert.Equal(0, edge.entered);
        }

        [Fact]
        public void MapHoldsEveryRoomOneBossAndSpacesRestsAndElites()
        {
            PC player = NewPlayer();
            // Twenty builds from random start cells check that the layout rules hold however the
            // generator runs.
            for (int build = 0; build < 20; build++)
            {
                player.gridx = BasicFunctions.MyRandom(0, 5);
                player.gridy = BasicFunctions.MyRandom(0, 5);
                Map.Room[,] grid = new Map(6, 6, 1).grid;
                Assert.All(grid.Cast<Map.Room>(), Assert.NotNull);
                Assert.Single(grid.Cast<Map.Room>(), room => room is Map.BossRoom);
                // Comparing each cell only with its right and lower neighbours covers every
                // adjacent pair once, so no two rooms of type 1, or of type 2, touch side by side.
                for (int x = 0; x < 6; x++)
                    for (int y = 0; y < 6; y++)
                        if (grid[x, y].type == 1 || grid[x, y].type == 2)
                        {
                            if (x < 5) Assert.NotEqual(grid[x, y].type, grid[x + 1, y].type);
                            if (y < 5) Assert.NotEqual(grid[x, y].type, grid[x, y + 1].type);
                        }
            }
        }
    }
}
