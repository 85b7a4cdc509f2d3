/*
 * Collects the events whose level matches the requested level. Only the fountain and the shop are
 * checked, so a matching shop fills three entries.
 */
using System.Collections.Generic;

namespace Arena
{
    class EventsList
    {
        public List<Events> list = new List<Events>();

        public EventsList(int level)
        {
            Events tmp = new FountainEvent();
            if (tmp.level == level)
            {
                list.Add(tmp);
            }

            tmp = new Shop();
            if(tmp.level == level)
            {
                list.Add(tmp);
                // The same Shop instance is added three times, not three separate shops.
                list.Add(tmp);
                list.Add(tmp);
            }
        }
    }
}
