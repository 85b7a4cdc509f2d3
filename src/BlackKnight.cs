/*
 * Builds the floor-one boss with fixed attributes and named gear. Each point of weakened lowers
 * strength, weapon power and 20 max health, and every two points lower dexterity. Rewards scale
 * with floor.
 */
namespace Arena
{
    class BlackKnight : Enemies
    {
        public BlackKnight(int weakened = 0)
        {
            name = "Black Knight";

            atributes[0] = 5-weakened;//strength
            // C# integer division truncates toward zero, so weakened -1 gives -1/2 = 0 and
            // dexterity stays 6.
            atributes[1] = 6-weakened/2;//dexterity
            atributes[2] = 6;//toughness
            atributes[3] = 4;//luck
            atributes[4] = 4;//intelect
            atributes[5] = 5;//wisdom
            Weapon.MakeWeapon(this, 15-weakened, "The Blackthorn", true);
            Armor.MakeArmor(this, 0, 10, "Dark helm of Desperation", true);
            Armor.MakeArmor(this, 1, 15, "Full plate mail of pure Darkness", true);
            Armor.MakeArmor(this, 2, 5, "Greaves of suffering", true);
            Armor.MakeArmor(this, 3, 5, "Boots of the Dark side", true);

            // Toughness is fixed at 6, so the base is 203. Weakened 4 gives 123 and weakened -1
            // gives 223.
            MaxHealth = 200 + atributes[2] / 2 - weakened*20;
            Health = MaxHealth;

            meleeDmg = (atributes[0] / 2);
            if (atributes[2] / 3 > meleeDmg) meleeDmg = atributes[2] / 3;



            floor = 1;
            level = floor;
            XPtoGive = 400 * floor;
            Gold = 450 * floor;
        }
    }
}
