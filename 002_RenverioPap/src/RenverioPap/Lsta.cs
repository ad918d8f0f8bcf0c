namespace RenverioPap
{
    /// <summary>
    /// pgmptr is only stored; the static methods below do not use it.
    /// </summary>
    public unsafe class Lsta
    {
        private string pgmptr;

        public Lsta(string pgmptr)
        {
            this.pgmptr = pgmptr;
        }

        /// <summary>
        /// Returns the number of tax offices known to the native routine.
        /// </summary>
        public static int getNFinanzaemter()
        {
            int result = Module1.avc();
            return result;
        }

        /// <summary>
        /// Picks a tax office from the number taken from the tax number and from the postal code;
        /// the result comes straight from the native routine.
        /// </summary>
        public static int getFinanzamtHeuristisch(int fanrAusStnr, int plz)
        {
            int result = Module1.avb(fanrAusStnr, plz);
            return result;
        }
    }
}
