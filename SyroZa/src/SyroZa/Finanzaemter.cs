/*
 * Lists the finance offices known to Lsta in alphabetical order of name, while still addressing
 * Lsta by its own index.
 */
using System;
using System.Collections;
using RenverioPap;
namespace SyroZa
{
	public class Finanzaemter 
	{
		private ArrayList sorted;
		public Finanzaemter()
		{
			sorted=new ArrayList();
			//sortieren
			for(int i=0;i<Lsta.getNFinanzaemter();i++)
			{
				string s,f,name;
				Lsta.getFinanzamtFromIdx(i,out f,out name);
				// Entries look like name@index@, so sorting orders by name: names B at 0 and A at
				// 1 sort to A@1@, B@0@.
				s=name+"@"+i.ToString()+"@";
				sorted.Add(s);
			}
			sorted.Sort();		
		}

		public int getNFinanzaemter()
		{
			return Lsta.getNFinanzaemter();
		}
		public int getFinanzamtHeuristisch(int fanrAusStnr,int plz)
		{
			return Lsta.getFinanzamtHeuristisch(fanrAusStnr,plz);
		}
		public void getElsterFinanzamtdaten(ref string stnr,string fanr,string faPlz)
		{
			Lsta.getElsterFinanzamtdaten(ref stnr,fanr,faPlz);			
		}
		public void getFinanzamtFromIdx(int idx,out string fanr,out string name)
		{
			// idx is a sorted position, and field 1 of its entry is the Lsta index, so idx 0 above
			// reads Lsta entry 1.
			Lsta.getFinanzamtFromIdx(System.Convert.ToInt32(sorted[idx].ToString().Split('@')[1]),out fanr,out name);
		}

	}
}
