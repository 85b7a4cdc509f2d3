/*
 * Holds one distance value that battle turns read and reduce.
 */
namespace Arena
{
    class Battlefield
    {
        public int distance;

        public Battlefield(int distance)
        {
            this.distance = distance;
        }
    }
}
