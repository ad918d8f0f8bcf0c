/*
 * One payment record: payee and payer names with their Bank details, amount and discount as long,
 * reference texts, lists and a field for an error text. ToString returns label, so lists and combo
 * boxes show the label.
 */
using System;
using System.Collections;

namespace RenverioPap
{
    public class Zahlung
    {
        public String label;
        public int fibukonto;
	    public String empf;
	    public Bank empfBank;
	    public String auftr;
	    public Bank auftrBank;
	    public long betrag;
	    public String verwendung;
	    public ArrayList mehrzweck;
	    public ArrayList mehrdaten;
	    public int beleg;
	    public String beleg2;
	    public long skonto;
	    public String art;
	    public String sepaGlaeubiger;
        public String sepaMandant;
        public String sepaVertragDatum;

        public String fehler;

        public override string ToString() {
		    return label;
	    }
    }
}
