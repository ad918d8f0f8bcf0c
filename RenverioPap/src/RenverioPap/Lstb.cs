namespace RenverioPap
{
    /// <summary>
    /// The wage-tax certificate transfer of the old, native ELSTER route; only pgmptr is kept.
    /// </summary>
    public unsafe class Lstb
    {
        private string pgmptr;

        public Lstb(string pgmptr)
        {
            this.pgmptr = pgmptr;
        }

        /// <summary>
        /// Fetched and decrypted the protocol of a ticket sent by the old route through the native
        /// ELSTER library, which is not part of this code.
        /// </summary>
        public string getResponseLstb(string content, string publicKey, string privateKey, string transferticket)
        {
            throw new System.NotSupportedException("Das Protokoll dieses alten Tickets kann nicht abgerufen werden: die ELSTER-Bibliothek der alten Programmversion fehlt.");
        }
    }
}
