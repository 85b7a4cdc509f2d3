/*
 * Rolls a floor-one enemy whose attributes are each a fixed base plus a MyRandom roll. It gets one
 * weapon, one real body armor in slot 1, and power -1 "Nothing" entries in the other three slots.
 */
namespace Arena
{
    class EarthElemental: Enemies
    {
        public EarthElemental()
        {
            name = "Earth elemental";

            atributes[0] = (6 + BasicFunctions.MyRandom(0, 4));//strength
            atributes[1] = (2 + BasicFunctions.MyRandom(0, 1));//dexterity
            atributes[2] = (8 + BasicFunctions.MyRandom(0, 2));//toughness
            atributes[3] = (3 + BasicFunctions.MyRandom(0, 0));//luck
            atributes[4] = (1 + BasicFunctions.MyRandom(0, 0));//intelect
            atributes[5] = (BasicFunctions.MyRandom(0, 5));//wisdom

            Weapon.MakeWeapon(this, 5, "Rock fist", true);
            Armor.MakeArmor(this, 0, -1, "Nothing", true);
            Armor.MakeArmor(this, 1, 20, "Abs of stone", true);
            Armor.MakeArmor(this, 2, -1, "Nothing", true);
            Armor.MakeArmor(this, 3, -1, "Nothing", true);

            // Toughness 9 gives 200 + 9/2 = 204 health.
            MaxHealth = 200 + atributes[2] / 2;
            Health = MaxHealth;

            // Melee damage is the larger of half strength and a third of toughness. Strength 8 and
            // toughness 9 give max(4, 3) = 4.
            meleeDmg = (atributes[0] / 2);
            if (atributes[2] / 3 > meleeDmg) meleeDmg = atributes[2] / 3;
            

            floor = 1;
            level = floor;
            XPtoGive = 100 * floor;
            Gold = 150 * floor;
        }
    }
}
