/*
 * Builds armor pieces and keeps every one in a shared static list that characters refer to by
 * index. MakeArmor is the entry point: the private constructor rolls stats from power and the
 * owner's index 5 attribute, then adds the upcoming index to the owner's Ownedarmors. MakeArmor
 * then appends the piece and can put that same index into the owner's WieldedArmor slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Arena
{
    class Armor
    { //When you create an armor you have to declare its slot
        //helm 0
        //body 1
        //gauntlets 2
        //boots 3
        public string name;
        public int power; //armors can grow
        public int DamageReduction = 0;
        public int MovePenalty = 0;
        public int slot;
        int upgraded = 0;
        /// <summary>
        /// A piece's position in this list is how characters refer to it.
        /// </summary>
        public static List<Armor> armors = new List<Armor>();//list of all the armors

        private Armor(Character character, int slot, string name = "", int power = 0)//passing the owner, type
        {
            if(name=="") name = "DEBUG ARMOR add name randomizer";
            this.name = name;
            this.slot = slot;
            this.power = power;
            CreateArmor(character);
            // Runs before MakeArmor appends the piece, so armors.Count here is exactly the index
            // the piece is about to get.
            Obtain(character);
        }
        public static void MakeArmor(Character character, int slot, int power = 0, string name = "", bool AutoEquip = false)
        {
            armors.Add(new Armor(character, slot, name, power));
            // Count - 1 is the index the line above just added.
            if(AutoEquip) character.WieldedArmor[slot] = (armors.Count - 1);
        }
        public void armorstats()
        {
            if (slot == 0) BasicFunctions.WriteDescription("This is a helm");
            if (slot == 1) BasicFunctions.WriteDescription("This is a body piece");
            if (slot == 2) BasicFunctions.WriteDescription("These are gauntlets");
            if (slot == 3) BasicFunctions.WriteDescription("These are boots");
            BasicFunctions.WriteDescription("Name: "+name);
            BasicFunctions.WriteDescription("Power: " + power);
            BasicFunctions.WriteDescription("Damage reduction: " + DamageReduction);
            BasicFunctions.WriteDescription("Move penalty: " + MovePenalty);
            Console.ReadKey();
        }
        public void Upgrade()
        {
            DamageReduction += (0 / (upgraded + 1));
            upgraded++;
        }
        public void Obtain(Character character)
        {
            character.Ownedarmors.Add(armors.Count);

        }
        void CreateArmor(Character character)
        {
            Random rng = new Random();
            int currpow = power;
            // Each pass spends one point of power: a coin flip adds 5 damage reduction or lowers
            // MovePenalty by 1. Power 0 or below, as for Goblin's -1 pieces, gives no stats.
            // rng.Next(18) returns 0..17, so index 5 at 4 grants a bonus pass with chance 4 in 18,
            // and that pass also raises power. With power 2 and no bonus, damage reduction ends at
            // 0, 5 or 10.
            while (currpow > 0)
            {
                if (rng.Next(2) == 0)
                {
                    DamageReduction += 5;
                }
                else
                {
                    MovePenalty--;
                }
                if (rng.Next(18) < character.atributes[5])
                {
                    currpow++;
                    power++;
                }
                currpow--;
            }
        }
        void CreateArmor(PC character)
        {
            Random rng = new Random();
            int currpow = power;
            while (currpow > 0)
            {
                if (rng.Next(2) == 0)
                {
                    DamageReduction += 5;
                }
                else
                {
                    MovePenalty--;
                }
                if (rng.Next(18) < character.Atributes[5])
                {
                    currpow++;
                    power++;
                }
                currpow--;
            }
        }
        public void Destroyed(Character owner, int index)
        {
            armors.RemoveAt(index);
            owner.Ownedarmors.Remove(index);
        }
    }
}
