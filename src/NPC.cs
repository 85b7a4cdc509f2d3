/*
 * Gives non-player fighters a fixed turn: attack when close, otherwise close the distance.
 */
using System;

namespace Arena
{
    class NPC : Character
    {
        public NPC()
        {
        }
        public override bool TakeTurn(Battlefield battlefield, PC player, Enemies enemy)
        {
            // Distance under 2 is melee range, the same limit the player's attack uses. Moving
            // subtracts 5 plus the enemy's index 4 / 3: from 25 with 6 it drops to 18, and it can
            // go below zero.
            if (battlefield.distance < 2)
            {
                BasicFunctions.WriteDescription("The enemy attacks", ConsoleColor.Gray);
                BattleActions.AtackMelee(enemy, player);
            }
            else
            {
                BasicFunctions.WriteDescription("The enemy moves closer", ConsoleColor.Gray);
                battlefield.distance -= (5 + (enemy.atributes[4] / 3));
            }
            // Always true, so an enemy turn always ends after one action.
            return true;
        }
        /// <summary>
        /// Does nothing here; Enemies overrides it.
        /// </summary>
        public override void TakeDamage(int damage)
        {

        }
        public void PrintNPC()
        {
            BasicFunctions.WriteDescription("You are battling " + name);
            BasicFunctions.WriteDescription("He seems to have " + Health + " HP left");
            BasicFunctions.WriteDescription("He is wielding " + Weapon.weapons[WieldedWeapon].name);
            if (WieldedArmor[0] != -1) BasicFunctions.WriteDescription("His helm is " + Armor.armors[WieldedArmor[0]].name);
            if (WieldedArmor[1] != -1) BasicFunctions.WriteDescription("His body armor is " + Armor.armors[WieldedArmor[1]].name);
            if (WieldedArmor[2] != -1) BasicFunctions.WriteDescription("His gauntlets are " + Armor.armors[WieldedArmor[2]].name);
            if (WieldedArmor[3] != -1) BasicFunctions.WriteDescription("His boots are " + Armor.armors[WieldedArmor[3]].name);
        }
    }
}
