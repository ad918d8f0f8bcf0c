using System;

namespace RenverioPap
{
    public partial class Convert
    {
        /// <summary>
        /// path is the old version's client folder (…\RENVATEC\RENVERIO\MANDANT).
        /// </summary>
        public Convert(string path)
        {
            renverio = path;
        }

        /// <summary>
        /// The list label of an old client; getNMandanten lists none, so every index is out of
        /// range.
        /// </summary>
        public virtual string getMandName(int idx)
        {
            throw new ArgumentOutOfRangeException("idx", "Convert::getMandName : Mandant " + idx + " ist nicht vorhanden.");
        }

        private void cleanup()
        {
            renverio = null;
        }
    }
}
