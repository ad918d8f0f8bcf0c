/*
 * Moves client files between this installation and an FTP server, using a server address and login
 * from settings and a customer folder named by the first five characters of a registry number. The
 * static upload, download, delete, append and listing helpers each build a fresh FtpWebRequest
 * with the shared credentials; most retry up to four times with 200 ms pauses and rethrow the last
 * failure. The form lists the server directory on load and uploads the open client under
 * renverio.fst.ftpName. A download goes into the Temp folder under renverio.path, is then copied
 * into renverio.path and opened, and each delete refreshes the list through Hotline_Load.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using BC;
using SyroZa;

namespace Renverio
  {
  public class Hotline : System.Windows.Forms.Form
    {
    // Server und Zugang aus den Einstellungen (HKLM\Software\Microlobu), ohne sie die des Herstellers.
    static string server= SyroZa.Helpers.Einstellung("HotlineServer", "ftp://ftp.example/httpdocs/hotline/");
    static string user = SyroZa.Helpers.Einstellung("HotlineBenutzer", "<ftp-user>");
    static string password = SyroZa.Helpers.Einstellung("HotlineKennwort", "<ftp-password>");
    /// <summary>
    /// Raw text of the last directory listing, overwritten after every chunk read by getDirectory
    /// and getDirectoryDebug.
    /// </summary>
    static string sfiles = null;

    private SyroZa.Renverio renverio;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListBox Files;
    private System.Windows.Forms.Button Upload;
    private System.Windows.Forms.Button Download;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button OK;
    private System.Windows.Forms.Button Loeschen;
    private System.Windows.Forms.Button DeleteAll;

    public Hotline(SyroZa.Renverio renverio)
      {
      this.renverio = renverio;
      InitializeComponent();
      }

    /// <summary>
    /// Uploads to server + kdnr + "/" + remotefilename. The folder is created first, and a failed
    /// MakeDirectory, for example because the folder already exists, is retried and then ignored.
    /// The upload counts attempt from 3 down to 0, so it is tried four times; the last failure is
    /// rethrown and earlier ones wait 200 ms. The whole file is read into memory on each attempt,
    /// and only status 226 (ClosingData) counts as success.
    /// </summary>
    public static void upload(string localfilename, string remotefilename)
      {
      string kdnr= getKdNr();
      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server + kdnr));
          request.Credentials = new NetworkCredential(user, password);
          request.UseBinary = true;
          request.Method = WebRequestMethods.Ftp.MakeDirectory;
          request.GetResponse().Close();
          break;
          }
        catch
          {
          Thread.Sleep(200);
          }

      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server + kdnr + "/" + remotefilename));
          request.Credentials = new NetworkCredential(user, password);
          request.UseBinary = true;
          request.Method = WebRequestMethods.Ftp.UploadFile;
          byte[] fileContents= System.IO.File.ReadAllBytes(localfilename);
          int length= fileContents.Length;
          BinaryWriter requestStream= new BinaryWriter(request.GetRequestStream());
          requestStream.Write(fileContents, 0, length);
          requestStream.Close();
          FtpWebResponse response = (FtpWebResponse)request.GetResponse();
          response.Close();
          if (response.StatusCode != FtpStatusCode.ClosingData)
            throw new Exception("Could not upload file.");
          break;
          }
        catch (Exception e)
          {
          if (attempt <= 0)
            throw;
          Thread.Sleep(200);
          }
      }

    /// <summary>
    /// Same two steps as upload, but into the fixed folder "elena" instead of the customer folder,
    /// so getKdNr is not consulted.
    /// </summary>
    public static void uploadElena(string localfilename, string remotefilename)
      {
      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server + "elena"));
          request.Credentials = new NetworkCredential(user, password);
          request.UseBinary = true;
          request.Method = WebRequestMethods.Ftp.MakeDirectory;
          request.GetResponse().Close();
          break;
          }
        catch
          {
          Thread.Sleep(200);
          }

      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server + "elena" + "/" + remotefilename));
          request.Credentials = new NetworkCredential(user, password);
          request.UseBinary = true;
          request.Method = WebRequestMethods.Ftp.UploadFile;
          byte[] fileContents= System.IO.File.ReadAllBytes(localfilename);
          int length= fileContents.Length;
          BinaryWriter requestStream= new BinaryWriter(request.GetRequestStream());
          requestStream.Write(fileContents, 0, length);
          requestStream.Close();
          FtpWebResponse response = (FtpWebResponse)request.GetResponse();
          if (response.StatusCode != FtpStatusCode.ClosingData)
            throw new Exception("Could not upload file.");
          break;
          }
        catch (Exception e)
          {
          if (attempt <= 0)
            throw;
          Thread.Sleep(200);
          }
      }

    /// <summary>
    /// remotefilename is taken relative to the server root, not the customer folder, and
    /// Loeschen_Click passes list entries as shown. Success is status 250 (FileActionOK); any other
    /// status is retried like an exception.
    /// </summary>
    public static void delete(string remotefilename)
      {
      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server + remotefilename));
          request.Credentials = new NetworkCredential(user, password);
          request.UseBinary = true;
          request.Method = WebRequestMethods.Ftp.DeleteFile;
          FtpWebResponse response = (FtpWebResponse)request.GetResponse();
          response.Close();
          if (response.StatusCode != FtpStatusCode.FileActionOK)
            throw new Exception("Could not delete file.");
          break;
          }
        catch (Exception e)
          {
          if (attempt <= 0)
            throw;
          Thread.Sleep(200);
          }
      }

    /// <summary>
    /// Appends the bytes from Helpers.StringToByte to a file relative to the server root;
    /// ContentLength is set to the byte count before the request stream is opened, and no folder is
    /// created first.
    /// </summary>
    public static void append(string appendstring, string remotefilename)
      {
      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server + remotefilename);
          request.Method = WebRequestMethods.Ftp.AppendFile;

          byte[] bc= Helpers.StringToByte(appendstring);

          request.ContentLength = bc.Length;
          request.Credentials = new NetworkCredential(user, password);
          Stream requestStream = request.GetRequestStream();
          requestStream.Write(bc, 0, bc.Length);
          requestStream.Close();
          request.GetResponse().Close();
          break;
          }
        catch (Exception e)
          {
          if (attempt <= 0)
            throw;
          Thread.Sleep(200);
          }
      }

    /// <summary>
    /// Downloads from the customer folder without retries. Chunks of 1024 bytes are copied until a
    /// read returns fewer, which BinaryReader.ReadBytes does only at end of stream; a 2500-byte
    /// file gives reads of 1024, 1024 and 452. A length that is a multiple of 1024 ends with one
    /// empty read.
    /// </summary>
    public static void download(string remotefilename, string localfilename)
      {
      string kdnr = getKdNr();

      FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server + kdnr + "/" + remotefilename));
      request.Credentials = new NetworkCredential(user, password);
      request.UseBinary = true;
      request.Method = WebRequestMethods.Ftp.DownloadFile;
      BinaryReader requestStream = new BinaryReader(request.GetResponse().GetResponseStream());
      BinaryWriter fileStream = new BinaryWriter(System.IO.File.Create(localfilename));
      int length;
      do
        {
        byte[] fileContents = requestStream.ReadBytes(1024);
        length = fileContents.Length;
        fileStream.Write(fileContents, 0, length);
        } while (length == 1024);
      fileStream.Close();
      requestStream.Close();
      FtpWebResponse response = (FtpWebResponse)request.GetResponse();
      if (response.StatusCode != FtpStatusCode.ClosingData)
        throw new Exception("Could not download file.");
      }

    /// <summary>
    /// The name "Kunde" is replaced by the registry customer number, and the listing is requested
    /// for the server URL without its trailing slash. The response is read in 1024-byte chunks as
    /// ASCII, with a 200 ms wait before the loop and 20 ms before each read, until Read returns 0.
    /// The text is split on line feeds after carriage returns are dropped, so a trailing newline
    /// leaves an empty last entry that the callers filter out.
    /// </summary>
    public static string[] getDirectory(string kdnr)
      {
      if (kdnr == "Kunde")
        kdnr = getKdNr();
      string[] files = new string[0];
      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          Uri u = new Uri(server.TrimEnd('/'));
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(u);
          request.Credentials = new NetworkCredential(user, password);
          request.Method = WebRequestMethods.Ftp.ListDirectory;
          FtpWebResponse response = (FtpWebResponse)request.GetResponse();
          try
            {
            byte[] fileContents = new byte[1024];
            // streamRead read ein, aber leider erst m nach dem 5. mal.
            // keine Ahnung, woran das liegt, habe ich aber auch gut alles
            // draufgepackt. ... Thread.Sleep(200) plus do...while
            System.IO.Stream streamRead = response.GetResponseStream();
            int length = 1024;
            int intBytesRead = 0;
            string ff = "";
            Thread.Sleep(200);
            do
              {
              System.Threading.Thread.Sleep(20);
              intBytesRead = streamRead.Read(fileContents, 0, length);
              ff = ff + Encoding.ASCII.GetString(fileContents, 0, intBytesRead);
              sfiles = ff;
              } while (intBytesRead > 0);
            string[] tempfiles = ff.Replace("\r", "").Split('\n');
            files = tempfiles;
            }
          finally
            {
            response.Close();
            }
          break;
          }
        catch (Exception e)
          {
          // An error message containing "(450)" is taken as an empty directory, and the empty
          // array is returned at once instead of retrying.
          if (e.Message.IndexOf("(450)") >= 0)
            // Keine Dateien
            return files;
          if (attempt <= 0)
            throw;
          Thread.Sleep(200);
          }
      return files;
      }

    /// <summary>
    /// Same listing as getDirectory, but for the server URL exactly as configured, trailing slash
    /// included.
    /// </summary>
    public static string[] getDirectoryDebug()
      {
      string kdnr = getKdNr();
      string[] files = new string[0];
      for (int attempt = 3; attempt >= 0; attempt--)
        try
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server);
          request.Credentials = new NetworkCredential(user, password);
          request.Method = WebRequestMethods.Ftp.ListDirectory;
          FtpWebResponse response = (FtpWebResponse)request.GetResponse();
          try
            {
            byte[] fileContents = new byte[1024];
            // streamRead read ein, aber leider erst m nach dem 5. mal.
            // keine Ahnung, woran das liegt, habe ich aber auch gut alles
            // draufgepackt. ... Thread.Sleep(200) plus do...while
            System.IO.Stream streamRead = response.GetResponseStream();
            int length = 1024;
            int intBytesRead = 0;
            string ff = "";
            Thread.Sleep(200);
            do
              {
              System.Threading.Thread.Sleep(20);
              intBytesRead = streamRead.Read(fileContents, 0, length);
              ff = ff + Encoding.ASCII.GetString(fileContents, 0, intBytesRead);
              sfiles = ff;
              } while (intBytesRead > 0);
            string[] tempfiles = ff.Replace("\r", "").Split('\n');
            files = tempfiles;
            }
          finally
            {
            response.Close();
            }
          break;
          }
        catch (Exception e)
          {
          if (e.Message.IndexOf("(450)") >= 0)
            // Keine Dateien
            return files;
          if (attempt <= 0)
            throw;
          Thread.Sleep(200);
          }
      return files;
      }

    /// <summary>
    /// Also called after every delete to refresh the list. A listing failure disables Upload and
    /// Download and shows the message. Upload is also disabled whenever the client has no ftpName,
    /// since that name becomes the remote file name.
    /// </summary>
    private void Hotline_Load(object sender, EventArgs e)
      {
      string kdnr= getKdNr();
      this.Files.Items.Clear();
      try
        {
        foreach (string ff in getDirectory(""))
          if (ff != null && ff != "")
            this.Files.Items.Add(ff);
        }
      catch (Exception ee)
        {
        this.Upload.Enabled= false;
        this.Download.Enabled= false;
        System.Windows.Forms.MessageBox.Show("Verbindung mit FTP-Server konnte nicht\naufgebaut werden. Fehlermeldung:\n\n" + ee.Message,
          "FTP-Verbindung nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      if (renverio.fst.ftpName == null || renverio.fst.ftpName == "")
        this.Upload.Enabled= false;
      }

    /// <summary>
    /// The open client is closed before its file is copied into Temp under the FTP name. It is
    /// reopened from oldFilename afterwards, on success and on failure alike, and only the
    /// successful path closes the form.
    /// </summary>
    private void Upload_Click(object sender, EventArgs e)
      {
      string filenameFtp= renverio.fst.ftpName;
      string oldFilename= renverio.filename;
      renverio.close();
      Directory.CreateDirectory(renverio.path + "\\Temp");
      System.IO.File.Copy(oldFilename, renverio.path + "\\Temp\\" + filenameFtp, true);
      try
        {
        upload(renverio.path + "\\Temp\\" + filenameFtp, filenameFtp);
        }
      catch (Exception ea)
        {
        renverio.open(oldFilename);
        System.Windows.Forms.MessageBox.Show("Fehler bei Upload der Datei \"" + filenameFtp
          + "\" aufgetreten. Fehlermeldung:\n\n" + ea.Message,
          "Fehler bei Upload", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
        }
      // die hochgeladene Datei wieder zur "normalen" machen
      renverio.open(oldFilename);
      System.Windows.Forms.MessageBox.Show("Mandant wurde erfolgreich hochgeladen (als \"" + filenameFtp + "\") und\nkann jetzt vom Kunden mit <Mandant> <Hotline> <Download>\nheruntergeladen werden.",
        "Upload erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
      Close();
      }

    private void Download_Click(object sender, EventArgs e)
      {
      if (this.Files.SelectedIndex < 0)
        {
        System.Windows.Forms.MessageBox.Show("Bitte Datei auswählen, die heruntergeladen werden soll.",
          "Keine Datei gewählt", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
        }
      string filenameFtp= this.Files.SelectedItem.ToString();

      // Counts leading ASCII digits (48 to 57) among the first five characters. An entry of
      // exactly five digits, e.g. "12345", is treated as a customer folder, and the list is
      // replaced with getDirectory for it instead of downloading.
      int i= 0;
      while (i < 5)
        {
        int a= filenameFtp[i];
        if (a < 48 || a > 57)
          break;
        i++;
        }

      string[] files= new string[0];
      if (i == 5 && filenameFtp.Length == 5)
        {
        files= getDirectory(filenameFtp);
        this.Files.Items.Clear();
        foreach (string f in files)
          if (f != null && f != "")
            this.Files.Items.Add(f);
        return;
        }

      // Datei herunterladen
      string oldFilename= renverio.filename;
      Directory.CreateDirectory(Path.Combine(renverio.path, "Temp"));
      // The mirror, cut at '/', mirror sequence reduces the entry to one segment. isPlainFileName
      // then rejects names with directory separators or other invalid characters, and "." or "..",
      // so the local path stays inside Temp.
      filenameFtp= StrFn.mirror(filenameFtp);
      if (filenameFtp.IndexOf('/') >= 0)
        filenameFtp = filenameFtp.Substring(0, filenameFtp.IndexOf('/'));
      filenameFtp= StrFn.mirror(filenameFtp);
      if (!isPlainFileName(filenameFtp))
        {
        System.Windows.Forms.MessageBox.Show("Ungültiger Dateiname \"" + filenameFtp + "\".",
          "Fehler bei Download", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
        }
      try
        {
        download(filenameFtp, Path.Combine(renverio.path, "Temp", filenameFtp));
        }
      catch (Exception ea)
        {
        System.Windows.Forms.MessageBox.Show("Fehler bei Download der Datei \"" + filenameFtp
          + "\" aufgetreten. Fehlermeldung:\n\n" + ea.Message,
          "Fehler bei Download", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
        }
      // The current client is closed only after the download has succeeded, so a failed download
      // leaves it open.
      renverio.close();

      try
        {
        // The target name is derived from the downloaded name around '_' using the same mirror
        // steps; with no '_', IndexOf returns -1, the offset becomes 0 and the whole name is kept.
        // If copying or opening fails, the previous client is reopened.
        string ff= filenameFtp;
        ff= StrFn.mirror(ff);
        ff= ff.Substring(ff.IndexOf('_') + 1);
        ff= StrFn.mirror(ff);
        ff= Path.Combine(renverio.path, ff);
        System.IO.File.Copy(Path.Combine(renverio.path, "Temp", filenameFtp), ff,
          true);
        renverio.open(ff);
        System.Windows.Forms.MessageBox.Show("Mandant \"" + filenameFtp
          + "\" erfolgreich heruntergeladen und geöffnet.",
          "Download erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
        Close();
        }
      catch (Exception ea)
        {
        System.Windows.Forms.MessageBox.Show("Fehler bei Öffnen des Mandanten \"" + filenameFtp
          + "\" aufgetreten.\nDownload nicht erfolgreich. Fehlermeldung:\n\n" + ea.Message,
          "Fehler bei Öffnen des Mandanten", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        renverio.open(oldFilename);
        }
      }

    /// <summary>
    /// True for a non-empty name other than "." and ".." with none of the characters
    /// Path.GetInvalidFileNameChars reports, which on Windows include '\', '/' and ':'.
    /// </summary>
    private static bool isPlainFileName(string name)
      {
      return !string.IsNullOrEmpty(name) && name != "." && name != ".."
        && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
      }

    private void Files_DoubleClick(object sender, EventArgs e)
      {
      Download_Click(sender, e);
      }

    private void Loeschen_Click(object sender, EventArgs e)
      {
      if (this.Files.SelectedIndex < 0)
        {
        System.Windows.Forms.MessageBox.Show("Bitte Datei auswählen, die gelöscht werden soll.",
          "Keine Datei gewählt", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
        }
      // Errors from delete are swallowed, and the reload afterwards shows whether the entry is
      // gone.
      try
        {
        delete(this.Files.SelectedItem.ToString());
        }
      catch
        {
        }
      Hotline_Load(sender, e);
      }

    /// <summary>
    /// Deletes every listed entry, relative to the server root, with one request each and no
    /// retries. A non-250 status only shows a message and the loop continues, but an exception ends
    /// the loop at that entry without a message; the list is reloaded in both cases.
    /// </summary>
    private void DeleteAll_Click(object sender, EventArgs e)
      {
      try
        {
        for (int i= 0; i < this.Files.Items.Count; i++)
          {
          FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server + this.Files.Items[i].ToString()));
          request.Credentials = new NetworkCredential(user, password);
          request.UseBinary = true;
          request.Method = WebRequestMethods.Ftp.DeleteFile;
          FtpWebResponse response = (FtpWebResponse)request.GetResponse();
          response.Close();
          if (response.StatusCode != FtpStatusCode.FileActionOK)
            System.Windows.Forms.MessageBox.Show("Could not delete " + this.Files.Items[i].ToString());
          }
        }
      catch
        {
        }
      Hotline_Load(sender, e);
      }

    /// <summary>
    /// Reads the registration number from HKLM, and if reading the key or value throws, the
    /// fallback "11111" is used. StrFn.Left keeps the first five characters, which become the
    /// folder name in upload and download paths.
    /// </summary>
    private static string getKdNr()
      {
      string kdnr;
      try
        {
        kdnr = (string)Registry.LocalMachine.OpenSubKey("Software\\Microlobu").GetValue("Registriernummer");
        }
      catch(Exception e)
        {
        kdnr= "11111";
        }
      return StrFn.Left(kdnr, 5);
      }

    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    /// <summary>
    /// Designer layout: the list is sorted and double-clicking an entry runs Download_Click. The
    /// button named OK is captioned Abbrechen and serves as the form's CancelButton.
    /// </summary>
    private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hotline));
            this.Files = new System.Windows.Forms.ListBox();
            this.Upload = new System.Windows.Forms.Button();
            this.Download = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.OK = new System.Windows.Forms.Button();
            this.Loeschen = new System.Windows.Forms.Button();
            this.DeleteAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Files
            // 
            this.Files.FormattingEnabled = true;
            this.Files.Location = new System.Drawing.Point(12, 25);
            this.Files.Name = "Files";
            this.Files.Size = new System.Drawing.Size(294, 433);
            this.Files.Sorted = true;
            this.Files.TabIndex = 0;
            this.Files.DoubleClick += new System.EventHandler(this.Files_DoubleClick);
            // 
            // Upload
            // 
            this.Upload.Location = new System.Drawing.Point(324, 25);
            this.Upload.Name = "Upload";
            this.Upload.Size = new System.Drawing.Size(75, 23);
            this.Upload.TabIndex = 1;
            this.Upload.Text = "&Upload";
            this.Upload.Click += new System.EventHandler(this.Upload_Click);
            // 
            // Download
            // 
            this.Download.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Download.Location = new System.Drawing.Point(324, 68);
            this.Download.Name = "Download";
            this.Download.Size = new System.Drawing.Size(75, 23);
            this.Download.TabIndex = 2;
            this.Download.Text = "&Download";
            this.Download.Click += new System.EventHandler(this.Download_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Dateien auf Server:";
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(324, 435);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 4;
            this.OK.Text = "&Abbrechen";
            // 
            // Loeschen
            // 
            this.Loeschen.Location = new System.Drawing.Point(324, 118);
            this.Loeschen.Name = "Loeschen";
            this.Loeschen.Size = new System.Drawing.Size(75, 23);
            this.Loeschen.TabIndex = 5;
            this.Loeschen.Text = "&Löschen";
            this.Loeschen.Click += new System.EventHandler(this.Loeschen_Click);
            // 
            // DeleteAll
            // 
            this.DeleteAll.Location = new System.Drawing.Point(325, 152);
            this.DeleteAll.Name = "DeleteAll";
            this.DeleteAll.Size = new System.Drawing.Size(75, 23);
            this.DeleteAll.TabIndex = 6;
            this.DeleteAll.Text = "&DeleteAll";
            this.DeleteAll.Click += new System.EventHandler(this.DeleteAll_Click);
            // 
            // Hotline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OK;
            this.ClientSize = new System.Drawing.Size(429, 475);
            this.Controls.Add(this.DeleteAll);
            this.Controls.Add(this.Loeschen);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Download);
            this.Controls.Add(this.Upload);
            this.Controls.Add(this.Files);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hotline";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hotline";
            this.Load += new System.EventHandler(this.Hotline_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

      }
    }
  }
