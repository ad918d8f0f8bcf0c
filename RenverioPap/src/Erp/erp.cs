using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Erp
{
	// Adressen
	public class MailAddress: IDisposable
	{
		public string name1;
		public string name2;
		public string name3;
		public string street;
		public string zipcode;
		public string city;
		public string pobox;
		public int country;
		public string address;

		public MailAddress(MailAddress address)
		{
			// Copy constructor: every string field is duplicated with string.Copy, so a null field
			// in the source throws ArgumentNullException; the source must have all strings set.
			name1 = string.Copy(address.name1);
			name2 = string.Copy(address.name2);
			name3 = string.Copy(address.name3);
			street = string.Copy(address.street);
			zipcode = string.Copy(address.zipcode);
			city = string.Copy(address.city);
			pobox = string.Copy(address.pobox);
			country = address.country;
			this.address = string.Copy(address.address);
		}

		public MailAddress()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(Object @object)
		{
			MailAddress address = null;

			// GetType() is called on the argument, so passing null throws instead of returning
			// false.
			if(@object.GetType() == GetType())
			{
				address = null;
				address = @object as MailAddress;

				// Compares field by field with string.Equals on this instance's fields, so every
				// string field of this object must be non-null.
				return name1.Equals(address.name1) && name2.Equals(address.name2) && name3.Equals(address.name3) && street.Equals(address.street) && zipcode.Equals(address.zipcode) && city.Equals(address.city) && pobox.Equals(address.pobox) && country == address.country && this.address.Equals(address.address);
			}
			else
				return false;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	// Bankverbindungen
	public class Bank: IDisposable
	{
		public string institute;
		public string bankcode;
		public string account;
		public string holder;
		public string reason;

		public Bank(Bank bank)
		{
			// Like MailAddress, copying requires all five strings of the source to be non-null.
			institute = string.Copy(bank.institute);
			bankcode = string.Copy(bank.bankcode);
			account = string.Copy(bank.account);
			holder = string.Copy(bank.holder);
			reason = string.Copy(bank.reason);
		}

		public Bank()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(Object @object)
		{
			Bank bank = null;

			if(@object.GetType() == GetType())
			{
				bank = null;
				bank = @object as Bank;

				// All five string fields of this instance must be non-null for the comparison to
				// work.
				return institute.Equals(bank.institute) && bankcode.Equals(bank.bankcode) && account.Equals(bank.account) && holder.Equals(bank.holder) && reason.Equals(bank.reason);
			}
			else
				return false;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	// Ansprechpartner
	public class Contact: IDisposable
	{
		public string type;
		public string forename;
		public string surname;
		public string title;
		public string prefix;
		public string address;

		public Contact()
		{
			// Fields start as empty strings, not null, so callers can compare or concatenate them
			// without checks.
			type = "";
			forename = "";
			surname = "";
			title = "";
			prefix = "";
			address = "";
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class Row: IDisposable
	{
		public Hashtable row;

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe Row()
		{
			row = null;
		}

		public enum Types
		{
			 Int = 0x00,
			 Bool,
			 String,
			 Long,
			 Binary,
			 DateTime,
		}
	}

	public partial class View: IDisposable
	{
		private ArrayList view;
		private int n;

		public virtual unsafe void close()
		{
			// The count is set to -1 before the native view is released, marking the view as
			// closed.
			n = -1;
			view = null;
			// Keeps this wrapper alive until the native close returns, so the finalizer cannot run
			// while the pointer is in use.
			GC.KeepAlive(this);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class File: IDisposable
	{
		public string filename;
		public byte[] mar;

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class Unit: IDisposable
	{
		public int unitId;
		public int unitGroup;
		public string listname;
		public string unitText;
		public int nDigits;
		public long factor;

		public Unit()
		{
			unitId = 0;
			unitGroup = 0;
			nDigits = 0;
			factor = (long)0;
		}

		/// <summary>
		/// Converts a stored amount into a German-formatted string with "," as decimal separator
		/// and "." every three integer digits. Example: nDigits 2, factor 100, amount 123456 gives
		/// "1.234,56"; amount -5 gives "-0,05".
		/// </summary>
		public virtual string getAmountString(long amount)
		{
			string result = null;

			result = null;

			long bdrCalcAmount = (long)1;

			for(int bdrCalcN = 0; bdrCalcN < nDigits; bdrCalcN++)
				bdrCalcAmount = bdrCalcAmount * (long)10;

			// Scales by 10^nDigits, then divides by factor; factor must not be zero or this throws
			// DivideByZeroException. The product can overflow long for large amounts.
			bdrCalcAmount = (amount * bdrCalcAmount) / factor;

			bool negative;

			if(bdrCalcAmount < (long)0)
				negative = true;
			else
				negative = false;

			if(negative)
				bdrCalcAmount = -bdrCalcAmount;

			result = Convert.ToString(bdrCalcAmount);

			bool fractionalPart;

			if(nDigits != 0)
			{
				// Left-pads so there are at least nDigits digits to put after the comma; "5" with
				// nDigits 2 becomes "05", then ",05", then "0,05".
				while(result.Length < nDigits)
					result = "0" + result;

				result = result.Insert(result.Length-nDigits, ",");

				if(result.StartsWith(","))
					result = result.Insert(0, "0");

				fractionalPart = true;
			}
			else
				fractionalPart = false;

			// Inserts thousands separators from right to left; each earlier "." shifts the
			// positions, hence the step of 4 per group. "1234567" becomes "1.234.567".
			for(int bdrCalcN = 0; result.Length-nDigits-(fractionalPart ? 1 : 0)-(bdrCalcN*4)-3 > 0; bdrCalcN++)
				result = result.Insert(result.Length-nDigits-(fractionalPart ? 1 : 0)-(bdrCalcN*4)-3, ".");

			if(negative)
				result = "-"+result;

			return result;
		}

		/// <summary>
		/// Inverse of getAmountString: parses a German-formatted amount back to stored units. Null,
		/// empty or sign-only input returns 0. Example: "1.234,5" with nDigits 2, factor 100 gives
		/// 123450.
		/// </summary>
		public virtual long getAmountInt(string str)
		{
			int nfd;
			long result;

			if(str == null)
				return (long)0;

			bool negative;

			// Any "-" anywhere in the text makes the result negative; "." separators, signs and
			// spaces are then dropped before parsing.
			if(str.IndexOf("-") >= 0)
				negative = true;
			else
				negative = false;

			str = str.Replace(".", "");
			str = str.Replace("-", "");
			str = str.Replace("+", "");
			str = str.Replace(" ", "");

			nfd = str.IndexOf(",");

			if(nfd >= 0)
			{
				str = str.Replace(",", "");
				// nfd becomes the number of digits that followed the comma; with several commas it
				// counts from the first one.
				nfd = str.Length-nfd;
			}
			else
				nfd = 0;

			if(str.Length > 0)
			{
				// Throws FormatException if characters other than digits remain.
				result = Convert.ToInt64(str);

				// Extra fraction digits beyond nDigits are truncated, not rounded: "1,239" with
				// nDigits 2 is read as 123.
				while(nfd > nDigits)
				{
					result = result / (long)10;
					nfd--;
				}

				while(nfd < nDigits)
				{
					result = result * (long)10;
					nfd++;
				}

				long bdrCalcAmount = (long)1;

				for(int bdrCalcN = 0; bdrCalcN < nDigits; bdrCalcN++)
					bdrCalcAmount = bdrCalcAmount * (long)10;

				// Rescales to the unit's factor; as with formatting, large values can overflow
				// long.
				result = (result * factor) / bdrCalcAmount;

				if(negative)
					result = -result;

				return result;
			}
			else
				return (long)0;
		}

		public override string ToString()
		{
			return listname;

		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class Server: IDisposable
	{
		private ArrayList artIds;
		private ArrayList suppIds;
		private ArrayList artNos;
		private ArrayList allocatedIds;
		private int nIdsAllocated;
		private bool marksInitialized;
		private ArrayList marks;
		private ArrayList markIds;

		public delegate void MarksChangedEventHandler();
		public event MarksChangedEventHandler MarksChangedEvent;

		[SpecialName]
		protected void raise_MarksChangedEvent()
		{
			MarksChangedEventHandler handler = null;

			handler = MarksChangedEvent;

			if(handler != null)
				handler();
		}

		private object cachedAddress;
		private string cachedTime;

		private string ip;
		private string login;
		private string password;
		private string tempPath;
		private string docPath;

		private Database db;

		private bool isZmsdMode;

		private Hashtable unitsTable;

		private int cachedIsArticleGroups;

		public virtual string getIp()
		{
			return ip;

		}

		public virtual string getDocPath()
		{
			return docPath;

		}

#if ERP_NATIVE // the marks are kept by the native half; see README
		public virtual unsafe DwordArray * getMarkIds()
		{
			initializeMarks();

			DwordArray * result = markIds;

			return result;

		}
#endif

		/// <summary>
		/// Loads all units once from [MM-Units] and caches them by unitId; later calls return the
		/// same table without reading the database. A duplicate unitId throws in Hashtable.Add.
		/// </summary>
		public virtual Hashtable getUnits()
		{
			Hashtable result = null;
			Unit unit = null;
			View view = null;
			
			unit = null;

			if(unitsTable == null)
			{
				unitsTable = new Hashtable();

				view = null;
				unit = null;

				view = createView("SELECT * FROM [MM-Units] ORDER BY unitId");
			
				for(int n = 0; n < view.count(); n++)
				{
					unit = new Unit();

					unit.unitId = Convert.ToInt32(view.getRow(n).get("unitId"));
					unit.nDigits = Convert.ToInt32(view.getRow(n).get("nDigits"));
					unit.factor = Convert.ToInt64(view.getRow(n).get("factor"));
					unit.unitGroup = Convert.ToInt32(view.getRow(n).get("unitGroup"));
					unit.listname = view.getRow(n).get("listname");
					unit.unitText = view.getRow(n).get("unitText");
					
					unitsTable.Add(unit.unitId, unit);
				}

				view.close();
			}

			result = unitsTable;

			return result;


		}

		public virtual View createView(string select)
		{
			return createView(select, -1);

		}

		public virtual void setCachedAddress(int objId, object o, string time)
		{
			cachedAddress = o;
			cachedTime = time;
		}

		/// <summary>
		/// Customer numbers are 10000-69999 and supplier numbers 70000-99999; these fixed ranges
		/// match the custNo documentation on Address.
		/// </summary>
		public virtual unsafe void getCustNoRange(int * fromCust, int * toCust, int * fromSupplier, int * toSupplier)
		{
			*fromCust = 10000;
			*toCust = 69999;

			*fromSupplier = 70000;
			*toSupplier = 99999;
		}

		public virtual Database getDatabase()
		{
			return db;

		}

		/// <summary>
		/// Liefert TRUE, wenn die Datenbank im ZMSD-Modus<BR>
		/// und FALSE, wenn die Datenbank ERP4 ist
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool isZmsd()
		{
			return isZmsdMode;
		}

		public virtual int taxCount()
		{
			return 3;

		}

		/// <summary>
		/// Index 0-2 maps to 0%, 7% and 16%; any other index falls back to the 0% entry, here and
		/// in taxGetKey and taxGetPercent.
		/// </summary>
		public virtual string taxGetDescription(int idx)
		{
			string result = null;

			switch(idx)
			{
			case 0: result = "0% MwSt"; break;
			case 1: result = "7% MwSt"; break;
			case 2: result = "16% MwSt"; break;
			default: result = "0% MwSt"; break;
			}

			return result;
		}

		public virtual int taxGetKey(int idx)
		{
			int result;

			switch(idx)
			{
			case 0: result = 0; break;
			case 1: result = 2; break;
			case 2: result = 3; break;
			default: result = 0; break;
			}

			return result;
		}

		/// <summary>
		/// Percent in hundredths: 700 is 7.00%, 1600 is 16.00%.
		/// </summary>
		public virtual int taxGetPercent(int idx)
		{
			int result;

			switch(idx)
			{
			case 0: result = 0; break;
			case 1: result = 700; break;
			case 2: result = 1600; break;
			default: result = 0; break;
			}

			return result;
		}

		/// <summary>
		/// Index 2, the 16% rate, is the default.
		/// </summary>
		public virtual int taxGetDefaultIndex()
		{
			return 2;
		}

		/// <summary>
		/// The setting is stored as regValue "1" under regId 410. The cache uses 0 for not yet
		/// read, 1 for true and -1 for false, so a false result is cached too.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool isArticleGroups()
		{
			View view = null;
			bool isAGFlag;
			int val;

			if(cachedIsArticleGroups != 0)
				return cachedIsArticleGroups > 0 ? true : false;
			else
			{
				isAGFlag = false;
		
				view = null;
				view = createView("SELECT regValue FROM [BC-Configuration] WHERE regId=410");
		
				if(view.count() > 0)
					isAGFlag = view.getRow(0).get("regValue").Equals("1");
				else
					isAGFlag = false;

				if(isAGFlag)
					val = 1;
				else
					val = -1;

				cachedIsArticleGroups = val;

				view.close();

				return isAGFlag;
			}
		}

		/// <summary>
		/// Skips the write when the cache or the stored value already matches. Otherwise the
		/// existing row is removed and a full row is written again, with listname and comment.
		/// </summary>
		public virtual void setIsArticleGroups([MarshalAs(UnmanagedType.U1)] bool newFlag)
		{
			View view = null;
			Row row = null;
			bool oldFlag;
			int val;

			if(cachedIsArticleGroups != 0)
			{
				if((cachedIsArticleGroups > 0 ? true : false) == newFlag)
					return;
			}
	
			view = null;
			view = createView("SELECT regValue FROM [BC-Configuration] WHERE regId=410");
	
			if(view.count() > 0)
			{
				oldFlag = view.getRow(0).get("regValue").Equals("1");

				if(oldFlag == newFlag)
				{
					view.close();
					return;
				}

				view.removeAll();
			}

			row = null;
			row = new Row();
			row.add("regId", Row.Types.Int, "410");
			row.add("listname", Row.Types.String, "Artikelgruppen");
			row.add("comment", Row.Types.String, "0=Keine Artikelgruppen,1=Artikelgruppen");
			row.add("regValue", Row.Types.String, newFlag ? "1" : "0");
		
			view.addRow(row);

			view.close();

			if(newFlag)
				val = 1;
			else
				val = -1;

			cachedIsArticleGroups = val;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

#if ERP_NATIVE // Zmsd and Address work on the native address records; see README
	/// <summary>
	/// Klasse um im Context einer ZMSD z.B. Adress-Objekte zu erzeugen
	/// </summary>
	public partial class Zmsd: IDisposable
	{
		private unsafe cx * adressen;
		private unsafe LTable * table;

		/// <summary>
		/// No address list counts as zero addresses.
		/// </summary>
		public virtual unsafe int adrCount()
		{
			int result;

			if(adressen == null)
				result = 0;
			else
			{
				result = adressen->used;
				GC.KeepAlive(this);
			}

			return result;

		}

		public virtual unsafe Adresse * _adrGetFromId(int id)
		{
			Adresse * result;

			if(adressen == null)
				result = null;
			else
			{
				for(int n = 0; n < adrCount(); n++)
				{
					if((_adrGetFromIdx(n))->id == id)
					{
						result = _adrGetFromIdx(n);
						return result;
					}
				}

				result = null;
			}

			return result;
		}

		public virtual unsafe Address adrGetFromIdx(int idx)
		{
			return new Address(this, _adrGetFromIdx(idx)->id);
		}

		/// <summary>
		/// Returns -1 when the id is not found, but 0 when there is no list at all, so 0 is not
		/// proof of a match.
		/// </summary>
		public virtual unsafe int adrGetIdxFromId(int id)
		{
			int result;

			if(adressen == null)
				result = 0;
			else
			{
				for(int n = 0; n < adrCount(); n++)
				{
					if((_adrGetFromIdx(n))->id == id)
					{
						result = n;
						return result;
					}
				}
				result = -1;
			}

			return result;
		}

		public virtual unsafe void removeAddress(int id)
		{
			int idx = adrGetIdxFromId(id);

			if(idx >= 0)
			{
				cxRemoveElementAt(adressen, idx);
			}
			else
				throw new Exception("Zmsd::removeAddress : Adress-ID nicht gefunden, Löschen fehlgeschlagen.");
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns one more than the highest id in use, or 1 when there are no addresses; gaps left
		/// by removed ids are not reused.
		/// </summary>
		public virtual unsafe int allocId()
		{
			int result;
			int freeId = 1;

			for(int n = 0; n < adrCount(); n++)
			{
				if(_adrGetFromIdx(n)->id >= freeId)
					freeId = _adrGetFromIdx(n)->id + 1;
			}

			result = freeId;
			return result;

		}

		/// <summary>
		/// Without disposing, only the native part is finalized.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
			else
				finalizeNative();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Adress-Klasse
	/// </summary>
	public partial class Address: IDisposable
	{
		public unsafe Adresse * adresse;

		private bool notizChanged;

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(Object @object)
		{
			Address adr = null;

			if(@object.GetType() == GetType())
			{
				adr = null;
				adr = @object as Address;

				if(adresse != null && adr.adresse != null)
				{
					bool result = adresseIsEqual(adresse, adr.adresse);
					GC.KeepAlive(this);

					return result;
				}
				else
				{
					GC.KeepAlive(this);
					return false;
				}

			}
			else
			{
				GC.KeepAlive(this);
				return false;
			}
		}

		/// <summary>
		/// Löscht (entfernt) die Adresse aus der ZMSD-Datenbank
		/// </summary>
		/// <param name="zmsd">ZMSD-Objekt, indem die Adresse registriet ist</param>
		public virtual unsafe void remove(Zmsd zmsd)
		{
			zmsd.removeAddress(adresse->id);
		}

		/// <summary>
		/// Löscht (entfernt) die Adresse aus der ERP-DB
		/// </summary>
		/// <param name="server">ERP-Objekt (bzw. ERP-Verbindung)</param>
		public virtual unsafe void remove(Server server)
		{
			int docHandle = adresse->id;

			fastRemove(server, docHandle);
		}

		/// <summary>
		/// Setting the id to 0 also marks the remark as changed, so isRemarkChanged reports true
		/// afterwards.
		/// </summary>
		public virtual unsafe void resetId()
		{
			adresse->id = 0;
			notizChanged = true;
		}

		public unsafe int addressId
		{
			get
			{
				return adresse->id;
			}
		}

		private int custId
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Besonders für Zmsd:<BR>
		/// 10000 - 69999 sind Kunden<BR>
		/// 70000 - 99999 sind Lieferanten<BR>
		/// </summary>
		public unsafe string custNo
		{
			get
			{
				string result = no2String(&adresse->custNo);
				GC.KeepAlive(this);

				return result;
			}
		}

		public unsafe string listname
		{
			get
			{
				string result = no2String(&adresse->listname);
				GC.KeepAlive(this);

				return result;
			}
		}

		public DateTime dtCreated
		{
			get
			{
				return DateTime.Now;

			}
		}

		public DateTime dtModified
		{
			get
			{
				return DateTime.Now;
			}
		}

		public unsafe string remark
		{
			get
			{
				string result = no2String(&adresse->remark);
				GC.KeepAlive(this);

				return result;
			}
		}

		public unsafe string matchcode
		{
			get
			{
				string result = no2String(&adresse->matchcode);
				GC.KeepAlive(this);

				return result;
			}
		}

		public unsafe int methodOfPayment
		{
			get
			{
				return adresse->methodOfPayment;
			}
			set
			{
				// Only payment methods 0 to 4 are accepted; the value is stored as sbyte.
				if(value < 0 || value > 4)
					throw new Exception("Erp::Address::set_methodOfPayment : Zahlungsart unzulässig.");

				adresse->methodOfPayment = (sbyte)value;
			}
		}

		public unsafe DateTime dateChanged
		{
			get
			{
				DateTime result;
				byte sec;
				byte min;
				byte hour;

				sec = adresse->modified.s;
				min = adresse->modified.m;
				hour = adresse->modified.h;

				// Throws ArgumentOutOfRangeException if the stored date or time parts do not form
				// a valid date, such as an all-zero date.
				result = new DateTime((int)dateGetYear(&adresse->modified.date), (int)dateGetMonth(&adresse->modified.date), (int)dateGetDay(&adresse->modified.date), hour, min, sec);
				GC.KeepAlive(this);

				return result;
			}
		}

		public unsafe DateTime dateCreated
		{
			get
			{
				DateTime result;
				byte sec;
				byte min;
				byte hour;

				sec = adresse->created.s;
				min = adresse->created.m;
				hour = adresse->created.h;

				result = new DateTime((int)dateGetYear(&adresse->created.date), (int)dateGetMonth(&adresse->created.date), (int)dateGetDay(&adresse->created.date), hour, min, sec);
				GC.KeepAlive(this);

				return result;
			}
		}

		/// <summary>
		/// Only the function "std" is supported; any other name returns null. function must not be
		/// null.
		/// </summary>
		public virtual unsafe Bank getBank(string function)
		{
			Bank result = null;

			result = null;
		
			if(function.CompareTo("std") == 0)
			{
				result = new Bank();

				result.institute = no2String(&adresse->bankInstitute);
				result.bankcode = no2String(&adresse->bankCode);
				result.account = no2String(&adresse->bankAccount);
				result.holder = no2String(&adresse->bankHolder);
				result.reason = no2String(&adresse->bankReason);
			}

			GC.KeepAlive(this);

			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool isRemarkChanged()
		{
			return notizChanged;

		}

		public virtual unsafe uint getCrc()
		{
			return (uint)adresse->docCrc;
		}

		public virtual unsafe string getDocPath(Server server)
		{
			string result = getDocPath(server, no2String(&adresse->listname), adresse->id);
			GC.KeepAlive(this);

			return result;
		}

		public virtual unsafe string getNewDocName(Server server)
		{
			string result = getNewDocName(server, no2String(&adresse->listname));
			GC.KeepAlive(this);

			return result;
		}

		public virtual File substituteMacros(File rtfTemplate, int rechnr)
		{
			string content;
			File result = null;

			content = null;

			result = new File();
	
			content = null;

			content = substituteMacros(rtfTemplate.readToString(), rechnr);
		
			result.writeFromString(content);

			return result;
		}

		public virtual string getAddressLabel()
		{
			string result = null;
			string template, address;
			
			template = null;

			// Label template: title, name, optional Name2/Name3 lines, street, then a blank line
			// before zip code and city.
			template = "[<[Herrn][Herrn!=\"\"?\"\":0,00]\n>][Titel][Vorname][Vorsatz][Name1]\n[<[Name2][Name2!=\"\"?\"\":0,00]\n>][<[Name3][Name3!=\"\"?\"\":0,00]\n>][Strasse]\n\n[Plz] [Ort]";

			address = null;

			address = substituteMacros(template, 0);

			result = address;

			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
#endif

	public partial class BulkReader: IDisposable
	{
		private bool licensesRead;
		private int n;
		private Server server;
		private View view;
		private ArrayList objIds;
		private ArrayList licenseYears;
		private ArrayList licenseKeys;

		public unsafe BulkReader(Server server, string filterClause, string sortClause)
		{
			this.server = server;
			view = null;
			objIds = null;
			licenseYears = null;
			licenseKeys = null;
			licensesRead = false;

			// filterClause and sortClause are appended to the query as given, so each must carry
			// its own leading space and keyword.
			view = server.createView("SELECT objId, custNo, dtCreated, listname, name1, name2, name3, street, city, zipcode, type, title, prefix, forename, address FROM [AM-ViewComplete]"+filterClause+sortClause, 100);

			n = view.count();
		}

		public virtual int count()
		{
			return n;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
