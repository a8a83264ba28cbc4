/*
 * Holds an int DBVersion and a LastPacked DateTime, which reads as DateTime.MinValue until set.
 */
using System;


namespace Integrator
{
    class eSetup
    {
        public int DBVersion { get; set; }
        public DateTime LastPacked { get; set; }
    }
}
