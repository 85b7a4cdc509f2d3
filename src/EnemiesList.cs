/*
 * Builds a floor's enemy pool by constructing candidates and keeping those whose floor matches.
 */
using System.Collections.Generic;

namespace Arena
{
    class EnemiesList
    {
        public List<Enemies> list = new List<Enemies>();

        public EnemiesList(int level)//generates a list of enemies for the specifided floor
        {
            // Eight passes, each creating one candidate of each kind; Goblin always has floor 1,
            // so level 1 receives eight goblins. Every Goblin built, kept or not, has already
            // added its armor to Armor.armors.
            for (int i = 0; i < 8; i++)
            {
                Goblin gob = new Goblin();
                if (gob.floor == level)
                {
                    list.Add(gob);
                }
                GoblinArcher gobArcher = new GoblinArcher();
                if (gobArcher.floor == level)
                {
                    list.Add(gobArcher);
                }
            }
        }
    }

    class ElitesList
    {
        public List<Enemies> list = new List<Enemies>();

        public ElitesList(int level)//generates a list of enemies for the specifided floor
        {
            for (int i = 0; i < 8; i++)
            {
                EarthElemental elemental = new EarthElemental();
                if (elemental.floor == level)
                {
                    list.Add(elemental);
                }
            }
        }
    }
}
