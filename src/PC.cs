/*
 * Defines the player: an attribute holder that keeps derived stats in step with every change, and
 * the PC class that runs character creation and the player's battle turn. NewGame runs inside the
 * constructor, before Program.player refers to this object, so attribute writes there only store
 * values and the stats are computed directly afterwards. Later changes, such as at level-up, go
 * through the indexer and update Program.player's melee damage, health and energy.
 */
using System;
using System.Linq;

namespace Arena
{
    class PlayerAtributes
    {
        public int[] arr = new int[6];
        public int this[int i]
        {
            get
            {
                return arr[i];
            }
            set
            {
                // Removes the old values' contributions, stores the new value, then adds them
                // back: melee damage as the larger of index 0 / 2 and index 2 / 3, health and its
                // maximum by index 2 / 2, energy and its maximum by index 3 * 2. Index 2 going
                // from 5 to 6 changes health by -2 then +3, a net +1.
                if (Program.player != null)
                {
                    if (arr[0] / 2 > arr[2] / 3)
                        Program.player.meleeDmg -= arr[0] / 2;
                    else
                        Program.player.meleeDmg -= arr[2] / 3;
                    Program.player.MaxHealth -= arr[2] / 2;
                    // Current health drops with its maximum through TakeDamage, which also redraws
                    // the HUD.
                    Program.player.TakeDamage(arr[2] / 2);
                    Program.player.MaxEnergy -= arr[3] * 2;
                    Program.player.Energy -= arr[3] * 2;
                    arr[i] = value;
                    if (arr[0] / 2 > arr[2] / 3)
                        Program.player.meleeDmg += arr[0] / 2;
                    else
                        Program.player.meleeDmg += arr[2] / 3;
                    // Maximums rise before current values, because the Health and Energy setters
                    // clamp to the maximum and would cut the restored amount.
                    Program.player.MaxHealth += arr[2] / 2;
                    Program.player.MaxEnergy += arr[3] * 2;
                    Program.player.TakeDamage(-arr[2] / 2);
                    Program.player.Energy += arr[3] * 2;
                }
                else
                {
                    // With no player yet, only the value is stored and no stats change.
                    arr[i] = value;
                }
            }
        }
    }
    class PC : Character
    {
        public PlayerAtributes Atributes = new PlayerAtributes();//kinda forces you to use set atributes = wanted value
        /// <summary>
        /// Random start position 0..4; Main sets both to 0..5 again for each map.
        /// </summary>
        public int gridx = BasicFunctions.MyRandom(0, 4);
        public int gridy = BasicFunctions.MyRandom(0, 4);
        /// <summary>
        /// Creation is interactive: the constructor reads the name and asks for attribute points on
        /// the console.
        /// </summary>
        public PC()
        {
            NewGame();
        }

        public void DebugMoarItems()
        {
            Weapon.MakeWeapon(this, 100, "Debugging Spear");
            Armor.MakeArmor(this, 1, 100, "DEBUG Armor of OPinnes");
            Armor.MakeArmor(this, 0, 100, "DEBUG Helm of Headbutting");
            Armor.MakeArmor(this, 2, 100, "DEBUG Gauntlets of SMASHING");
            Armor.MakeArmor(this, 3, 100, "DEBUG Boots of Buttkicking");
        }

        public void PrintAtributes()
        {
            BasicFunctions.WriteDescription("Strenght: " + Atributes[0] + "\nPerception: " + Atributes[1] + "\nEndurance: " + Atributes[2] + "\nIntelect: " + Atributes[3] + "\nAgility: " + Atributes[4] + "\nLuck: " + Atributes[5], ConsoleColor.Gray);
        }

        public void SetAtributes(int toSet)
        {
            // Loops until toSet points are spent. Each pass redraws the pane, and picking an
            // attribute already at 25 spends nothing, so the menu simply asks again.
            while (toSet != 0)
            {
                BasicFunctions.ClearDescription();
                BasicFunctions.WriteDescription("You can still increase " + toSet + " atributes", ConsoleColor.Gray);
                PrintAtributes();
                // Choose returns 1..6, matching attribute indices 0..5.
                switch (BasicFunctions.Choose("   Strenght\n   Perception\n   Endurance\n   Intelect\n   Agility\n   Luck", 6))
                {
                    case 1:
                        if (Atributes[0] < 25)
                        {
                            Atributes[0] += 1;
                            toSet--;
                        }
                        break;
                    case 2:
                        if (Atributes[1] < 25)
                        {
                            Atributes[1] += 1;
                            toSet--;
                        }
                        break;
                    case 3:
                        if (Atributes[2] < 25)
                        {
                            Atributes[2] += 1;
                            toSet--;
                        }
                        break;
                    case 4:
                        if (Atributes[3] < 25)
                        {
                            Atributes[3] += 1;
                            toSet--;
                        }
                        break;
                    case 5:
                        if (Atributes[4] < 25)
                        {
                            Atributes[4] += 1;
                            toSet--;
                        }
                        break;
                    case 6:
                        if (Atributes[5] < 25)
                        {
                            Atributes[5] += 1;
                            toSet--;
                        }
                        break;
                }
            }
        }

        public void NewGame()
        {
            //clear the console and prepare the ui for the char making
            Console.Clear();
            Console.WriteLine("Tell me what is your name");
            name = Console.ReadLine();
            meleeDmg = 0; // resetting melee damage
            BasicFunctions.DrawMenus();
            
            // setting atributes, temporarily set to 5 for all
            for (int i = 0; i < Atributes.arr.Length; i++)
            {
                // Program.player is still null here, so these writes only store values.
                Atributes[i] = 5;
            }
            // Five points are spent on top of 5 in each attribute.
            SetAtributes(5);
            // resseting armor slots
            for (int i = 0; i < WieldedArmor.Length; i++)
            {
                WieldedArmor[i] = -1;
            }
            // Empty markers, set before the starting items below are created.
            WieldedWeapon = -1;
            // starting level is 1
            level = 1;
            /* ## DEBUGGING armor at beggining
             */
            Weapon.MakeWeapon(this, 1, "Training sword", true);
            Armor.MakeArmor(this, 1, 10, "Debuggers armor", true);
            Armor.MakeArmor(this, 2, 10, "Gauntlets of bug squashing", true);
            Armor.MakeArmor(this, 3, 10, "Boots of bug kicking", true);
            Armor.MakeArmor(this, 0, 10, "Bugproof helm", true);
            // calculating charachter stats based on atributes
            MaxHealth = 100 + (Atributes[2] / 2);
            Health = MaxHealth;
            MaxEnergy = 20 + (Atributes[3] * 2);
            Energy = MaxEnergy;
            // Same rule the attribute indexer keeps up later: the larger of index 0 / 2 and index
            // 2 / 3.
            meleeDmg = Atributes[0] / 2;
            if (Atributes[2] / 3 > meleeDmg) meleeDmg = Atributes[2] / 3;
            DebugMoarItems();
            Fireball fireball1 = new Fireball();
            Heal heal1 = new Heal();
            DivineBoon boon1 = new DivineBoon();
            KnownSpells.Add(fireball1);//all kown spells are known by deafault
            KnownSpells.Add(heal1);
            KnownSpells.Add(boon1);
            // starting with 5 gold per point in luck
            Money = 5 * Atributes[5];
        }

        /// <summary>
        /// Returns true when the action used the turn; Battle keeps the same actor when it gets
        /// false.
        /// </summary>
        public override bool TakeTurn(Battlefield battlefield, PC player, Enemies enemy)
        {
            bool chooseAgain = true;
            switch (BasicFunctions.Choose("   Attack up-close\n   Move closer\n   Use magic\n   Observe enemy", 4))
            {
                case 1:
                    // Attacking works only at distance under 2; otherwise the menu comes back.
                    if (battlefield.distance < 2)
                    {
                        BattleActions.AtackMelee(player, enemy);
                        chooseAgain = false;
                    }
                    else
                    {
                        chooseAgain = true;
                        BasicFunctions.WriteDescription("You are too far away", ConsoleColor.Red);
                    }
                    break;
                case 2:
                    // Moves by index 4, so 5 from 25 leaves 20; once distance is negative the move
                    // is refused.
                    if (battlefield.distance >= 0)
                    {
                        chooseAgain = false;
                        battlefield.distance -= player.Atributes[4];
                    }
                    else
                    {
                        BasicFunctions.WriteDescription("You are too close", ConsoleColor.Red);
                        chooseAgain = true;
                    }
                    break;
                case 3:
                    // Lists each known spell plus Back; Choose is 1-based, so after subtracting 1
                    // the value equals KnownSpells.Count for Back.
                    string menu = "";
                    for (int i = 0; i < KnownSpells.Count; i++)
                    {
                        menu += "   ";
                        menu += KnownSpells[i].name;
                        menu += "\n";
                    }
                    menu += "   Back\n";
                    int spell = BasicFunctions.Choose(menu, KnownSpells.Count + 1)-1;
                    // The turn is used only when the spell's Effect returns true.
                    if (spell == KnownSpells.Count) chooseAgain = true;
                    else chooseAgain = !KnownSpells[spell].Effect(player, enemy);
                    break;
                case 4:
                    // Observing leaves chooseAgain true, so it costs no turn.
                    enemy.PrintNPC();
                    break;
            }
            return !chooseAgain;
        }

        public override void TakeDamage(int damage)
        {
            // Negative damage heals, which the attribute indexer relies on; the Health setter caps
            // the result at MaxHealth.
            Health -= damage;
            if (Program.enemy != null)
            {
                BasicFunctions.HUD(this, Program.enemy);
            }
            else
            {
                BasicFunctions.HUD(this);
            }
        }
    }
}
