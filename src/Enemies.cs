/*
 * Enemies adds a floor, XP and gold rewards and a HUD redraw on damage to the NPC turn logic;
 * Goblin rolls random attributes, auto-equips its gear and derives its health and melee damage.
 */
namespace Arena
{
    class Enemies : NPC
    {
        public int floor;
        public int XPtoGive;
        public int Gold;

        public Enemies()
        {
        }

        public override void TakeDamage(int damage)
        {
            Health -= damage;
            // Redraws the HUD with this enemy so its bars follow every hit.
            BasicFunctions.HUD(Program.player, this);
        }
    }

    class Goblin : Enemies
    {
        public Goblin()
            : base()
        {
            name = "goblin";
            atributes[0] = 3 + BasicFunctions.MyRandom(0, 2);
            atributes[1] = 4 + BasicFunctions.MyRandom(0, 1);
            atributes[2] = 1 + BasicFunctions.MyRandom(0, 2);
            atributes[3] = BasicFunctions.MyRandom(0, 3);
            atributes[4] = 4 + BasicFunctions.MyRandom(0, 3);
            // Index 5 (0..10) only affects the bonus rolls in weapon and armor creation.
            atributes[5] = BasicFunctions.MyRandom(0, 10);
            Weapon.MakeWeapon(this, 5, "Shabby dagger", true);
            Armor.MakeArmor(this, 0, 2, "Ragged Hood", true);
            Armor.MakeArmor(this, 1, 5, "Torn Tunic", true);
            // Power -1 skips every stat roll, so these slots are filled but add nothing.
            Armor.MakeArmor(this, 2, -1, "Nothing", true);
            Armor.MakeArmor(this, 3, -1, "Nothing", true);
            // MaxHealth is set before Health because the Health setter clamps to it. Melee damage
            // is the larger of index 0 / 2 and index 2 / 3: 4 and 2 give 2.
            MaxHealth = 50 + (atributes[2] / 2);
            Health = MaxHealth;
            meleeDmg = atributes[0] / 2;
            if (atributes[2] / 3 > meleeDmg) meleeDmg = atributes[2] / 3;
            floor = 1;
            level = floor;
            XPtoGive = 25 * floor;
            Gold = 25 * floor;
        }
    }
}
