/*
 * A Windows Forms dialog whose fields hold its controls: a few single controls plus numbered rows
 * of text boxes, check boxes and buttons running from 1 to 20. The constructor stores the two
 * objects it is given, builds the controls through InitializeComponent and then shows
 * btnSendToServer only when the given object's cert flag is set. Dispose releases the components
 * container and then hands off to the base Form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SyroZa;

namespace Renverio
{
	public partial class Beitrag : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Container for the form's designer components; Dispose checks it for null before
		/// disposing it, so a form that never fills it still closes without an exception.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Set by the constructor before InitializeComponent runs. It is protected, so derived
		/// forms and the other parts of this partial class can read it; its cert flag decides
		/// whether btnSendToServer is shown.
		/// </summary>
		protected SyroZa.Renverio renverio;
		/// <summary>
		/// Set by the constructor together with renverio and kept for the form's lifetime; nothing
		/// in this part of the class replaces it afterwards.
		/// </summary>
		protected SyroZa.Monat monat;

		/// <summary>
		/// The per-row controls come in numbered sets (Name, Einzel, Send, Kor, Dauer, Liste and
		/// Bn, each numbered 1 to 20). Fields that share a number belong to one row, so adding or
		/// removing a row means touching every set.
		/// </summary>
		System.Windows.Forms.Button Listen;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelItsg;
		System.Windows.Forms.Label label8;
		System.Windows.Forms.Button Cancel;
		System.Windows.Forms.TextBox Name1;
		System.Windows.Forms.TextBox Name2;
		System.Windows.Forms.TextBox Name3;
		System.Windows.Forms.TextBox Name4;
		System.Windows.Forms.TextBox Name5;
		System.Windows.Forms.TextBox Name6;
		System.Windows.Forms.TextBox Name7;
		System.Windows.Forms.TextBox Name8;
		System.Windows.Forms.TextBox Name9;
		System.Windows.Forms.TextBox Name10;
		System.Windows.Forms.TextBox Name11;
		System.Windows.Forms.TextBox Name12;
		System.Windows.Forms.TextBox Name13;
		System.Windows.Forms.Button Einzel1;
		System.Windows.Forms.Button Einzel2;
		System.Windows.Forms.Button Einzel3;
		System.Windows.Forms.Button Einzel4;
		System.Windows.Forms.Button Einzel5;
		System.Windows.Forms.Button Einzel6;
		System.Windows.Forms.Button Einzel7;
		System.Windows.Forms.Button Einzel8;
		System.Windows.Forms.Button Einzel9;
		System.Windows.Forms.Button Einzel10;
		System.Windows.Forms.Button Einzel11;
		System.Windows.Forms.Button Einzel12;
		System.Windows.Forms.Button Einzel13;
		System.Windows.Forms.Button Einzel14;
		System.Windows.Forms.Button Einzel15;
		System.Windows.Forms.Button Einzel16;
		System.Windows.Forms.Button Einzel17;
		/// <summary>
		/// SendAlle sits apart from the numbered Send1 to Send20 boxes, so it is not part of any
		/// single row.
		/// </summary>
		System.Windows.Forms.CheckBox SendAlle;
		System.Windows.Forms.CheckBox Send2;
		System.Windows.Forms.CheckBox Send1;
		System.Windows.Forms.CheckBox Send3;
		System.Windows.Forms.CheckBox Send4;
		System.Windows.Forms.CheckBox Send5;
		System.Windows.Forms.CheckBox Send6;
		System.Windows.Forms.CheckBox Send7;
		System.Windows.Forms.CheckBox Send8;
		System.Windows.Forms.CheckBox Send9;
		System.Windows.Forms.CheckBox Send10;
		System.Windows.Forms.CheckBox Send11;
		System.Windows.Forms.CheckBox Send12;
		System.Windows.Forms.CheckBox Send13;
		System.Windows.Forms.CheckBox Send14;
		System.Windows.Forms.CheckBox Send15;
		System.Windows.Forms.CheckBox Send16;
		System.Windows.Forms.CheckBox Send17;
		System.Windows.Forms.CheckBox Send18;
		System.Windows.Forms.TextBox Name14;
		System.Windows.Forms.TextBox Name15;
		System.Windows.Forms.TextBox Name16;
		System.Windows.Forms.TextBox Name17;
		System.Windows.Forms.TextBox Name18;
		private System.Windows.Forms.TextBox Name19;
		private System.Windows.Forms.TextBox Name20;
		private System.Windows.Forms.Button Einzel18;
		private System.Windows.Forms.Button Einzel20;
		private System.Windows.Forms.Button Einzel19;
		private System.Windows.Forms.CheckBox Send20;
		private System.Windows.Forms.CheckBox Send19;
		System.Windows.Forms.CheckBox Kor20;
		System.Windows.Forms.CheckBox Kor19;
		System.Windows.Forms.CheckBox Kor18;
		System.Windows.Forms.CheckBox Kor17;
		System.Windows.Forms.CheckBox Kor16;
		System.Windows.Forms.CheckBox Kor15;
		System.Windows.Forms.CheckBox Kor14;
		System.Windows.Forms.CheckBox Kor13;
		System.Windows.Forms.CheckBox Kor12;
		System.Windows.Forms.CheckBox Kor11;
		System.Windows.Forms.CheckBox Kor10;
		System.Windows.Forms.CheckBox Kor9;
		System.Windows.Forms.CheckBox Kor8;
		System.Windows.Forms.CheckBox Kor7;
		System.Windows.Forms.CheckBox Kor6;
		System.Windows.Forms.CheckBox Kor5;
		System.Windows.Forms.CheckBox Kor4;
		System.Windows.Forms.CheckBox Kor3;
		System.Windows.Forms.CheckBox Kor1;
		System.Windows.Forms.CheckBox Kor2;
		System.Windows.Forms.CheckBox Dauer20;
		System.Windows.Forms.CheckBox Dauer19;
		System.Windows.Forms.CheckBox Dauer18;
		System.Windows.Forms.CheckBox Dauer17;
		System.Windows.Forms.CheckBox Dauer16;
		System.Windows.Forms.CheckBox Dauer15;
		System.Windows.Forms.CheckBox Dauer14;
		System.Windows.Forms.CheckBox Dauer13;
		System.Windows.Forms.CheckBox Dauer12;
		System.Windows.Forms.CheckBox Dauer11;
		System.Windows.Forms.CheckBox Dauer10;
		System.Windows.Forms.CheckBox Dauer9;
		System.Windows.Forms.CheckBox Dauer8;
		System.Windows.Forms.CheckBox Dauer7;
		System.Windows.Forms.CheckBox Dauer6;
		System.Windows.Forms.CheckBox Dauer5;
		System.Windows.Forms.CheckBox Dauer4;
		System.Windows.Forms.CheckBox Dauer3;
		System.Windows.Forms.CheckBox Dauer1;
		System.Windows.Forms.CheckBox Dauer2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button Liste2;
		private System.Windows.Forms.Button Liste3;
		private System.Windows.Forms.Button Liste4;
		private System.Windows.Forms.Button Liste5;
		private System.Windows.Forms.Button Liste6;
		private System.Windows.Forms.Button Liste7;
		private System.Windows.Forms.Button Liste8;
		private System.Windows.Forms.Button Liste9;
		private System.Windows.Forms.Button Liste10;
		private System.Windows.Forms.Button Liste11;
		private System.Windows.Forms.Button Liste12;
		private System.Windows.Forms.Button Liste13;
		private System.Windows.Forms.Button Liste14;
		private System.Windows.Forms.Button Liste15;
		private System.Windows.Forms.Button Liste16;
		private System.Windows.Forms.Button Liste17;
		private System.Windows.Forms.Button Liste18;
		private System.Windows.Forms.Button Liste19;
		private System.Windows.Forms.Button Liste20;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox Ausgabeart;
		private System.Windows.Forms.TextBox Bn1;
		private System.Windows.Forms.TextBox Bn2;
		private System.Windows.Forms.TextBox Bn3;
		private System.Windows.Forms.TextBox Bn4;
		private System.Windows.Forms.TextBox Bn5;
		private System.Windows.Forms.TextBox Bn6;
		private System.Windows.Forms.TextBox Bn7;
		private System.Windows.Forms.TextBox Bn8;
		private System.Windows.Forms.TextBox Bn11;
		private System.Windows.Forms.TextBox Bn9;
		private System.Windows.Forms.TextBox Bn10;
		private System.Windows.Forms.TextBox Bn17;
		private System.Windows.Forms.TextBox Bn16;
		private System.Windows.Forms.TextBox Bn18;
		private System.Windows.Forms.TextBox Bn15;
		private System.Windows.Forms.TextBox Bn14;
		private System.Windows.Forms.TextBox Bn13;
		private System.Windows.Forms.TextBox Bn12;
		private System.Windows.Forms.TextBox Bn19;
		private System.Windows.Forms.TextBox Bn20;
		/// <summary>
		/// Benutzername, Kennwort and ZugangsBnr are plain text boxes, so any masking of their
		/// input depends on how the controls are set up when they are created.
		/// </summary>
		private System.Windows.Forms.TextBox Benutzername;
		private System.Windows.Forms.TextBox Kennwort;
		private System.Windows.Forms.Button Nachweise;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox Svormonat;
		private System.Windows.Forms.LinkLabel linkLabel;
		private System.Windows.Forms.CheckBox Einzelseite;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.TextBox ZugangsBnr;
		private System.Windows.Forms.LinkLabel pruefeLogin;
		/// <summary>
		/// Public, so code outside the form can read or assign it; nothing in this part of the
		/// class gives it a value, so it stays null until someone does.
		/// </summary>
		public string filename;
		private System.Windows.Forms.Button btnSendToServer;
		private System.Windows.Forms.Button Liste1;
		private System.Windows.Forms.Button btnHistory;
		private System.Windows.Forms.Button btnHilfe;
		private System.Windows.Forms.Button Senden;
		private System.Windows.Forms.CheckBox chkSvPremium;
		private System.Windows.Forms.TabControl tabSendeControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.LinkLabel linkLabel4;
		private System.Windows.Forms.TextBox txtElsterPwd;
		private System.Windows.Forms.TextBox txtElsterPfx;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.Button btnSVPortalSenden;
		private System.Windows.Forms.LinkLabel linkLabel5;
		private System.Windows.Forms.RadioButton radEdge;
		private System.Windows.Forms.RadioButton radChrome;
		#endregion

		/// <summary>
		/// Public and starts as false; neither the constructor nor Dispose changes it, so its value
		/// depends on whatever code uses this form.
		/// </summary>
		public bool dversenden = false;

		/// <summary>
		/// Both arguments are stored without a null check, and renverio is dereferenced right away,
		/// so passing null for renverio throws a NullReferenceException before the form can be
		/// used.
		/// </summary>
		public Beitrag(SyroZa.Renverio renverio,
			SyroZa.Monat monat)
		{
			// The references are stored before InitializeComponent runs, so they are already in
			// place during control setup.
			this.renverio = renverio;
			this.monat = monat;
			// Builds the controls and assigns the control fields. Until this call returns, those
			// fields still hold null.
			InitializeComponent();

			// nur im Cert-Modus zu sehen
			if ( renverio.cert)
			{
				// This runs after InitializeComponent, so it overrides any Visible value the
				// designer code set for the button. When cert is false the button keeps that
				// designer value, because this line never sets it to false.
				this.btnSendToServer.Visible = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is true the call comes from Dispose() and managed objects may be
			// released. When it is false the call comes from the finalizer, and the container is
			// left alone because it may already have been collected.
			if( disposing )
			{
				// components can be null if the form never created its container, which is why it
				// is checked before being disposed.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Always reached, whatever the value of disposing, so the Form base class can release
			// its window handle and child controls even when there was no components container.
			base.Dispose( disposing );
		}
	}
}
