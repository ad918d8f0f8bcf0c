/*
 * A plain bag of integer results in public fields, each zero until a caller assigns it.
 */
namespace RenverioPap
{
    public class PapReturnValues
    {
        public int bk;
        public int lstlzz;
        public int lzalog;
        public int lzalug;
        public int solzlzz;
        public int bksons;
        public int sts_2;
        public int solzs_2;
        public int alte;
        public int fvb;
        public int fvbz;
        public int vkvlzz;
        public int vkvsonst;
    }
}
