/*
 * Rolls a weak floor-one enemy from random attributes, with a lower health base and smaller
 * rewards than the other enemies shown.
 */
namespace Arena
{
    class GoblinArcher : Enemies
    {
        public GoblinArcher()
        {
            name = "goblin archer";

            atributes[0] = (2 + BasicFunctions.MyRandom(0, 2));//strength
            atributes[1] = (5 + BasicFunctions.MyRandom(0, 1));//dexterity
            // Toughness has no fixed base, so it comes entirely from the MyRandom roll.
            atributes[2] = (BasicFunctions.MyRandom(0, 2));//toughness
            atributes[3] = (1 + BasicFunctions.MyRandom(0, 3));//luck
            atributes[4] = (2 + BasicFunctions.MyRandom(0, 3));//intelect
            atributes[5] = (1 + BasicFunctions.MyRandom(0, 9));//wisdom

            Weapon.MakeWeapon(this, 5, "not a bow WOW", true);
            Armor.MakeArmor(this, 0, 2, "Ragged Hood", true);
            Armor.MakeArmor(this, 1, 5, "Torn Tunic", true);
            Armor.MakeArmor(this, 2, -1, "Nothing", true);
            Armor.MakeArmor(this, 3, -1, "Nothing", true);

            // Toughness 2 gives 100 + 2/2 = 101 health.
            MaxHealth = 100 + atributes[2] / 2;
            Health = MaxHealth;

            // Melee damage is the larger of half strength and a third of toughness. Strength 4 and
            // toughness 2 give max(2, 0) = 2.
            meleeDmg = (atributes[0] / 2);
            if (atributes[2] / 3 > meleeDmg) meleeDmg = atributes[2] / 3;



            floor = 1;
            level = floor;
            XPtoGive = 25 * floor;
            Gold = 25 * floor;
        }


    }
}
