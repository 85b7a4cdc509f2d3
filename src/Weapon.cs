/*
 * Keeps every weapon in one static list, and characters refer to weapons by their position in it:
 * OwnedWeapons and WieldedWeapon hold indices. MakeWeapon is the only way to create a weapon. The
 * constructor names the weapon, rolls its stats from power and registers it with the character
 * before the list Add runs.
 */
using System;
using System.Collections.Generic;
namespace Arena
{
    class Weapon
    {
        public static List<Weapon> weapons = new List<Weapon>();
        public string name;
        public int power;
        public int damage;
        public int ToHitBonus;
        int HandSlots = 1;
        int upgraded;
        int Range;
        /// <summary>
        /// Obtain runs inside the constructor, before MakeWeapon adds the weapon, so weapons.Count
        /// at that moment equals the index the new weapon will get.
        /// </summary>
        private Weapon(Character character,  int power = 0, string name = "")
        {
            if (name == "")
            {
                name = "DEBUG WEAPON add name randomizer";
            }
            this.name = name;
            this.power = power;
            RandomizeStats(character);
            Obtain(character);
        }
        public static void MakeWeapon(Character character, int power = 0, string name = "", bool AutoEquip = false)
        {
            weapons.Add(new Weapon(character, power, name));
            if (AutoEquip)
            {
                // Count - 1 is the index of the weapon just added.
                character.WieldedWeapon = weapons.Count-1;
            }
        }
        public void WeaponStats()
        {
            BasicFunctions.WriteDescription("Name: " + name + "\n" + "Power: " + power + "\n" + "Damage: " + damage + "\n" + "Bonus to hit rolls: " + ToHitBonus, ConsoleColor.Gray);
            if (HandSlots == 1)
            {
                BasicFunctions.WriteDescription("This weapon is onehanded", ConsoleColor.White);
            }
            else
            {
                BasicFunctions.WriteDescription("This weapon is twohanded", ConsoleColor.White);
            }
        }
        public void Upgrade()
        {
            damage = damage + 0 / (upgraded + 1);
            upgraded++;
        }
        public void Obtain(Character character)
        {
            character.OwnedWeapons.Add(weapons.Count);
        }
        /// <summary>
        /// Spends one power point per loop. Each point adds 2 damage or 1 to-hit with equal odds.
        /// When rand.Next(31), a value from 0 to 30, is below atributes[5], a point is given back
        /// and the weapon's power rises by one. With atributes[5] = 0, power 3 gives exactly three
        /// rolls, for example 4 damage and 1 to-hit.
        /// </summary>
        private void RandomizeStats(Character character)
        {
            Random rand = new Random();
            int power = this.power;
            while (power > 0)
            {
                if (rand.Next(2) == 0)
                {
                    damage = damage + 2;
                }
                else
                {
                    ToHitBonus++;
                }
                if (rand.Next(31) < character.atributes[5])
                {
                    power++;
                    this.power++;
                }
                power--;
            }
        }
        /// <summary>
        /// Takes the weapon out of the shared list by index and removes that same index from the
        /// owner's owned weapons.
        /// </summary>
        public void Destroyed(Character owner, int index)
        {
            weapons.RemoveAt(index);
            owner.OwnedWeapons.Remove(index);

        }
    }
}
