/*
 * Supplies random numbers and random delays from one lazily created shared Random, for simulating
 * varying timing. The Sleep and DelayedRet overloads all go through the int Rand, so each delay
 * falls between the given bounds.
 */
using System;
using System.Threading;

namespace Evlevex
{
    public class Sim 
    {
        static Random r;
        
        static Random rand
        {
            get
            {
                if (r == null) r = new Random();
                return r;
            }
        }

        public static int Rand( int min, int max)
        {
            // Reversed bounds are swapped. Random.Next excludes max, so Rand(5, 2) returns 2, 3 or
            // 4.
            if (min > max)
            {
                int tmp = min;
                min = max;
                max = tmp;
            }                     
            return rand.Next(min, max);
        }


        public static int Rand(int max)
        {
            return Sim.Rand(0, max);
        }


        public static double Rand( double min, double max)
        {
            // Scales NextDouble from [0,1) into the range: min 2, max 4 and a draw of 0.5 give 3.
            return min + rand.NextDouble() * (max - min);
        }

        public static double Rand(double max)
        {
            return Sim.Rand(0, max);
        }

        public static void Sleep(int min_ms, int max_ms)
        {
            Thread.Sleep(Rand(min_ms, max_ms));
        }

        public static void Sleep(int max_ms)
        {
            Sleep(0, max_ms);
        }

        public static T DelayedRet<T>(T retVal, int max_ms)
        {
            return Sim.DelayedRet<T>(retVal, 0, max_ms);
        }

        public static T DelayedRet<T>(T retVal, int min_ms, int max_ms)
        {
            Sleep(min_ms, max_ms);
            return retVal;
        }
    }
}
