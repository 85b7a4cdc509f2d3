/*
 * Checks the rooms and events outside combat by queuing menu keys, calling a room's OnRoomEnter,
 * an event's Effect or Program.Respite, and comparing the player's health, energy, money, gear and
 * attributes afterwards. Every test starts from NewPlayer or Fighter, which reset the shared game
 * state and seed the rng with 1, yet within a test each step builds on the stats that the step
 * before left behind. Where the game prints an amount that the test cannot fix in advance, such as
 * a price or an XP gain, the test parses it out of Output with a regex.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Arena.Tests.Terminal;

namespace Arena.Tests
{
    public class EventTests
    {
        [Fact]
        public void RestRoomSleepsOrLeaves()
        {
            PC player = NewPlayer();
            player.Health = 10;
            player.Energy = 0;
            Keys(Enter, Enter);
            new Map.ReRoom(1).OnRoomEnter(player);
            // Sleeping takes health from 10 to 61 and energy from 0 to 30.
            Assert.Equal((61, 30), (player.Health, player.Energy));
            // The third choice leaves the room, so the stats stay exactly as the rest left them.
            Keys(Down, Down, Enter, Enter);
            new Map.ReRoom(1).OnRoomEnter(player);
            Assert.Equal((61, 30), (player.Health, player.Energy));
        }

        [Fact]
        public void WeaponPracticeLevelsUpAndKeepsStatsInStep()
        {
            PC player = NewPlayer();
            // Two points to strength, two to endurance, one to intellect.
            Keys(Down, Enter, Enter, Enter, Down, Down, Enter, Down, Down, Enter, Down, Down, Down, Enter, Enter);
            new Map.ReRoom(1).OnRoomEnter(player);
            // The XP the practice printed is parsed from the output, because the test has no fixed
            // figure for it.
            int gained = int.Parse(Regex.Match(Output(), @"You obtained (\d+) XP").Groups[1].Value);
            // The level-up uses 100 XP, and only the rest is kept.
            Assert.Equal(gained - 100, player.XP);
            Assert.Equal(new[] { 12, 5, 7, 6, 5, 5 }, player.Atributes.arr);
            Assert.Equal((103, 103), (player.MaxHealth, player.Health));
            Assert.Equal((32, 32), (player.MaxEnergy, player.Energy));
            // A melee damage of 6 at strength 12 and of 2 at strength 5 in NewGameTests both fit
            // half the strength, rounded down.
            Assert.Equal(6, player.meleeDmg);
        }

        [Fact]
        public void FountainDrinkMakesIllRestHealsLeaveDoesNothing()
        {
            PC player = NewPlayer();
            player.Energy = 0;
            Keys(Enter, Enter, Enter);
            new FountainEvent().Effect(player);
            // The first drink takes max energy to 35, energy from 0 to 10, and health from 102 to
            // 97.
            Assert.Equal((35, 10, 97), (player.MaxEnergy, player.Energy, player.Health));
            Keys(Enter, Down, Enter, Enter);
            new FountainEvent().Effect(player);
            // The second drink, which takes an extra choice, adds 5 to max energy and 10 to
            // energy, and costs 20 health.
            Assert.Equal((40, 20, 77), (player.MaxEnergy, player.Energy, player.Health));

            // Starting from 50 keeps either rest outcome, plus 30 or plus 10, under the maximum,
            // so both can be matched exactly.
            player.Health = 50;
            Keys(Down, Down, Enter, Enter);
            new FountainEvent().Effect(player);
            // The rest heals by one of two amounts, so either one is accepted.
            Assert.Contains(player.Health, new[] { 50 + 30, 50 + 10 });
            int health = player.Health;
            Keys(Down, Enter, Enter);
            new FountainEvent().Effect(player);
            Assert.Equal((40, 20, health), (player.MaxEnergy, player.Energy, player.Health));
        }

        [Fact]
        public void MerchantSellsForThePriceOrCursesOrCosts()
        {
            PC player = NewPlayer();
            player.Money = 1000;
            Keys(Enter, Enter, Enter, Enter);
            new Shop().Effect(player);
            // The price is read from the merchant's printed line, and a bought piece is added as
            // the last entry of the global weapon list.
            int price = int.Parse(Regex.Match(Output(), @"kost juu (\d+) ").Groups[1].Value);
            Assert.Equal(1000 - price, player.Money);
            Assert.Contains(Weapon.weapons.Count - 1, player.OwnedWeapons);
            Keys(Enter, Down, Enter, Enter, Enter, Enter);
            new Shop().Effect(player);
            MatchCollection prices = Regex.Matches(Output(), @"kost juu (\d+) ");
            // prices[1] is the second price printed since Reset, the armor's, because Output still
            // holds the whole first purchase.
            Assert.Equal(1000 - price - int.Parse(prices[1].Groups[1].Value), player.Money);
            Assert.Contains(Armor.armors.Count - 1, player.Ownedarmors);

            // A helmet with no gold: the curse, and the helmet is gone.
            player.Money = 0;
            int armors = Armor.armors.Count;
            Keys(Enter, Down, Enter, Enter, Enter, Enter);
            new Shop().Effect(player);
            // The list length is unchanged, so the helmet offered without gold is not kept in the
            // global armor list.
            Assert.Equal(armors, Armor.armors.Count);
            Assert.DoesNotContain(armors, player.Ownedarmors);
            // The curse takes energy from the 20 the player started with down to 18.
            Assert.Equal(18, player.Energy);

            // The same holds for a weapon offered without gold.
            int weapons = Weapon.weapons.Count;
            Keys(Enter, Enter, Down, Enter, Enter);
            new Shop().Effect(player);
            Assert.Equal(weapons, Weapon.weapons.Count);
            Assert.DoesNotContain(weapons, player.OwnedWeapons);

            Keys(Down, Enter, Enter);
            new Shop().Effect(player);
            // This choice costs 10 energy, taking 18 to 8.
            Assert.Equal(8, player.Energy);
            Keys(Down, Down, Enter, Enter);
            new Shop().Effect(player);
            // The third choice costs 5 health, taking 102 to 97.
            Assert.Equal(97, player.Health);
        }

        [Fact]
        public void BossBranchesFightTheirKnightAndDescend()
        {
            (string[] keys, int health)[] branches =
            {
                (new[] { Down, Enter }, 203),
                (new[] { Enter, Enter, Enter, Down, Down, Enter, Enter }, 123),
                (new[] { Enter, Down, Down, Enter, Enter }, 223),
            };
            // Each branch is played by a fresh Fighter, because Reset puts Descend back to false
            // and empties the output for the next check.
            foreach ((string[] keys, int health) in branches)
            {
                PC player = Fighter();
                Keys(keys);
                Keys(Fight);
                new Map.BossRoom(1).OnRoomEnter(player);
                // The knight's full health, written as health/health, tells which branch was
                // fought.
                Assert.Contains(health + "/" + health, Output());
                Assert.True(Program.Descend);
            }
        }

        [Fact]
        public void RespiteEquipsThePiecePickedAndCancelLeaves()
        {
            PC player = NewPlayer();
            Keys(Down, Enter, Down, Enter, Down, Enter, Down, Enter, Enter);
            Program.Respite(player);
            // The keys pick the second helm in the armor menu and equip it, then leave.
            Assert.Equal("DEBUG Helm of Headbutting", Armor.armors[player.WieldedArmor[0]].name);
            Keys(Down, Enter, Enter, Enter, Down, Enter, Down, Enter, Enter);
            Program.Respite(player);
            Assert.Equal("Debugging Spear", Weapon.weapons[player.WieldedWeapon].name);

            // Weapons, the sword, Examine (two keys), the sword again, Cancel, then Go further.
            Keys(Down, Enter, Enter, Enter, Enter, Enter, Enter, Enter, Enter, Down, Down, Enter, Enter);
            Program.Respite(player);
            Assert.Equal("Debugging Spear", Weapon.weapons[player.WieldedWeapon].name);
            // The same for the first helm; the last three keys stay unread, as the menu is left at once.
            Keys(Down, Enter, Down, Enter, Enter, Enter, Enter, Enter, Enter, Down, Down, Enter, Enter, Down, Enter, Enter);
            Program.Respite(player);
            // KeyAvailable confirms that the menu was left with keys still unread.
            Assert.True(System.Console.KeyAvailable);
            // Examine printed the first helm, but it was cancelled, so the second helm stays
            // equipped.
            Assert.Contains("Name: Bugproof helm", Output());
            Assert.Equal("DEBUG Helm of Headbutting", Armor.armors[player.WieldedArmor[0]].name);
        }
    }
}
