/*
 * A plain holder for one bank connection's details, all kept as unchecked strings.
 */
namespace RenverioPap
{
    public class Bank
    {
        public string institute;
        public string bankcode;
        public string account;
        public string holder;
        public string bic;
        public string iban;
        public string reason;
    }
}
