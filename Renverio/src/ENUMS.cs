/*
 * Declares a display-mode enumeration and a plain value struct whose nullable fields let each
 * tax-card value stay unset independently of the others.
 */
using System;
using System.Windows.Forms;



namespace Renverio
{
	/// <summary>
	/// Anzeigemodus
	/// </summary>
	public enum ViewMode:int
	{
		/// <summary>
		/// Only All is numbered explicitly, so the others follow as 1 to 4 in declaration order.
		/// </summary>
		All=0,Sent, Unsent, ActiveMonth, TillThisMonth
	}

	/// <summary>
	/// Übergabe von LST-Werten an gefundene
	/// Steuerkarte
	/// </summary>
	public struct sLohnsteuerkarte
	{
		public string IdNr;
		public DateTime? gueltigAb;
		public int? Steuerklasse;
		public long? FreibetragWoche;
		public long? FreibetragTag;
		public long? FreibetragMonat;
		public long? FreibetragJahr;
		public string Konfession;
		public string KonfessionPartner;
		public string Fehlermeldung;
		public long? Faktor;
		public int? Kinderfreibetrag;
	}
}
