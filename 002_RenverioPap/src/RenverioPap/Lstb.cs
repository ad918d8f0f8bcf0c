namespace RenverioPap
{
    /// <summary>
    /// Only stores pgmptr.
    /// </summary>
    public unsafe class Lstb
    {
        private string pgmptr;

        public Lstb(string pgmptr)
        {
            this.pgmptr = pgmptr;
        }
    }
}
