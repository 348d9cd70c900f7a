/*
 * Numeric helpers: a table-driven modulo 10 check digit and a test that every character is a
 * number.
 */
using System.Linq;

namespace Helper
{
    public static class DivFnkt
    {
        /// <summary>
            /// Prüft die Modulo 10 Summe
            /// </summary>
            /// <param name="nummer">Nummer</param>
            /// <returns>Modulo 10</returns>
        public static int modulo10(string nummer)
        {
            // Each digit moves the carry through this table. For "12" the carry goes tabelle[1]=9,
            // then tabelle[(9+2)%10]=9, so the check digit is (10-9)%10 = 1.
            int[] tabelle = { 0, 9, 4, 6, 8, 2, 7, 1, 3, 5 };
            int übertrag = 0;

            foreach (char ziffer in nummer)
                übertrag = tabelle[(übertrag + ziffer - 48) % 10];

            // A carry of 0 gives 0, not 10.
            return (10 - übertrag) % 10;
        }

        public static bool IsNumeric(string value)
        {
            // An empty string gives true.
            return value.All(char.IsNumber);
        }
    }
}
