/*
 * A WinForms user control for choosing, adding, deleting and renaming wage types (Lohnart) of one
 * Lohnart.Typ, taken from the lohnarten collection of a SyroZa.Renverio object. After
 * construction, init must be called to store renverio and typ and fill the sorted dropdown. Until
 * then renverio stays null and every button handler does nothing. The dropdown holds the Lohnart
 * objects themselves, so renaming or changing art on a selected item changes the shared collection
 * directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SyroZa;

using BC;


namespace Renverio
{
	public class LohnartAuswahl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelOben;
		private System.Windows.Forms.Button Umbenennen;
		private System.Windows.Forms.Button Loeschen;
		private System.Windows.Forms.Button Neu;
		public System.Windows.Forms.ComboBox Lohnart;
		private System.ComponentModel.Container components;
		private SyroZa.Renverio				renverio;
		private Lohnart.Typ	typ;

		public LohnartAuswahl()
		{
			renverio=null;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Fills the dropdown with entries whose typ matches and selects the first one, if any.
		/// When renverio.cert is true, the rename button is hidden.
		/// </summary>
		public void init(SyroZa.Renverio renverio,Lohnart.Typ typ)
		{
			this.renverio		=renverio;
			this.typ		=typ;

			if(renverio!=null)
			{
				foreach(int key in renverio.lohnarten.Keys)
				{
					Lohnart	z=renverio.lohnarten[key];

					// Personenabhaengig entries are left out here; Loeschen_Click can put an entry
					// into that state, and Neu_Click can bring it back.
					if(z.typ==typ && z.art!=SyroZa.Lohnart.Art.Personenabhaengig)
						Lohnart.Items.Add(renverio.lohnarten[key]);
				}
				if(Lohnart.Items.Count>0)
					Lohnart.SelectedIndex=0;

				if(renverio.cert==true)
					Umbenennen.Visible=false;
			}
		}

		/// <summary>
		/// The renverio and typ arguments are not stored here; init must still be called.
		/// </summary>
		public LohnartAuswahl(SyroZa.Renverio renverio,Lohnart.Typ typ):
		this()
    {
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelOben = new System.Windows.Forms.Panel();
			this.Umbenennen = new System.Windows.Forms.Button();
			this.Loeschen = new System.Windows.Forms.Button();
			this.Neu = new System.Windows.Forms.Button();
			this.Lohnart = new System.Windows.Forms.ComboBox();
			this.panelOben.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOben
			// 
			this.panelOben.Controls.Add(this.Umbenennen);
			this.panelOben.Controls.Add(this.Loeschen);
			this.panelOben.Controls.Add(this.Neu);
			this.panelOben.Controls.Add(this.Lohnart);
			this.panelOben.Location = new System.Drawing.Point(8, 8);
			this.panelOben.Name = "panelOben";
			this.panelOben.Size = new System.Drawing.Size(602, 40);
			this.panelOben.TabIndex = 0;
			// 
			// Umbenennen
			// 
			this.Umbenennen.Location = new System.Drawing.Point(488, 8);
			this.Umbenennen.Name = "Umbenennen";
			this.Umbenennen.Size = new System.Drawing.Size(88, 23);
			this.Umbenennen.TabIndex = 3;
			this.Umbenennen.Text = "&Umbenennen";
			this.Umbenennen.Click += new System.EventHandler(this.Umbenennen_Click);
			// 
			// Loeschen
			// 
			this.Loeschen.Location = new System.Drawing.Point(400, 8);
			this.Loeschen.Name = "Loeschen";
			this.Loeschen.Size = new System.Drawing.Size(75, 23);
			this.Loeschen.TabIndex = 2;
			this.Loeschen.Text = "&Löschen";
			this.Loeschen.Click += new System.EventHandler(this.Loeschen_Click);
			// 
			// Neu
			// 
			this.Neu.Location = new System.Drawing.Point(312, 8);
			this.Neu.Name = "Neu";
			this.Neu.Size = new System.Drawing.Size(75, 23);
			this.Neu.TabIndex = 1;
			this.Neu.Text = "&Neu";
			this.Neu.Click += new System.EventHandler(this.Neu_Click);
			// 
			// Lohnart
			// 
			this.Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Lohnart.Location = new System.Drawing.Point(16, 8);
			this.Lohnart.Name = "Lohnart";
			this.Lohnart.Size = new System.Drawing.Size(272, 21);
			this.Lohnart.Sorted = true;
			this.Lohnart.TabIndex = 0;
			// 
			// LohnartAuswahl
			// 
			this.Controls.Add(this.panelOben);
			this.Name = "LohnartAuswahl";
			this.Size = new System.Drawing.Size(616, 56);
			this.panelOben.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Neu_Click(object sender, System.EventArgs e)
		{
			if(renverio!=null)
			{
				LohnartNeu neu;
				string	txt="";
				string	txt2	="";
				// Only Bezug and Abzug set labels; any other typ leaves both empty, giving a
				// dialog title such as "<Neuer >".
				switch(typ)
				{
				case SyroZa.Lohnart.Typ.Bezug:
					txt		="Bezug";
					txt2	="Bezüge";
					break;
				case SyroZa.Lohnart.Typ.Abzug:
					txt		="Abzug";
					txt2	="Abzüge";
					break;
				}
				neu=new LohnartNeu(renverio,typ,"<Neuer "+txt+">","Neuen "+txt+" anlegen",txt2);

				if(neu.ShowDialog()==DialogResult.OK)
				{
					// f records whether the dialog result has already been handled; if it is still
					// false after the loop, a fresh entry is created.
					bool f=false;
					if(neu.la!=null)
					{
						f=true;
						int a=Lohnart.Items.Add(neu.la);
						Lohnart.SelectedIndex=a;
					}
					// Looks for a hidden Personenabhaengig entry of the same typ and name, and
					// revives it as Programm instead of creating a duplicate. An empty neu.name
					// ends the loop on its first pass, reselects index 0 and creates nothing.
					foreach(int key in renverio.lohnarten.Keys)
					{
						Lohnart z=renverio.lohnarten[key];

						if(neu.name=="")
						{
							if(Lohnart.Items.Count>0)
								Lohnart.SelectedIndex=0;
							f=true;
							break;
						}
						else if(z.typ==typ && z.art==SyroZa.Lohnart.Art.Personenabhaengig && z.ToString()==neu.name)
						{
							z.art=SyroZa.Lohnart.Art.Programm;
							int a=Lohnart.Items.Add(z);
							Lohnart.SelectedIndex=a;
							f=true;
							break;
						}
					}
					if(f==false) {
						Lohnart z	= renverio.lohnarten.neu();
						z.typ	= typ;
						z.name	= neu.name;
						// Name prefixes are compared case-insensitively and set default flags plus
						// a zulage. For example, "Sonntagszuschlag" gives Left(8) "Sonntags",
						// upper-cased "SONNTAGS", so zulage becomes 50.
						if( StrFn.Left(z.name,7).ToUpper()=="NACHTZU" ||
							StrFn.Left(z.name,8).ToUpper()=="SONNTAGS" ||
							StrFn.Left(z.name,9).ToUpper()=="FEIERTAGS" ) {
							//
							// Werden hier die Defaultwerte der Nachtzu/sonn/zu, gefüllt !!
							//
							z.art		= SyroZa.Lohnart.Art.Programm;
							z.steuer	= SyroZa.Lohnart.Steuer.NormaleSteuer;
							z.svpfl		= true;
							z.stpfl		= true;
							z.stlohn		= true;
							if(StrFn.Left(z.name,7).ToUpper()=="NACHTZU")
								z.zulage=25;
							if(StrFn.Left(z.name,8).ToUpper()=="SONNTAGS")
								z.zulage=50;
							if(StrFn.Left(z.name,9).ToUpper()=="FEIERTAGS")
								z.zulage=125;
						}
						int a=Lohnart.Items.Add(z);
						Lohnart.SelectedIndex=a;
					}
				}
			}
		}

		private void Loeschen_Click(object sender, System.EventArgs e)
		{
			if(renverio==null)
				return;
			Lohnart l;
			int selected=Lohnart.SelectedIndex;
			bool system=false;
			if(selected>=0)
			{
				l=(Lohnart)Lohnart.SelectedItem;
				if(l!=null)
				{
					string txt="";
					int z=0;
					// Scans the newest months backward while j > Count-48; with Count 60, j runs
					// from 59 down to 13. Only p.an.bezuege entries with a nonzero betrag count. A
					// use in a month with j > Count-24 (59..37 here) blocks deletion and is
					// listed. A use found only in the older scanned months sets system, so the
					// entry is hidden rather than removed.
					for(int j=renverio.monate.Count-1;j>=0 && j>renverio.monate.Count-48;j--)
					{
						foreach(string key in renverio.monate[j].personen.Keys)
						{
							Person p=renverio.monate[j].personen[key];
							Monat m=renverio.monate[j];
							foreach(Gehaltsposten pp in p.an.bezuege)
							{
								if(pp.lohnart==l.key && pp.betrag!=0)
								{
									// Prüfung auf die letzten 2 Jahre
									if(renverio.monate.Count-24 < j)
									{
										txt+="Lohnart "+l.name+" wird in "+m.monat+"/"+m.jahr+" für "+p.name+" verwendet.\n";
										z++;
									}
									else if(renverio.monate.Count-48 < j)
									{
										system=true;
									}
								}
							}
							// Once more than ten uses are listed, both loops stop, which limits
							// the length of the message.
							if(z>10)
								break;
						}
						if(z>10)
							break;
					}
					if(txt.Length>0)
					{
						txt+="\nLöschen der Lohnart nicht möglich.";
						MessageBox.Show(txt);
						return;
					}
					DialogResult r=MessageBox.Show("Lohnart \""+l.ToString()+"\" löschen?","Löschen bestätigen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if(r==DialogResult.Yes)
					{
						Lohnart.Items.Remove(l);
						if(system==true)
							l.art=SyroZa.Lohnart.Art.Personenabhaengig;
						else
							renverio.lohnarten.loeschen(l.key);
						// Clamps the old index to the new last item; when the list becomes empty
						// this gives -1, which clears the selection.
						if(selected>=Lohnart.Items.Count)
							selected=Lohnart.Items.Count-1;
						Lohnart.SelectedIndex=selected;
					}
				}
			}
		}

		private void Umbenennen_Click(object sender, System.EventArgs e)
		{
			if(renverio==null)
				return;

			Lohnart	selected=(Lohnart)Lohnart.SelectedItem;

			if(selected!=null)
			{
				// Renaming is allowed only for entries with art System or for the entry named
				// "Vorschuß".
				if(selected.art!=SyroZa.Lohnart.Art.System && selected.name!="Vorschuß")
				{
					MessageBox.Show("\""+selected.ToString()+"\" ist eine Programm-Lohnart und kann nicht umbenannt werden.","Umbenennen nicht möglich",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}

				NameUmbenennen nu=new NameUmbenennen(renverio,selected.ToString(),"","Lohnart umbenennen","Alte Bezeichnung:","Neue Bezeichnung:");

				if(nu.ShowDialog()==DialogResult.OK)
				{
					selected.name=nu.name;
					// Rebuilds the list by typ alone, so unlike init it also shows
					// Personenabhaengig entries, then reselects the renamed entry by key.
					Lohnart.Items.Clear();
					foreach(int key in renverio.lohnarten.Keys)
					{
						if(renverio.lohnarten[key].typ==typ)
						{
							int a=Lohnart.Items.Add(renverio.lohnarten[key]);
							if(key==selected.key)
								Lohnart.SelectedIndex=a;
						}
					}
				}

			}
		}
	}
}
