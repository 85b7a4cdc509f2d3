/*
 * Exercises the battle code by typing menu keys ahead with Keys, then calling a room's
 * OnRoomEnter, Program.Battle or a TakeTurn, and checking the player's stats and the text read
 * back through Output. The room tests share FightIn: it builds a 6x6 map, enters the first room of
 * the given type with the Fight keys, and works out which foe was fought from the enemy pool. The
 * turn tests set Program.enemy and build a Battlefield themselves, and every key must be queued
 * before the call that reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Arena.Tests.Terminal;

namespace Arena.Tests
{
    public class BattleTests
    {
        /// <summary>
        /// The pool is fetched through a delegate so that each room test can name its own list, and
        /// it is read only after the map is built.
        /// </summary>
        static Enemies FightIn<TRoom>(Func<List<Enemies>> poolOfTheMap) where TRoom : Map.Room
        {
            Map map = new Map(6, 6, 1);
            // ToList takes a copy, so the enemies present before the room is entered stay
            // countable after the room takes its foe out of the live list.
            List<Enemies> pool = poolOfTheMap(), before = pool.ToList();
            Keys(Fight);
            // Cast walks the two-dimensional grid with the first index outermost, so First takes
            // the room of that type with the lowest x, then the lowest y.
            map.grid.Cast<Map.Room>().OfType<TRoom>().First().OnRoomEnter(Program.player);
            // Assert.Single fails if no enemy, or more than one, left the pool during the fight.
            Enemies foe = Assert.Single(before.Except(pool));
            Assert.True(foe.Health <= 0);
            return foe;
        }

        [Fact]
        public void EnemyRoomFightsToTheEndAndRewardsThePlayer()
        {
            PC player = Fighter();
            Enemies foe = FightIn<Map.EnRoom>(() => Map.enemies.list);
            Assert.Equal(foe.XPtoGive, player.XP);
            Assert.Equal(25 + foe.Gold, player.Money);
            string screen = Output();
            Assert.Contains("Hero", screen);
            // The battle opens at distance 25, the same value the turn tests pass to Battlefield.
            Assert.Contains("Distance: 25", screen);
            Assert.Contains(foe.name, screen);
            Assert.Contains("You have gained " + foe.XPtoGive + " experience", screen);

            // A beaten player gets no rewards and no respite.
            player.Health = 1;
            Goblin goblin = new Goblin();
            // The goblin gets the same agility value of 25 that gives Fighter 90 hits in 100, so
            // it can finish a player left on 1 health.
            goblin.atributes[1] = 25;
            Keys(Down, Enter, Down, Enter, Enter);
            Program.Battle(player, goblin);
            // XP and money must still be what the first, won fight left.
            Assert.Equal((foe.XPtoGive, 25 + foe.Gold), (player.XP, player.Money));
            Assert.Contains("You have been defeated", Output());
            // Substring skips the text written before this battle, so only the lost battle's
            // output is checked.
            Assert.DoesNotContain("The cavern is now empty", Output().Substring(screen.Length));
        }

        [Fact]
        public void EliteRoomFightsAnEarthElemental()
        {
            PC player = Fighter();
            // Elite rooms draw their foe from the elites pool rather than the common enemies.
            Enemies foe = FightIn<Map.ElRoom>(() => Map.elites.list);
            Assert.Equal("Earth elemental", foe.name);
            Assert.Equal(25 + foe.Gold, player.Money);
        }

        [Fact]
        public void TurnPassesOnlyOnAMoveOrALandedAction()
        {
            PC player = NewPlayer();
            Goblin goblin = new Goblin();
            Program.enemy = goblin;
            Battlefield field = new Battlefield(25);
            // At distance 25 the first entry fails with the too-far message, and the fourth entry
            // describes the foe; neither passes the turn.
            Keys(Enter);
            Assert.False(player.TakeTurn(field, player, goblin));
            Keys(Down, Down, Down, Enter);
            Assert.False(player.TakeTurn(field, player, goblin));
            Assert.Contains("You are too far away", Output());
            Assert.Contains("His helm is Ragged Hood", Output());

            // Moving closer lands and passes the turn, taking the distance from 25 to 20.
            Keys(Down, Enter);
            Assert.True(player.TakeTurn(field, player, goblin));
            Assert.Equal(20, field.distance);
            Assert.True(goblin.TakeTurn(field, player, goblin));
            // The goblin's move closes 5 plus a third of its atributes[4], rounded down; for
            // example a value of 6 would leave 20 - 5 - 2 = 13.
            Assert.Equal(15 - goblin.atributes[4] / 3, field.distance);

            // At -1 a move closer fails with the too-close message, while the attack entry now
            // lands and passes the turn.
            field.distance = -1;
            Keys(Down, Enter);
            Assert.False(player.TakeTurn(field, player, goblin));
            Assert.Contains("You are too close", Output());
            Keys(Enter);
            Assert.True(player.TakeTurn(field, player, goblin));
        }

        [Fact]
        public void SpellsCostEnergyAndBackKeepsTheTurn()
        {
            PC player = NewPlayer();
            Goblin goblin = new Goblin();
            Program.enemy = goblin;
            Battlefield field = new Battlefield(25);
            int health = goblin.Health;
            // The first spell costs 6 energy, taking 30 to 24, and deals 30 damage to the goblin.
            Keys(Down, Down, Enter, Enter);
            Assert.True(player.TakeTurn(field, player, goblin));
            Assert.Equal((24, health - 30), (player.Energy, goblin.Health));

            // Heal gives back 3 x (2 x 5 + 5) = 45, up to the 102 of max health.
            player.Health = 80;
            Keys(Down, Down, Enter, Down, Enter);
            Assert.True(player.TakeTurn(field, player, goblin));
            // Heal costs 10 energy, 24 to 14, and 80 + 45 is capped at 102.
            Assert.Equal((14, 102), (player.Energy, player.Health));

            Keys(Down, Down, Enter, Down, Down, Enter);
            Assert.False(player.TakeTurn(field, player, goblin));
            Assert.Contains("You don't have enough energy", Output());
            // The third spell is refused at 14 energy, and strength stays at the 10 that NewPlayer
            // gives it.
            Assert.Equal(10, player.Atributes[0]);

            player.Energy = 30;
            Keys(Down, Down, Enter, Down, Down, Enter, Enter, Enter);
            Assert.True(player.TakeTurn(field, player, goblin));
            // At 30 energy it costs 20 and raises strength from 10 to 12; the two extra Enters get
            // past its messages.
            Assert.Equal((10, 12), (player.Energy, player.Atributes[0]));

            // The fourth entry of the spell menu goes back, so the turn is kept and no energy is
            // spent.
            Keys(Down, Down, Enter, Down, Down, Down, Enter);
            Assert.False(player.TakeTurn(field, player, goblin));
            Assert.Equal(10, player.Energy);
        }
    }
}
