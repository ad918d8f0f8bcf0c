using System;

namespace SyroZa
{
    /// <summary>
    /// Compile stub until the payroll calculation (issue 4) replaces this file: the constructor
    /// with person, An, client and month is meant to calculate the An.
    /// </summary>
    [Serializable]
    public class Berechnung
    {
        public Berechnung()
        {
        }

        public Berechnung(Berechnung b)
        {
        }

        public Berechnung(Person p, An an, Renverio renverio, Monat monat)
        {
        }
    }
}
