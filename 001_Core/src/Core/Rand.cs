/*
 * Random helpers: Range returns 0 up to max minus one, and Bool is true half the time.
 */
using System;

namespace Core
{
    public class Rand
    {
        private Random rand = new Random();
        public int Range(int max)
        {
            return (rand.Next(max));
        }
        public bool Bool()
        {
            return (0 == rand.Next(2) ? true : false);
        }
        
    }
}
