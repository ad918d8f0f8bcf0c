/*
 * Holds fourteen long values and two strings in a serializable struct. isVortrag reports whether
 * any of six of those values is nonzero. GetObjectData adds no entries and the deserialization
 * constructor ignores its input, so a deserialized instance always carries the defaults set there.
 */
using System.Runtime.Serialization;

namespace SyroZa
{
    [System.Serializable]
    public struct sVortragswerte : ISerializable
    {
        public long vkvp;
        public long vrvp;
        public long vavp;
        public long vpvp;
        public long vuvp;
        public long vfb;
        public long vpgs;
        public long vstpfl;
        public long vbrutto;
        public long vsvtkv;
        public long vsvtrv;
        public long vsvtav;
        public long vsvtpv;
        public long vrk;
        public string vbgs;
        public string vkkasse;
        /// <summary>
        /// Sets vpgs to 101 and vbgs to 1111, every other number to zero and vkkasse to empty,
        /// whatever s contains.
        /// </summary>
        public sVortragswerte(System.Runtime.Serialization.SerializationInfo s, System.Runtime.Serialization.StreamingContext c)
        {
            vkvp = 0;
            vrvp = 0;
            vavp = 0;
            vpvp = 0;
            vuvp = 0;
            vfb = 0;
            vstpfl = 0;
            vbrutto = 0;
            vpgs = 101;
            vsvtkv = 0;
            vsvtrv = 0;
            vsvtav = 0;
            vsvtpv = 0;
            vrk = 0;
            vbgs = "1111";
            vkkasse = "";
        }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo s, System.Runtime.Serialization.StreamingContext c)
        {
        }
        /// <summary>
        /// Only vkvp, vrvp, vavp, vpvp, vuvp and vstpfl count here. Nonzero values such as vbrutto
        /// or vfb alone still return false.
        /// </summary>
        public bool isVortrag()
        {
            if ((vkvp == 0) && (vrvp == 0) && (vavp == 0) && (vpvp == 0) &&
                (vuvp == 0) && (vstpfl == 0))
                return false;
            return true;
        }// isVortrag
    }// class sVortragswerte
}// namespace SyroZa
