/*
 * Defines the encounters the player meets between battles, each shown as a titled description with
 * a numbered menu built from its choicesstring entries. Effect draws the screen, asks
 * BasicFunctions.Choose for a 1-based pick and applies the outcome to the PC, sometimes handing
 * off to a follow-up event whose Effect runs nested inside the parent's. Follow-up events do not
 * call Program.Respite; the top-level Shop, fountain and boss events call it after the nested call
 * returns. Every listed choice in the boss chain leads to Program.Battle with a BlackKnight whose
 * weakened value depends on the dialogue path. InvManage picks which owned weapon or armor piece
 * is equipped, using indices into the shared Weapon.weapons and Armor.armors lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Arena
{
    abstract class Events
    {
       
        public string name;
        public string description;
        /// <summary>
        /// EventsList compares this against its requested level; subclasses that never assign it,
        /// such as Rest and the boss events, keep the default 0.
        /// </summary>
        public int level;

        /// <summary>
        /// Each entry starts with three spaces and ends with a newline. Effect joins them in order
        /// into one Choose prompt and passes their count as the number of options, so case numbers
        /// follow list order starting at 1.
        /// </summary>
        public List<string> choicesstring = new List<string>();

        public Events() { }

        /// <summary>
        /// Runs the whole encounter for the given player, including input and any changes to
        /// health, energy, money or XP.
        /// </summary>
        public abstract void Effect(PC player);
    }
    class Rest : Events
    {
        public Rest()
        {
            name = "A quiet place";
            description = "This seems like an excellent place for a rest";

            choicesstring.Add("   Sleep\n");
            choicesstring.Add("   Weapon practice\n");
            choicesstring.Add("   Leave\n");
        }

        /// <summary>
        /// Offers healing, training XP or nothing. Unlike the other top-level events, it ends with
        /// a ReadKey pause rather than Program.Respite.
        /// </summary>
        public override void Effect(PC player)
        {
            BasicFunctions.DrawMenus();
            BasicFunctions.WriteDescription(name, ConsoleColor.Green);
            BasicFunctions.WriteDescription(description, ConsoleColor.Gray);

            string tmp = "";
            for(int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp,choicesstring.Count);
            switch(selected)
            {
                case 1:
                    //Sleep
                    BasicFunctions.WriteDescription("You have slept for a few hours and feel energetic like never before", ConsoleColor.Gray);
                    // Health is restored by passing a negated amount to TakeDamage. With MaxHealth
                    // 150, the call is TakeDamage(-75), half the maximum.
                    player.TakeDamage(-((int)(player.MaxHealth * 0.5)));
                    player.Energy = player.MaxEnergy;
                    // The HUD is redrawn so the restored health and the refilled energy show
                    // before the pause.
                    BasicFunctions.HUD(player);
                    break;
                case 2:
                    //train
                    int xp = BasicFunctions.MyRandom(150, 450);
                    BasicFunctions.WriteDescription("You don't feel like sleeping. Rather you prepare for upcoming dangers\nYou obtained " + xp + " XP", ConsoleColor.Gray);
                    // The rolled amount is added straight to XP; this method does no level-up
                    // check.
                    player.XP += xp;
                    break;
                case 3:
                    //leave
                    BasicFunctions.WriteDescription("This is no time to sleep. You must press on", ConsoleColor.Gray);
                    break;
            }

            Console.ReadKey();

        }

    }
    class Shop : Events
    {
        public Shop()
        {
            level = 1;
            name = "A goblin merchant?";
            description = "This next cave has a wonder of its own. A goblin smart enough to start running a businnes even among other races. He speaks common tongue though it is quite illegible. When he sees you his eyes brighten.\n\"Ouh, e hjumen, ker tu luk et maj weers\"";
            choicesstring.Add("   Buy something\n");
            choicesstring.Add("   \"Sorry what?\"\n");
            choicesstring.Add("   Rob him\n");
        }

        /// <summary>
        /// Opens the goblin shop. Buying hands off to Shop1A, talking costs energy, and robbing
        /// costs health. Each path then reaches Program.Respite.
        /// </summary>
        public override void Effect(PC player)
        {
            BasicFunctions.DrawMenus();
            BasicFunctions.HUD(player);
            BasicFunctions.WriteDescription(name, ConsoleColor.Green);
            BasicFunctions.WriteDescription(description, ConsoleColor.Gray);

            string tmp = "";
            for (int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp, choicesstring.Count);
            switch (selected)
            {
                case 1:
                    //Buy something
                    Shop1A next = new Shop1A();
                    next.Effect(player);
                    break;
                case 2:
                    //Sorry
                    BasicFunctions.WriteDescription("\"Jeej noder of thouz fensy tolkers. Listn aaj hev veers juu baaj kliir?\"\nYour conversation with him feels very exhausting, in the end you don't buy anything, yet you are really tired", ConsoleColor.Gray);
                    // Energy is reduced by a flat 10, with no lower bound applied in this method.
                    player.Energy-=10;
                    BasicFunctions.HUD(player);
                    break;
                case 3:
                    //Rob
                    BasicFunctions.WriteDescription("\"Dzust wot ju aar finking ju aar duing.\"\nWith these words he disappears alongside his merchandise in some white smoke. It seems little poisonous and you feel ill", ConsoleColor.Gray);
                    // A positive amount here is damage, in contrast to the negated healing calls
                    // elsewhere in this file.
                    player.TakeDamage(5);
                    break;
            }

            // This runs after any nested Shop1A call has returned, so a purchase and the respite
            // happen in that order.
            Program.Respite(player);

        }
    }
    class Shop1A : Events
    {
        public Shop1A()
        {
            level = 1;
            name = "A mediocre selection";
            description = "\"Jou whot aar juu gouing to baaj";
            choicesstring.Add("   Weapon\n");
            choicesstring.Add("   Helmet\n");
            choicesstring.Add("   Body armor\n");
            choicesstring.Add("   Gauntlets\n");
            choicesstring.Add("   Boots\n");
        }
        /// <summary>
        /// Each case makes one item with power MyRandom(2, 10), shows its stats and prices it at
        /// power times MyRandom(5, 8). Buying and refusing both end the offer. An unpaid or refused
        /// item is passed to Destroyed, while a paid one is left in place.
        /// </summary>
        public override void Effect(PC player)
        {
            BasicFunctions.WriteDescription(description, ConsoleColor.Gray);

            string tmp = "";
            for (int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp, choicesstring.Count);
            switch (selected)
            {
                case 1:
                    //Weapon
                    Weapon.MakeWeapon(player, (BasicFunctions.MyRandom(2, 10)), "", false);
                    Weapon.weapons[Weapon.weapons.Count - 1].WeaponStats();
                    // Example: power 6 with a multiplier of 7 prices the weapon at 42 gold.
                    int price = Weapon.weapons[Weapon.weapons.Count - 1].power * BasicFunctions.MyRandom(5, 8);
                    BasicFunctions.WriteDescription("\"Itz gonna kost juu " + price + " many juu hev it?\"\nYou have " + player.Money + " gold", ConsoleColor.Gray);

                    switch (BasicFunctions.Choose("   Buy\n   Don't buy", 2))
                    {
                        case 1:
                            //buy
                            if(player.Money>price)
                            {
                                player.Money -= price;
                                BasicFunctions.WriteDescription("\"Plezser duuing biznis wif juu\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            }
                            else
                            {
                                BasicFunctions.WriteDescription("\"Juu fink aajm sou stjupid? Aaj ken kaunt tu twajse thet nanber mejbii iiven frice\"\nHe curses you and disappears alongside everything he tried to sell you", ConsoleColor.Gray);
                                // The failed purchase costs 12 energy, and EnergyBar redraws only
                                // the energy display instead of the full HUD.
                                player.Energy -= 12;
                                BasicFunctions.EnergyBar(player);
                                // Destroyed gets the item and its own index, the last position, so
                                // it can be taken out of the player's possessions.
                                Weapon.weapons[Weapon.weapons.Count - 1].Destroyed(player, Weapon.weapons.Count - 1);
                            }
                            break;
                        case 2:
                            //don't buy
                            BasicFunctions.WriteDescription("\"Den whaaj du juu wejst enyans taajm?\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            Weapon.weapons[Weapon.weapons.Count - 1].Destroyed(player, Weapon.weapons.Count - 1);
                            break;
                    }
                    break;
                case 2:
                    // Slot 0 is the helmet. Cases 3, 4 and 5 repeat this block for slots 1, 2 and
                    // 3, the same slot order InvManage.Equip uses for chest pieces, gauntlets and
                    // boots.
                    Armor.MakeArmor(player, 0, (BasicFunctions.MyRandom(2, 10)), "", false);
                    Armor.armors[Armor.armors.Count - 1].armorstats();
                    // armcost is declared in this case and reused by cases 3 to 5. All cases of a
                    // C# switch share one scope, so the later cases only assign it.
                    int armcost = Armor.armors[Armor.armors.Count - 1].power * BasicFunctions.MyRandom(5, 8);
                    BasicFunctions.WriteDescription("\"Itz gonna kost juu " + armcost + " many juu hev it?\"\nYou have " + player.Money + " gold", ConsoleColor.Gray);

                    switch (BasicFunctions.Choose("   Buy\n   Don't buy", 2))
                    {
                        case 1:
                            //buy
                            if (player.Money > armcost)
                            {
                                player.Money -= armcost;
                                BasicFunctions.WriteDescription("\"Plezser duuing biznis wif juu\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            }
                            else
                            {
                                BasicFunctions.WriteDescription("\"Juu fink aajm sou stjupid? Aaj ken kaunt tu twajse thet nanber mejbii iiven frice\"\nHe curses you and disappears alongside everything he tried to sell you", ConsoleColor.Gray);
                                player.Energy -= 12;
                                BasicFunctions.EnergyBar(player);
                                Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            }
                            break;
                        case 2:
                            //don't buy
                            BasicFunctions.WriteDescription("\"Den whaaj du juu wejst enyans taajm?\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            break;
                    }
                    break;
                case 3:
                    Armor.MakeArmor(player, 1, (BasicFunctions.MyRandom(2, 10)), "", false);
                    Armor.armors[Armor.armors.Count - 1].armorstats();
                    // The body armor's price comes from its power times a new MyRandom(5, 8) roll,
                    // as in the helmet case.
                    armcost = Armor.armors[Armor.armors.Count - 1].power * BasicFunctions.MyRandom(5, 8);
                    BasicFunctions.WriteDescription("\"Itz gonna kost juu " + armcost + " many juu hev it?\"\nYou have " + player.Money + " gold", ConsoleColor.Gray);

                    switch (BasicFunctions.Choose("   Buy\n   Don't buy", 2))
                    {
                        case 1:
                            //buy
                            if (player.Money > armcost)
                            {
                                player.Money -= armcost;
                                BasicFunctions.WriteDescription("\"Plezser duuing biznis wif juu\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            }
                            else
                            {
                                BasicFunctions.WriteDescription("\"Juu fink aajm sou stjupid? Aaj ken kaunt tu twajse thet nanber mejbii iiven frice\"\nHe curses you and disappears alongside everything he tried to sell you", ConsoleColor.Gray);
                                player.Energy -= 12;
                                BasicFunctions.EnergyBar(player);
                                Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            }
                            break;
                        case 2:
                            //don't buy
                            BasicFunctions.WriteDescription("\"Den whaaj du juu wejst enyans taajm?\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            break;
                    }
                    break;
                case 4:
                    Armor.MakeArmor(player, 2, (BasicFunctions.MyRandom(2, 10)), "", false);
                    Armor.armors[Armor.armors.Count - 1].armorstats();
                    // The gauntlets use the same pricing as the other pieces.
                    armcost = Armor.armors[Armor.armors.Count - 1].power * BasicFunctions.MyRandom(5, 8);
                    BasicFunctions.WriteDescription("\"Itz gonna kost juu " + armcost + " many juu hev it?\"\nYou have " + player.Money + " gold", ConsoleColor.Gray);

                    switch (BasicFunctions.Choose("   Buy\n   Don't buy", 2))
                    {
                        case 1:
                            //buy
                            if (player.Money > armcost)
                            {
                                player.Money -= armcost;
                                BasicFunctions.WriteDescription("\"Plezser duuing biznis wif juu\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            }
                            else
                            {
                                BasicFunctions.WriteDescription("\"Juu fink aajm sou stjupid? Aaj ken kaunt tu twajse thet nanber mejbii iiven frice\"\nHe curses you and disappears alongside everything he tried to sell you", ConsoleColor.Gray);
                                player.Energy -= 12;
                                BasicFunctions.EnergyBar(player);
                                Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            }
                            break;
                        case 2:
                            //don't buy
                            BasicFunctions.WriteDescription("\"Den whaaj du juu wejst enyans taajm?\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            break;
                    }
                    break;
                case 5:
                    Armor.MakeArmor(player, 3, (BasicFunctions.MyRandom(2, 10)), "", false);
                    Armor.armors[Armor.armors.Count - 1].armorstats();
                    // The boots use the same pricing; the Buy/Don't buy handling below matches the
                    // other four cases.
                    armcost = Armor.armors[Armor.armors.Count - 1].power * BasicFunctions.MyRandom(5, 8);
                    BasicFunctions.WriteDescription("\"Itz gonna kost juu " + armcost + " many juu hev it?\"\nYou have " + player.Money + " gold", ConsoleColor.Gray);

                    switch (BasicFunctions.Choose("   Buy\n   Don't buy", 2))
                    {
                        case 1:
                            //buy
                            if (player.Money > armcost)
                            {
                                player.Money -= armcost;
                                BasicFunctions.WriteDescription("\"Plezser duuing biznis wif juu\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            }
                            else
                            {
                                BasicFunctions.WriteDescription("\"Juu fink aajm sou stjupid? Aaj ken kaunt tu twajse thet nanber mejbii iiven frice\"\nHe curses you and disappears alongside everything he tried to sell you", ConsoleColor.Gray);
                                player.Energy -= 12;
                                BasicFunctions.EnergyBar(player);
                                Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            }
                            break;
                        case 2:
                            //don't buy
                            BasicFunctions.WriteDescription("\"Den whaaj du juu wejst enyans taajm?\"\nWith these words his shop, items and himself disappear", ConsoleColor.Gray);
                            Armor.armors[Armor.armors.Count - 1].Destroyed(player, Armor.armors.Count - 1);
                            break;
                    }
                    break;
            }
        }
    }

    class FountainEvent : Events
    {
        public FountainEvent()
        {
            level = 1;
            name = "Old fountain";
            description = "You have come upon an old fountain in the middle of a cavern. It seems like it has not been used in ages, but it still spews water. It  is cool to the touch shall you drink it, you are quite thirsty.";
            choicesstring.Add("   Drink up\n");
            choicesstring.Add("   Leave\n");
            choicesstring.Add("   Rest\n");
        }

        /// <summary>
        /// Presents the fountain. Drinking raises energy and then always runs the FountainEvent1A
        /// illness. Leaving changes nothing, and resting heals a random amount. Program.Respite
        /// follows on every path.
        /// </summary>
        public override void Effect(PC player)
        {
            BasicFunctions.DrawMenus();
            BasicFunctions.HUD(player);
            BasicFunctions.WriteDescription(name, ConsoleColor.Green);
            BasicFunctions.WriteDescription(description, ConsoleColor.Gray);

            string tmp = "";
            for (int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp, choicesstring.Count);
            switch (selected)
            {
                case 1:
                    //drink
                    FountainEvent1A next = new FountainEvent1A();
                    // The energy gains are applied before the follow-up runs, so they stand
                    // whichever illness choice is made.
                    player.MaxEnergy += 5;
                    player.Energy += 10;
                    next.Effect(player);
                    break;
                case 2:
                    //leave
                    BasicFunctions.WriteDescription("Your mother always told you not to drink unboiled water from fountains in long abandoned ruins or caves. You always considered it suspiciously specific.", ConsoleColor.Gray);
                    break;
                case 3:
                    // A 50/50 roll between a good rest healing 30% of max health and a poor one
                    // healing 10%. MaxHealth 150 gives 45 or 15.
                    switch(BasicFunctions.MyRandom(1,2))
                    {
                        case 1:
                            // The shown amount and the healed amount use the same expression, so
                            // the message matches the change.
                            BasicFunctions.WriteDescription("You have rested well and you have recovered " + ((int)(player.MaxHealth * 0.3)) + " HP", ConsoleColor.Gray);
                            player.TakeDamage(-((int)(player.MaxHealth * 0.3)));
                            break;
                        case 2:
                            BasicFunctions.WriteDescription("You had trouble falling asleep with the sound of dropping water so close\nYou have recovered " + ((int)(player.MaxHealth * 0.1)) + " HP", ConsoleColor.Gray);
                            player.TakeDamage(-((int)(player.MaxHealth * 0.1)));
                            break;
                    }
                    //rest
                    break;
            }
            Program.Respite(player);

        }
    }
    class FountainEvent1A : Events
    {
        public FountainEvent1A()
        {
            level = 1;
            name = "An illness?";
            description = "The water was definitely not alright you feel a nauseous and tired what should you do ";
            choicesstring.Add("   Excersise, sweat it out of you\n");
            choicesstring.Add("   Sleep it off\n");
        }
        /// <summary>
        /// Both choices cost health, applied as positive damage. Exercising costs 5% of max health
        /// and sleeping costs 20%; MaxHealth 120 gives 6 or 24.
        /// </summary>
        public override void Effect(PC player)
        {
            // Yellow sets this follow-up apart from the green titles of the top-level events.
            BasicFunctions.WriteDescription(name, ConsoleColor.Yellow);
            BasicFunctions.WriteDescription(description, ConsoleColor.Gray);

            string tmp = "";
            for (int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp, choicesstring.Count);
            switch (selected)
            {
                case 1:
                    //Excersise
                    BasicFunctions.WriteDescription("Despite feeling tired you excercise. After an hour or two youur head stops being such a mess and you become somewhat in fighting shape",ConsoleColor.Gray);
                    player.TakeDamage((int)(player.MaxHealth * 0.05));
                    BasicFunctions.HUD(player);
                    break;
                case 2:
                    //sleep
                    BasicFunctions.WriteDescription("When you wake up you feel very feeble. The world stopped spinning before your eyes though.", ConsoleColor.Gray);
                    player.TakeDamage((int)(player.MaxHealth * 0.2));
                    BasicFunctions.HUD(player);
                    break;
            }
        }
    }
    class BossBlackKnight : Events
    {
        public BossBlackKnight()
        {
            name = "A menacing figure...";
            description = " is blocking stairs to lower level of this complex. He is a heavily armored knight. His entire armor and even his weapon is darker than the tunnel you came through.";
            choicesstring.Add("   Aproach and talk\n");
            choicesstring.Add("   Charge !!!\n");
        }

        /// <summary>
        /// Starts the boss chain. Talking leads through BossBlackKnight1A and possibly
        /// BossBlackKnight2A, while charging fights a standard knight at once. Health is checked
        /// only after the nested chain or battle returns.
        /// </summary>
        public override void Effect(PC player)
        {
            BasicFunctions.DrawMenus();
            BasicFunctions.WriteDescription(name, ConsoleColor.Red);
            BasicFunctions.WriteDescription(description, ConsoleColor.Gray);
            string tmp = "";
            for (int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp, choicesstring.Count);
            switch (selected)
            {
                case 1:
                    //aproach
                    BasicFunctions.WriteDescription("The knight readies and yells. \"No one shall pass.\" Then he stops and thinks for a second.\"No that's not right. Maybe Nobody shall pas. That neither. How is it?\" ", ConsoleColor.Gray);
                    // The follow-up prints its menu directly under the knight's line, with no
                    // redraw.
                    BossBlackKnight1A next = new BossBlackKnight1A();
                    next.Effect(player);
                    break;
                case 2:
                    //charge
                    BlackKnight knight = new BlackKnight(0);
                    Program.Battle(player, knight);
                    break;

            }
            // Only a player who won the battle gets the respite; Descend is set on every branch.
            if (player.Health > 0) Program.Respite(player);
            Program.Descend = true;
        }
    }
    class BossBlackKnight1A : Events
    {
        public BossBlackKnight1A()
        {
            // No name or description is set, so Effect shows only this menu as a continuation of
            // the knight's speech.
            choicesstring.Add("   Try to help him with the sentence\n");
            choicesstring.Add("   Attack\n");
            choicesstring.Add("   Try to bribe him\n");
        }
        public override void Effect(PC player)
        {
            string tmp = "";
            for (int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp, choicesstring.Count);
            // Declared once before the switch so the attack and bribe cases can both assign it.
            BlackKnight knight;
            switch (selected)
            {
                case 1:
                    //help
                    BasicFunctions.WriteDescription("\"Really, I can't let you pass even if you do\"", ConsoleColor.Gray);
                    BossBlackKnight2A next = new BossBlackKnight2A();
                    next.Effect(player);
                    break;
                case 2:
                    //charge
                    knight = new BlackKnight(0);
                    Program.Battle(player, knight);
                    break;
                case 3:
                    //bribe
                    BasicFunctions.WriteDescription("\"I shall not be dishonored by taking your money. None shall pass with this attitude. Oh that's it: None shall pass\"", ConsoleColor.Gray);
                    // Weakened -1 makes the knight stronger: strength 6, weapon power 16,
                    // MaxHealth 200 + 3 + 20 = 223, and melee damage max(6/2, 6/3) = 3.
                    knight = new BlackKnight(-1);
                    // The pause lets the knight's reply be read before Program.Battle takes over
                    // the screen.
                    Console.ReadKey();
                    Program.Battle(player, knight);
                    break;

            }
        }
    }
    class BossBlackKnight2A : Events
    {
        public BossBlackKnight2A()
        {
            choicesstring.Add("   Help anyways\n");
            choicesstring.Add("   No way, fight rather\n");
        }
        public override void Effect(PC player)
        {
            string tmp = "";
            for (int i = 0; i < choicesstring.Count; i++)
            {
                tmp += choicesstring[i];
            }
            int selected = BasicFunctions.Choose(tmp, choicesstring.Count);
            BlackKnight knight;
            switch (selected)
            {
                // Switch case order does not matter in C#, so refusing is handled first while
                // still matching choice 2.
                case 2:
                    //No
                    knight = new BlackKnight(0);
                    Program.Battle(player, knight);
                    break;
                case 1:
                    //Yes
                    switch (BasicFunctions.Choose("   No may pass\n   You shall not pass\n   None shall pass\n   You may not pass", 4))
                    {
                        case 1:
                            BasicFunctions.WriteDescription("No that's wrong", ConsoleColor.Gray);
                            knight = new BlackKnight(0);
                            Console.ReadKey();
                            Program.Battle(player, knight);
                            break;
                        case 2:
                            BasicFunctions.WriteDescription("No that's wrong", ConsoleColor.Gray);
                            knight = new BlackKnight(0);
                            Console.ReadKey();
                            Program.Battle(player, knight);
                            break;
                        case 3:
                            BasicFunctions.WriteDescription("\"Oh that is right. You know what I will go easy on you\"", ConsoleColor.Gray);
                            Console.ReadKey();
                            // Weakened 4 gives strength 1, dexterity 6 - 4/2 = 4, weapon power 11
                            // and MaxHealth 203 - 80 = 123. Melee damage stays 2 from toughness
                            // 6/3.
                            knight = new BlackKnight(4);
                            Program.Battle(player, knight);
                            break;
                        case 4:
                            BasicFunctions.WriteDescription("No that's wrong", ConsoleColor.Gray);
                            knight = new BlackKnight(0);
                            Console.ReadKey();
                            Program.Battle(player, knight);
                            break;
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Lets the player pick which owned weapon or armor piece is in use. It stores choices as
    /// indices into the static Weapon.weapons and Armor.armors lists.
    /// </summary>
    static class InvManage
    {
        public static void Equip(PC player)
        {
            BasicFunctions.ClearChoices();
            // Menu positions 2 to 5 map to armor slots 0 to 3 (helm, chest, gauntlets, boots), the
            // same slots Shop1A fills.
            switch(BasicFunctions.Choose("   Weapons\n   Helms\n   Chest pieces\n   Gauntlets\n   Boots",5))
            {
                case 1:
                    //weapons
                    EquipWeapon(player);
                    break;
                case 2:
                    //Helms
                    EquipArmor(player, 0);
                    break;
                case 3:
                    //chest
                    EquipArmor(player, 1);
                    break;
                case 4:
                    //gauntlets
                    EquipArmor(player, 2);
                    break;
                case 5:
                    //boots
                    EquipArmor(player, 3);
                    break;
            }
        }
        private static void EquipWeapon(PC player)
        {
            BasicFunctions.ClearChoices();
            // OwnedWeapons holds indices into Weapon.weapons, not weapon objects. Menu position i
            // therefore names Weapon.weapons[weap[i]].
            int[] weap = player.OwnedWeapons.ToArray();
            string equipstr = "";
            for(int i = 0; i < weap.Length;i++)
            {
                equipstr += "   ";
                equipstr += Weapon.weapons[weap[i]].name;
                equipstr += "\n";
            }
            // WieldedWeapon is itself an index into Weapon.weapons.
            BasicFunctions.WriteDescription("You are wielding this weapon: "+Weapon.weapons[player.WieldedWeapon].name,ConsoleColor.Yellow);
            Console.ReadKey();
            // Choose returns a 1-based pick, and subtracting 1 turns it into a 0-based index into
            // weap.
            int selectedequip = BasicFunctions.Choose(equipstr, weap.Length)-1;
            BasicFunctions.ClearChoices();
            switch (BasicFunctions.Choose("   Examine\n   Equip\n   Cancel",3))
            {
                case 1:
                    //Examine
                    Weapon.weapons[weap[selectedequip]].WeaponStats();
                    Console.ReadKey();
                    // Examining re-enters this method to show the list again. Each examine adds a
                    // nested call until the player equips or cancels.
                    EquipWeapon(player);
                    break;
                case 2:
                    //equip
                    if (selectedequip != weap.Length)
                        player.WieldedWeapon = weap[selectedequip];
                    break;
            }
            BasicFunctions.ClearChoices();

        }
        /// <summary>
        /// Like EquipWeapon, but only armor whose slot equals type is listed. Equipping stores the
        /// chosen armors index in WieldedArmor[type].
        /// </summary>
        private static void EquipArmor(PC player, int type)
        {
            int[] arms = player.Ownedarmors.ToArray();
            List<int> ArmorsOfAType = new List<int>();
            string equipstr = "";
            //types 0-3
            for (int i = 0; i < arms.Length; i++)
            {
                // This filters the owned armor down to one slot, for example only helmets when
                // type is 0.
                if (Armor.armors[arms[i]].slot == type)
                {
                    equipstr += "   ";
                    equipstr += Armor.armors[arms[i]].name;
                    equipstr += "\n";
                    // ArmorsOfAType maps each menu position to the matching Armor.armors index, in
                    // the same order as the lines in equipstr.
                    ArmorsOfAType.Add(arms[i]);
                }
            }
            BasicFunctions.ClearChoices();
            // WieldedArmor holds one Armor.armors index per slot, 0 to 3.
            BasicFunctions.WriteDescription("You are using this armor: " + Armor.armors[player.WieldedArmor[type]].name, ConsoleColor.Yellow);
            int selectedequip = BasicFunctions.Choose(equipstr, ArmorsOfAType.Count)-1;
            BasicFunctions.ClearChoices();
            switch (BasicFunctions.Choose("   Examine\n   Equip\n   Cancel",3))
            {
                case 1:
                    //Examine
                    if (selectedequip == ArmorsOfAType.Count)
                    {
                        Armor.armors[player.WieldedArmor[type]].armorstats();
                        Console.ReadKey();
                        EquipArmor(player, type);
                    }
                    else
                    {
                        // Like the weapon menu, examining reopens this same slot's list through a
                        // nested call.
                        Armor.armors[ArmorsOfAType[selectedequip]].armorstats();
                        Console.ReadKey();
                        EquipArmor(player, type);
                    }
                    break;
                case 2:
                    //equip
                    if (selectedequip != ArmorsOfAType.Count)
                    {
                        // The list entry, not the menu position, is stored, so WieldedArmor keeps
                        // pointing at the global armors list.
                        player.WieldedArmor[type] = ArmorsOfAType[selectedequip];
                    }
                    break;
            }
            BasicFunctions.ClearChoices();
        }
    }
}
