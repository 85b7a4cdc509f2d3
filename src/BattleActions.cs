/*
 * Resolves one melee swing between the player and another character, printing the outcome and
 * applying damage. The two overloads do the same math and differ only in reading attributes
 * through the player's indexer or a plain array.
 */
using System;
using System.Linq;

namespace Arena
{
    class BattleActions
    {
        public static void AtackMelee(Character atacker, PC atacked)
        {
            // Chance is (attacker index 1 minus target index 4) times 25, floored at 0, plus the
            // weapon bonus, then clamped to 10..90. The roll is 0..100 inclusive: a difference of
            // 1 with no bonus gives 25, a hit on 26 of 101 rolls.
            double ToHit = ((atacker.atributes[1] - atacked.Atributes[4]) * 25);
            if (ToHit < 0) ToHit = 0;
            ToHit += Weapon.weapons[atacker.WieldedWeapon].ToHitBonus;
            if (ToHit < 10) ToHit = 10;
            if (ToHit > 90) ToHit = 90;
            if (BasicFunctions.MyRandom(0, 100) <= ToHit)
            {
                int dam = BasicFunctions.MyRandom(0, 10);
                // Damage is melee damage plus 0..10 plus weapon damage, reduced by armor as a
                // percent with integer division: 12 against 25 gives 12 * 75 / 100 = 9. The
                // message and the applied damage use the same roll.
                BasicFunctions.WriteDescription(atacked.name + " was hit for " + ((dam + atacker.AcessMeleeDMG() + Weapon.weapons[atacker.WieldedWeapon].damage) * (100 - atacked.DamageReductionFromArmor) / 100) + " damage");
                atacked.TakeDamage((atacker.AcessMeleeDMG() + dam + Weapon.weapons[atacker.WieldedWeapon].damage) * (100 - atacked.DamageReductionFromArmor) / 100);

            }
            else
            {
                BasicFunctions.WriteDescription("Missed", ConsoleColor.Red);
            }

        }

        public static void AtackMelee(PC atacker, Character atacked)
        {
            double ToHit = ((atacker.Atributes[1] - atacked.atributes[4]) * 25);
            if (ToHit < 0) ToHit = 0;
            ToHit += Weapon.weapons[atacker.WieldedWeapon].ToHitBonus;
            if (ToHit < 10) ToHit = 10;
            if (ToHit > 90) ToHit = 90;
            if (BasicFunctions.MyRandom(0, 100) <= ToHit)
            {
                int dam = BasicFunctions.MyRandom(0, 10);
                BasicFunctions.WriteDescription(atacked.name + " was hit for " + ((dam+atacker.AcessMeleeDMG()+Weapon.weapons[atacker.WieldedWeapon].damage) * (100 - atacked.DamageReductionFromArmor) / 100) + " damage");
                atacked.TakeDamage((atacker.AcessMeleeDMG() + dam + Weapon.weapons[atacker.WieldedWeapon].damage) * (100 - atacked.DamageReductionFromArmor) / 100);
            }
            else
            {
                BasicFunctions.WriteDescription("Missed", ConsoleColor.Red);
            }

        }
    }
}
