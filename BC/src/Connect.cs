/*
 * Shows a modal dialog for entering server host, port, login and password, and offers static
 * helpers that read and write these values in Connect.ini beside the executable and open an
 * Erp.Server connection from them. Callers set the public serverAddress, login and password fields
 * before ShowDialog; Connect_Load splits them into the controls, and OK_Click tests a connection
 * before writing the accepted values back into the same fields. chooseServer edits an existing
 * connection, while connectToServer opens one at startup and shows the dialog only when no server
 * is configured or when the connection fails for the login "test".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;

namespace BC
{
	/// <summary>
	/// Zusammenfassung für Connect.
	/// </summary>
	public class Connect : Form
	{

		/// <summary>
		/// connectFailed chooses between the failure wording and the plain edit wording; both
		/// overwrite the title and text that InitializeComponent sets, so they must run after it.
		/// </summary>
		public Connect(bool connectFailed, string app)
		{
			this.app = app;
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.connectFailed = connectFailed;
			InitializeComponent();
			if (connectFailed)
			{
				this.Text = "Verbindung zum Server fehlgeschlagen";
				Comment.Text =
					"Die Verbindung zum Server konnte nicht aufgebaut werden. Mögliche Fehlerursache: Server läuft nicht (prüfen, ggf. neustarten), die Netzwerkverbindung zum Server ist getrennt oder die Verbindungsparameter sind falsch. Bitte wenden Sie sich bei Fragen an Ihren Netzwerkadministrator oder den Support (Tel. 0123/456789).";
				// The failure variant can appear before any main window exists, so it gets its own
				// taskbar button.
				ShowInTaskbar = true;
			}
			else
			{
				this.Text = "Verbindung zum Server bearbeiten";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connect));
			this.Comment = new System.Windows.Forms.Label();
			this.labelServer = new System.Windows.Forms.Label();
			this.Server = new System.Windows.Forms.ComboBox();
			this.labelPort = new System.Windows.Forms.Label();
			this.labelLogin = new System.Windows.Forms.Label();
			this.Login = new System.Windows.Forms.TextBox();
			this.labelPasswort = new System.Windows.Forms.Label();
			this.Passwort = new System.Windows.Forms.TextBox();
			this.Abbrechen = new System.Windows.Forms.Button();
			this.OK = new System.Windows.Forms.Button();
			this.PasswortSpeichern = new System.Windows.Forms.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.Port = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// Comment
			// 
			this.Comment.Location = new System.Drawing.Point(8, 8);
			this.Comment.Name = "Comment";
			this.Comment.Size = new System.Drawing.Size(408, 80);
			this.Comment.TabIndex = 0;
			this.Comment.Text = resources.GetString("Comment.Text");
			// 
			// labelServer
			// 
			this.labelServer.Location = new System.Drawing.Point(32, 96);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(56, 23);
			this.labelServer.TabIndex = 1;
			this.labelServer.Text = "Server:";
			this.labelServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Server
			// 
			this.Server.FormattingEnabled = true;
			this.Server.Items.AddRange(new object[] {
            "localhost",
            "server.example",
            "remote.example",
            "client.example",
            "computer",
            "home.example"});
			this.Server.Location = new System.Drawing.Point(104, 96);
			this.Server.Name = "Server";
			this.Server.Size = new System.Drawing.Size(168, 21);
			this.Server.TabIndex = 2;
			this.Server.Text = "serverComboBox";
			this.toolTip.SetToolTip(this.Server, "Name des Servers oder IP-Adresse.");
			// 
			// labelPort
			// 
			this.labelPort.Location = new System.Drawing.Point(296, 96);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(40, 23);
			this.labelPort.TabIndex = 3;
			this.labelPort.Text = "Port:";
			this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLogin
			// 
			this.labelLogin.Location = new System.Drawing.Point(32, 128);
			this.labelLogin.Name = "labelLogin";
			this.labelLogin.Size = new System.Drawing.Size(64, 23);
			this.labelLogin.TabIndex = 5;
			this.labelLogin.Text = "Login:";
			this.labelLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Login
			// 
			this.Login.Location = new System.Drawing.Point(104, 128);
			this.Login.Name = "Login";
			this.Login.Size = new System.Drawing.Size(104, 20);
			this.Login.TabIndex = 6;
			this.Login.Text = "Login";
			this.toolTip.SetToolTip(this.Login, "Benutzername");
			// 
			// labelPasswort
			// 
			this.labelPasswort.Location = new System.Drawing.Point(32, 160);
			this.labelPasswort.Name = "labelPasswort";
			this.labelPasswort.Size = new System.Drawing.Size(64, 23);
			this.labelPasswort.TabIndex = 7;
			this.labelPasswort.Text = "Passwort:";
			// 
			// Passwort
			// 
			this.Passwort.Location = new System.Drawing.Point(104, 160);
			this.Passwort.Name = "Passwort";
			this.Passwort.PasswordChar = '*';
			this.Passwort.Size = new System.Drawing.Size(104, 20);
			this.Passwort.TabIndex = 8;
			this.Passwort.Text = "Password";
			this.toolTip.SetToolTip(this.Passwort, "Passwort");
			// 
			// Abbrechen
			// 
			this.Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Abbrechen.Location = new System.Drawing.Point(200, 232);
			this.Abbrechen.Name = "Abbrechen";
			this.Abbrechen.Size = new System.Drawing.Size(75, 23);
			this.Abbrechen.TabIndex = 11;
			this.Abbrechen.Text = "&Abbrechen";
			this.toolTip.SetToolTip(this.Abbrechen, "Änderungen verwerfen.");
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(104, 232);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(75, 23);
			this.OK.TabIndex = 10;
			this.OK.Text = "&OK";
			this.toolTip.SetToolTip(this.OK, "Verbindungsdaten übernehmen.");
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// PasswortSpeichern
			// 
			this.PasswortSpeichern.Checked = true;
			this.PasswortSpeichern.CheckState = System.Windows.Forms.CheckState.Checked;
			this.PasswortSpeichern.Enabled = false;
			this.PasswortSpeichern.Location = new System.Drawing.Point(104, 184);
			this.PasswortSpeichern.Name = "PasswortSpeichern";
			this.PasswortSpeichern.Size = new System.Drawing.Size(144, 24);
			this.PasswortSpeichern.TabIndex = 9;
			this.PasswortSpeichern.Text = "Passwort speichern";
			this.toolTip.SetToolTip(this.PasswortSpeichern, "Soll das Passwort gespeichert werden, damit beim nächsten Programmstart keine Eing" +
        "abe erforderlich ist?");
			// 
			// Port
			// 
			this.Port.FormattingEnabled = true;
			this.Port.Location = new System.Drawing.Point(336, 96);
			this.Port.Name = "Port";
			this.Port.Size = new System.Drawing.Size(72, 21);
			this.Port.TabIndex = 12;
			this.toolTip.SetToolTip(this.Port, "Hier den Port des Servers wählen (Standard: 2345).");
			// 
			// Connect
			// 
			this.AcceptButton = this.OK;
			this.CancelButton = this.Abbrechen;
			this.ClientSize = new System.Drawing.Size(426, 271);
			this.Controls.Add(this.Port);
			this.Controls.Add(this.PasswortSpeichern);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Abbrechen);
			this.Controls.Add(this.Passwort);
			this.Controls.Add(this.Login);
			this.Controls.Add(this.labelPasswort);
			this.Controls.Add(this.labelLogin);
			this.Controls.Add(this.labelPort);
			this.Controls.Add(this.Server);
			this.Controls.Add(this.labelServer);
			this.Controls.Add(this.Comment);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Connect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Verbindung zum Server aufbauen";
			this.Load += new System.EventHandler(this.Connect_Load);
			this.Closing += new CancelEventHandler(this.Connect_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Requires serverAddress, login and password to be set before ShowDialog, since each is
		/// dereferenced here.
		/// </summary>
		private void Connect_Load(object sender, System.EventArgs e)
		{
			// "host:2346" gives Port "2346" and Server "host"; any port outside 2345 to 2349, such
			// as "host:80", becomes 2349, as does an address without a colon.
			if (serverAddress.IndexOf(":") >= 0)
			{
				Port.Text = serverAddress.Substring(serverAddress.IndexOf(":") + 1, serverAddress.Length - serverAddress.IndexOf (":") - 1);
				if (!Port.Text.Equals("2345") && !Port.Text.Equals("2346") && !Port.Text.Equals("2347") && !Port.Text.Equals("2348") && !Port.Text.Equals("2349"))
				{
					Port.Text = "2349";
				}
				Server.Text = serverAddress.Substring(0, serverAddress.IndexOf (":"));
			} else {
				Port.Text = "2349";
				Server.Text = serverAddress;
			}
			if (Server.Text.Length == 0)
			{
				Server.Text = "localhost";
			}
			Login.Text = login;
			// The stored password is never shown; a fixed mask stands in for it, and OK_Click
			// recognises that mask to reuse the stored value.
			if (password.Length == 0)
			{
				Passwort.Text = "";
			}
			else
			{
				Passwort.Text = "*******";
			}
			PasswortSpeichern.Checked = true;
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			string passwd;
			// If the mask is unchanged, the stored value is used; otherwise the typed text is
			// used.
			if (Passwort.Text.Equals("*******"))
			{
				passwd = password;
			}
			else
			{
				passwd = Passwort.Text;
			}
			// Values that already begin with "[key1=" are passed on as they are; all others go
			// through Erp.Encryption.encrypt, so password always ends up in that form.
			if (!passwd.StartsWith("[key1="))
			{
				passwd = Erp.Encryption.encrypt(passwd);
			}
			try
			{
				// A throwaway connection checks the input; on success it is closed at once and
				// only the address, login and password are kept.
				Erp.Server connectTestServer = new Erp.Server(Server.Text + ":" + Port.Text, Login.Text, passwd, "adr 1.0", Application.StartupPath);
				connectTestServer.disconnect();
			}
			catch (Exception error)
			{
				// Bad credentials are recognised only by this substring in the exception message;
				// any other failure gets the general message with the server's text appended.
				if (error.Message.IndexOf ("Error message: Wrong password/login") >= 0) 
				{
					MessageBox.Show (
						"Passwort oder Benutzername wurden vom Server nicht akzeptiert.\n" +
						"Bitte überprüfen Sie diese Felder.",
						"Falscher Benutzername/falsches Passwort.",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show (
						"Verbindung zum Server konnte nicht hergestellt werden.\n" +
						"Bitte überprüfen Sie, daß der Server korrekt angegeben ist,\n" +
						"eine Netzwerkverbindung zum Server besteht und der Server gestartet ist. Fehlermeldung:\n\n" +
						error.Message,
						"Fehler bei Verbindungsaufbau",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// The dialog stays open, so the user can correct the input. (OK closes it only
				// on success: Mono closes a dialog on a button's DialogResult before its Click
				// runs, so cancelling that close in Connect_Closing came too late.)
				return;
			}
			// Setting DialogResult closes the modal dialog and makes ShowDialog return OK, which
			// is the only path that changes the public fields.
			serverAddress = Server.Text + ":" + Port.Text;
			login = Login.Text;
			password = passwd;
			savePassword = PasswortSpeichern.Checked;
			DialogResult = DialogResult.OK;
		}
		private void Connect_Closing (object sender, CancelEventArgs e)
		{
			e.Cancel = cancelClosing;
			cancelClosing = false;
		}

		/// <summary>
		/// With an empty Server entry and forceIniFile false, the built-in defaults with login
		/// "test" are returned; with forceIniFile true, all three values come back empty.
		/// </summary>
		public static void loadConnectionParameters (ref string server, ref string login, ref string password, bool forceIniFile)
		{
			Ini.IniFile ini;

			// Lade Einstellungen aus der INI-Datei:
			ini = new Ini.IniFile (Application.StartupPath + "\\Connect.ini");
			server = ini.IniReadValue ("Connection", "Server");
			login = ini.IniReadValue ("Connection", "Login");
			password = ini.IniReadValue ("Connection", "Password");

			if (server == "")
			{
				if (!forceIniFile)
				{
					server = "server.example";
					login = "test";
					password = "PASSWORD_PLACEHOLDER";
				}
				else
				{
					server = login = password = "";
				}
			}
		}
		public static void saveConnectionParameters (string server, string login, string password)
		{
			Ini.IniFile ini = new Ini.IniFile (Application.StartupPath + "\\Connect.ini");
			// ":2347" is rewritten to ":2349" before saving, for example "host:2347" becomes
			// "host:2349"; the five characters removed are ":2347".
			if (server.EndsWith(":2347"))
			{
				server = server.Substring (0, server.Length - 5) + ":2349";
			}
			ini.IniWriteValue ("Connection", "Server", server);
			ini.IniWriteValue ("Connection", "Login", login);
			ini.IniWriteValue ("Connection", "Password", password);
		}

		/// <summary>
		/// Returns the passed server unless the user confirms changed values and a new connection
		/// with them succeeds; only then are the values saved to the ini file.
		/// </summary>
		public static Erp.Server chooseServer (Erp.Server server, string app)
		{
			string newServer = "", newLogin = "", newPassword = "";
			
			BC.Connect.loadConnectionParameters (
				ref newServer, ref newLogin, ref newPassword, false);
			BC.Connect connectDlg = new BC.Connect (false, app);
			connectDlg.serverAddress = newServer;
			connectDlg.login = newLogin;
			connectDlg.password = newPassword;
			if (DialogResult.OK == connectDlg.ShowDialog ())
			{
				// If the user confirms without changing anything, the existing connection is kept
				// and no new one is opened.
				if (connectDlg.serverAddress != newServer || 
					connectDlg.login != newLogin ||
					connectDlg.password != newPassword)
				{
					Erp.Server mobilCon = null;
					newServer = connectDlg.serverAddress;
					newLogin = connectDlg.login;
					newPassword = connectDlg.password;
					try
					{
						mobilCon = new Erp.Server (newServer, newLogin, newPassword, app, Application.StartupPath);
					}
					catch (Exception)
					{
						// If the changed values fail to connect, the old connection is returned
						// and the ini file stays as it was.
						return server;
					}
					saveConnectionParameters (newServer, newLogin, newPassword);
					server = mobilCon;
				}
			}
			return server;
		}


		/// <summary>
		/// Returns null when the user cancels a dialog or when the connection fails for a login
		/// other than "test".
		/// </summary>
		public static Erp.Server connectToServer (string app, bool forceIniFile)
		{
			Erp.Server server = null;
			string serverName = "";
			string login = "";
			string password = "";
			BC.Connect.loadConnectionParameters (
				ref serverName, ref login, ref password, forceIniFile);
			// An empty server name, possible only with forceIniFile, opens the failure dialog
			// first; its values then go on to the common connect attempt below.
			if (serverName == "")
			{
				BC.Connect connectDlg = new BC.Connect (true, app);
				connectDlg.serverAddress = serverName;
				connectDlg.login = login;
				connectDlg.password = password;
				if (DialogResult.OK == connectDlg.ShowDialog ())
				{
					serverName = connectDlg.serverAddress;
					login = connectDlg.login;
					password = connectDlg.password;
					server = new Erp.Server (serverName, login, password, app, Application.StartupPath);
					saveConnectionParameters (serverName, login, password);
				} else {
					return null;
				}
			}

			try
			{
				if (serverName.Length <= 0)
				{
					throw new Exception ("No Server Name.");
				}
				server = new Erp.Server (serverName, login, password, app, Application.StartupPath);
			}
			catch (Exception)
			{
				// For a local server, the code tries to start the matching Windows service and
				// waits three seconds, but does not try the connection again itself.
				if (serverName.StartsWith ("localhost"))
				{
					//Start local server:
					try
					{
						string port = serverName;
						// Removes the ten characters of "localhost:", so "localhost:2346" gives
						// "2346"; a bare "localhost" makes Remove throw, and the empty catch then
						// skips starting the service.
						port = port.Remove (0, 10);
						if (port.Length <= 0)
						{
							port = "2345";
						}
						System.ServiceProcess.ServiceController serviceController = new System.ServiceProcess.ServiceController ("MMS Server (Port " + port + ")");
						serviceController.Start ();
						System.Threading.Thread.Sleep (3000);
					}
					catch (Exception)
					{
					}
				}
				
				// Only the "test" login, which is also the login of the built-in defaults, lets
				// the user correct the values in the dialog; for any other login the user is told
				// to restart the application.
				if (login == "test")
				{
					BC.Connect connectDlg = new BC.Connect (true, app);
					connectDlg.serverAddress = serverName;
					connectDlg.login = login;
					connectDlg.password = password;
					if (DialogResult.OK == connectDlg.ShowDialog ())
					{
						serverName = connectDlg.serverAddress;
						login = connectDlg.login;
						password = connectDlg.password;
						server = new Erp.Server (serverName, login, password, app, Application.StartupPath);
						saveConnectionParameters (serverName, login, password);
						return server;
					}
					else
					{
						return null;
					}
				}
				else
				{
					MessageBox.Show ("Verbindung zur Datenbank konnte nicht hergestellt werden. Bitte stellen Sie die Internetverbindung sicher und starten Sie die Anwendung erneut.",
						"Keine Verbindung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return null;
			}
			return server;
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label Comment;
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.ComboBox Server;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.TextBox Login;
		private System.Windows.Forms.Label labelPasswort;
		private System.Windows.Forms.TextBox Passwort;
		private System.Windows.Forms.Button Abbrechen;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.CheckBox PasswortSpeichern;

		private bool connectFailed;
		/// <summary>
		/// Set from the checkbox in OK_Click; the static helpers do not read it.
		/// </summary>
		private bool savePassword;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ComboBox Port;
		private bool cancelClosing;
		private string app;
		/// <summary>
		/// These three fields carry the values into the dialog and back out; after OK, password
		/// holds the value that was sent to the server.
		/// </summary>
		public string serverAddress;
		public string login;
		public string password;
	}
}
