/*
 * Defines spells a PC casts on an enemy. Each spell's Effect first checks the caster's Energy. If
 * there is enough, it spends EnergyCost, applies its effect and returns true. Otherwise it shows a
 * red message, changes nothing and returns false.
 */
using System;
namespace Arena
{
    abstract class Spell
    {
        public int EnergyCost;
        public string name;
        public abstract bool Effect(PC caster, Enemies target);

    }
    class Fireball : Spell
    {
        public Fireball()
        {
            EnergyCost = 6;
            name = "Fireball";
        }
        public override bool Effect(PC caster, Enemies target)
        {
            // Energy equal to the cost is enough and leaves 0.
            if (caster.Energy >= EnergyCost)
            {
                caster.Energy = caster.Energy - EnergyCost;
                // The HUD is redrawn after energy is spent but before the damage lands.
                BasicFunctions.HUD(caster, target);
                // Damage is 6 times Atributes[3]. With Atributes[3] = 4, the target takes 24 and
                // the message prints the same 24.
                target.TakeDamage(6 * caster.Atributes[3]);
                BasicFunctions.WriteDescription(target.name + " was hit by magical force for " + 6 * caster.Atributes[3] + " HP", ConsoleColor.Gray);
                return true;
            }
            else
            {
                BasicFunctions.WriteDescription("You don't have enough energy", ConsoleColor.Red);
                return false;
            }

        }
    }
    class Heal : Spell
    {
        public Heal()
        {
            EnergyCost = 10;
            name = "Heal";
        }
        public override bool Effect(PC caster, Enemies target)
        {
            if (caster.Energy >= EnergyCost)
            {
                caster.Energy = caster.Energy - EnergyCost;
                BasicFunctions.HUD(caster, target);
                // Healing is passed to TakeDamage as negative damage of 3 × (2 × Atributes[2] +
                // Atributes[5]). With values 3 and 2, that is 3 × 8 = 24, so the call is
                // TakeDamage(-24).
                caster.TakeDamage(-3 * (caster.Atributes[2] * 2 + caster.Atributes[5]));
                BasicFunctions.WriteDescription(caster.name + " was healed by divine power for " + 3 * (caster.Atributes[2] * 2 + caster.Atributes[5]) + " HP", ConsoleColor.Gray);
                return true;
            }
            else
            {
                BasicFunctions.WriteDescription("You don't have enough energy", ConsoleColor.Red);
                return false;
            }

        }
    }
    class DivineBoon : Spell
    {
        public DivineBoon()
        {
            EnergyCost = 20;
            name = "Divine Boon";
        }
        public override bool Effect(PC caster, Enemies target)
        {
            if (caster.Energy >= EnergyCost)
            {
                caster.Energy = caster.Energy - EnergyCost;
                // Unlike the other spells, this one does not redraw the HUD; its whole effect is
                // the SetAtributes(2) call.
                caster.SetAtributes(2);
                BasicFunctions.WriteDescription(caster.name + " was empowered by the gods", ConsoleColor.Green);
                return true;
            }
            else
            {
                BasicFunctions.WriteDescription("You don't have enough energy", ConsoleColor.Red);
                return false;
            }

        }
    }
}
