/*
 * Keeps the unit table read from an Erp.Server at construction and offers lookups by id, plus a
 * static routine that moves local document files to the server. The upload copies files from two
 * template folders and from nested local folders into matching server paths. It collects every
 * file it uploaded and every folder it visited, and deletes them only after all enumeration is
 * done.
 */
using System;
using System.Collections;
using System.IO;

namespace BC
{
	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	public class ServerUtilities
	{
		public ServerUtilities(Erp.Server server)
		{
			units = server.getUnits();
		}

		/// <summary>
		/// A missing id gives a null entry from the Hashtable, so the cast returns null; any
		/// exception also returns null.
		/// </summary>
		public Erp.Unit getUnitFromId (int unitId)
		{
			try
			{
				return (Erp.Unit) units [unitId];
			}
			catch
			{
				return null;
			}
		}

		public string getUnitTextFromId (int unitId)
		{
			try
			{
				// A missing id makes the member access throw, and the method then returns an empty
				// string.
				return (string) ((Erp.Unit) units [unitId]).unitText;
			}
			catch
			{
				return "";
			}
		}

		public static void uploadLocalFiles (Erp.Server server)
		{
			// Auf Server hochladen:
			try
			{
				// Vorlagen-Ordner durchgehen:
				foreach (string docDir in new string[] {"\\Vorlagen", "\\Vorlagen\\MM"})
				{
					// files and dirs are rebuilt for each template folder, and deletion runs once
					// per pass; because the nested folder scan below sits inside this loop, it
					// runs in both passes.
					ArrayList files = new ArrayList ();
					ArrayList dirs = new ArrayList ();

					// Vorhandenen Order durchgehen:
					if (!Directory.Exists (server.getDocPath () + docDir))
					{
						Directory.CreateDirectory (server.getDocPath () + docDir); 
					}
					string filename;
					IEnumerator localDir;
					IEnumerator localDocs;

					localDocs = Directory.GetFiles (server.getDocPath () + docDir).GetEnumerator ();
					localDocs.Reset ();
					while (localDocs.MoveNext())
					{
						filename = (string) localDocs.Current;
						filename = Path.GetFileName (filename);
						// Names containing "~" or "$" are skipped, so those files are neither
						// uploaded nor deleted.
						if (filename.IndexOf ("~") >= 0 ||
							filename.IndexOf ("$") >= 0)
						{
							continue;
						}
						Erp.File file = new Erp.File ();
						//Dokument aus lokalem Laufwerk lesen
						try
						{
							file.loadFromDisk (server.getDocPath () + docDir + "\\" + filename);
						}
						catch (Exception)
						{
							continue;
						}
						string serverDocDir = docDir.Replace ("\\", "/");
						// The local path maps to a relative server path, for example
						// "\\Vorlagen\\MM" plus "a.doc" becomes "./Vorlagen/MM/a.doc".
						server.saveFile ("." + serverDocDir + "/" + filename, file);
						// Löschen hier nicht möglich, da Suchen und IEnumerator durcheinanderkommen, muss nach dem Löschen nuder von vorne beginnen...
						files.Add (server.getDocPath () + docDir + "\\" + filename);
					}

					localDir = Directory.GetDirectories (server.getDocPath ()).GetEnumerator ();
					localDir.Reset ();
					while (localDir.MoveNext())
					{
						filename = (string) localDir.Current;
						filename = Path.GetFileName (filename);
						// Only subfolders of the document path with two-character names are
						// scanned, and inside them only folders whose names are longer than six
						// characters.
						if (filename.Length != 2 || filename.Equals (".."))
						{
							continue;
						}
						IEnumerator dateDir = Directory.GetDirectories (server.getDocPath() + "\\" + filename).GetEnumerator ();
						while (dateDir.MoveNext())
						{
							string dateString = (string) dateDir.Current;
							dateString = Path.GetFileName (dateString);
							if (dateString.Length <= 6)
							{
								continue;
							}
							IEnumerator dirContents = 
								Directory.GetFiles (server.getDocPath() + "\\" + filename + "\\" + dateString).GetEnumerator ();
							while (dirContents.MoveNext())
							{
								string contentName = (string) dirContents.Current;
								contentName = Path.GetFileName (contentName);
								if (contentName.IndexOf ("~") >= 0 ||
									contentName.IndexOf ("$") >= 0)
								{
									continue;
								}
								Erp.File file = new Erp.File ();
								//Dokument aus lokalem Laufwerk lesen
								try
								{
									file.loadFromDisk (server.getDocPath() + "\\" + filename + "\\" + dateString + "\\" + contentName);
								}
								catch (Exception)
								{
									continue;
								}
								// The server folder is created before the first save into it.
								if (!server.existsFile ("./" + filename + "/" + dateString))
								{
									server.makeDir ("./" + filename + "/" + dateString);
								}
								server.saveFile ("./" + filename + "/" + dateString + "/" + contentName, file);
								// Löschen hier nicht möglich, da Suchen und IEnumerator durcheinanderkommen, muss nach dem Löschen nuder von vorne beginnen...
								files.Add (server.getDocPath () + "\\" + filename + "\\" + dateString + "\\" + contentName);
							}
							dirs.Add (server.getDocPath () + "\\" + filename + "\\" + dateString);
						}
						dirs.Add (server.getDocPath () + "\\" + filename);
					}

					foreach (string fileToDelete in files)
					{
						try
						{
							File.Delete (fileToDelete);
						}
						catch (Exception)
						{
							continue;
						}
					}
					// Directory.Delete without recursion fails on folders that still hold skipped
					// or undeletable files; the failure is caught, so such folders stay.
					foreach (string dirToDelete in dirs)
					{
						try
						{
							Directory.Delete (dirToDelete);
						}
						catch (Exception)
						{
							continue;
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception not caught above ends the whole upload, and the remaining folders
				// are not processed.
				System.Windows.Forms.MessageBox.Show ("Dateien aus dem Verzeichnis " + server.getDocPath () + " konnten nicht auf den Server hochgeladen werden. Bitte ggf. manuell umbenennen/loeschen.\nFehlermeldung:\n\n" + e.Message,
					"Dateien nicht hochgeladen",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		private Hashtable units;
	}
}
