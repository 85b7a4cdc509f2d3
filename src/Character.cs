/*
 * Holds the base state and rules for every combatant: health, energy, experience, money, equipment
 * indices and six attributes. Property setters keep health and energy within limits and turn
 * enough experience into level-ups, while subclasses supply turns and damage handling.
 */
using System;
using System.Collections.Generic;

namespace Arena
{
    abstract class Character
    {
        private int money = 0;
        public string name = "";
        private int health = 0;
        public int MaxHealth = 0;
        private int energy = 0;
        public int MaxEnergy = 0;
        protected int XPtoLevel = 0;
        public int xp=0;
        protected int level = 0;
        /// <summary>
        /// Ownedarmors and OwnedWeapons hold indices into Armor.armors and Weapon.weapons, not the
        /// items themselves.
        /// </summary>
        public List<int> Ownedarmors = new List<int>();
        public int DamageReductionFromArmor = 0;
        /// <summary>
        /// Armor index per slot 0 to 3; -1 means empty, and the print methods skip those slots. The
        /// array holds zeros until a constructor fills it.
        /// </summary>
        public int[] WieldedArmor = new int[4];
        public int WieldedWeapon;
        public List<int> OwnedWeapons = new List<int>();
        public int[] atributes = new int[6];
        public int meleeDmg = 0;
        public List<Spell> KnownSpells = new List<Spell>();

        public int Money
        {
            get { return money; }
            set { money = value; }
        }

        public int Health
        {
            get { return health; }
            // Clamps only the top, so health can fall below zero; set MaxHealth before Health or
            // the value gets cut to the old maximum.
            set
            {
                if (value > MaxHealth)
                    health = MaxHealth;
                else
                    health = value;
            }
        }

        public int XP
        {
            get { return xp; }
            set
            {
                // Reaching level * 100 levels up. LevelUp raises level and assigns the remainder
                // back through this setter, which can level again: at level 1, setting 250 gives
                // level 2 with 150 XP.
                if (value >= level * 100)
                {

                    LevelUp(value);
                }
                else
                    xp = value;
            }
        }

        public int Energy
        {
            get { return energy; }
            set
            {
                if (value > MaxEnergy)
                {
                    energy = MaxEnergy;
                }
                else if (value < 0)
                {
                    energy = 0;
                }
                else
                    energy = value;
            }
        }

        void LevelUp(int xp)
        {
            // Attribute points always go to Program.player, whichever character levels up, and
            // SetAtributes keeps showing its menu until they are spent.
            Program.player.SetAtributes(5);
            level++;
            XP = xp - (level - 1) * 100;
        }

        /// <summary>
        /// Returns melee damage, first replacing it when set is true.
        /// </summary>
        public int AcessMeleeDMG(bool set = false, int toSet = 0)
        {
            if (set)
            {
                meleeDmg = toSet;
            }
            return meleeDmg;
        }

        public void PrintCharacter()
        {
                BasicFunctions.WriteDescription("You are battling " + name + "\n" + "He seems to have " + Health + " HP left" + "\nHe is wielding " + Weapon.weapons[WieldedWeapon].name, ConsoleColor.Gray);
        }

        public void PrintPlayer()
        {
                BasicFunctions.WriteDescription("You have " + Health + " HP left", ConsoleColor.Gray);


            BasicFunctions.WriteDescription("You are wielding " + Weapon.weapons[WieldedWeapon].name, ConsoleColor.Gray);
                if (WieldedArmor[0] != -1) BasicFunctions.WriteDescription("Your helm is " + Armor.armors[WieldedArmor[0]].name, ConsoleColor.Gray);
                if (WieldedArmor[1] != -1) BasicFunctions.WriteDescription("Your body armor is " + Armor.armors[WieldedArmor[1]].name, ConsoleColor.Gray);
                if (WieldedArmor[2] != -1) BasicFunctions.WriteDescription("Your gauntlets are " + Armor.armors[WieldedArmor[2]].name, ConsoleColor.Gray);
                if (WieldedArmor[3] != -1) BasicFunctions.WriteDescription("Your boots are " + Armor.armors[WieldedArmor[3]].name, ConsoleColor.Gray);
            
        }

        public abstract bool TakeTurn(Battlefield battlefield, PC player, Enemies enemy);

        public abstract void TakeDamage(int damage);
    }
}
