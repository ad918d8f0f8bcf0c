using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Erp
{
	/// <summary>
	/// The connection to the ERP server. A request and its reply are each one line of fields
	/// separated by tabs, with backslash, tab, CR and newline inside a field written as \\, \t,
	/// \r and \n. A reply starts with OK, or with ERR and the server's message. File contents go
	/// as Base64; a view's reply gives the number of rows, and each row follows on a line of its
	/// own as name=value fields.
	/// </summary>
	public class Database
	{
		private TcpClient client;
		private StreamReader reader;
		private StreamWriter writer;

		public Database(string host, int port)
		{
			client = new TcpClient(host, port);
			reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
			writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
		}

		/// <summary>
		/// Sends one request and returns the fields of its reply, OK first. An ERR reply throws
		/// with "Error message: " and the server's text, which is how callers tell a refused login.
		/// </summary>
		public string[] call(params string[] request)
		{
			StringBuilder line = new StringBuilder();

			for(int n = 0; n < request.Length; n++)
			{
				if(n > 0)
					line.Append('\t');
				line.Append(request[n].Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"));
			}
			writer.Write(line.Append('\n').ToString());
			writer.Flush();

			string[] reply = readLine();

			if(reply == null)
				throw new Exception("Erp::Server : Der Server hat die Verbindung beendet.");
			if(reply[0] != "OK")
				throw new Exception("Erp::Server : " + request[0] + " fehlgeschlagen. Error message: " + (reply.Length > 1 ? reply[1] : ""));

			return reply;
		}

		/// <summary>
		/// The fields of the next line from the server, or null when it closed the connection.
		/// </summary>
		public string[] readLine()
		{
			string line = reader.ReadLine();

			if(line == null)
				return null;

			string[] fields = line.Split('\t');

			for(int n = 0; n < fields.Length; n++)
			{
				StringBuilder field = new StringBuilder();

				for(int i = 0; i < fields[n].Length; i++)
				{
					char c = fields[n][i];

					if(c == '\\' && i + 1 < fields[n].Length)
					{
						c = fields[n][++i];
						c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
					}
					field.Append(c);
				}
				fields[n] = field.ToString();
			}

			return fields;
		}

		public void close()
		{
			client.Close();
		}
	}

	public partial class Row
	{
		private void destroy()
		{
			row = null;
		}

		/// <summary>
		/// Sets a field. The server keeps every value as text, so type only documents the column.
		/// </summary>
		public virtual void add(string name, Types type, string value)
		{
			if(row == null)
				row = new Hashtable();

			row[name] = value;
		}

		/// <summary>
		/// The field's value as text, "" for a field the row does not have.
		/// </summary>
		public virtual string get(string name)
		{
			string result = null;

			if(row != null)
				result = row[name] as string;

			return result == null ? "" : result;
		}
	}

	public partial class View
	{
		private Database db;
		private string select;

		public View(Database db, string select, ArrayList rows)
		{
			this.db = db;
			this.select = select;
			view = rows;
			n = rows.Count;
		}

		private void destroy()
		{
			view = null;
		}

		/// <summary>
		/// Number of rows, -1 once the view is closed.
		/// </summary>
		public virtual int count()
		{
			return n;
		}

		public virtual Row getRow(int idx)
		{
			return view[idx] as Row;
		}

		/// <summary>
		/// Deletes the view's rows on the server, i.e. those its select finds.
		/// </summary>
		public virtual void removeAll()
		{
			db.call("REMOVE", select);
			view.Clear();
			n = 0;
		}

		/// <summary>
		/// Stores the row on the server, in the table the view's select reads from.
		/// </summary>
		public virtual void addRow(Row row)
		{
			ArrayList request = new ArrayList();

			request.Add("ADD");
			request.Add(select);
			if(row.row != null)
			{
				foreach(DictionaryEntry field in row.row)
					request.Add(field.Key + "=" + field.Value);
			}
			db.call((string[])request.ToArray(typeof(string)));

			view.Add(row);
			n++;
		}
	}

	public partial class File
	{
		private void destroy()
		{
			mar = null;
		}

		/// <summary>
		/// Reads the whole file into memory.
		/// </summary>
		public virtual void loadFromDisk(string path)
		{
			mar = System.IO.File.ReadAllBytes(path);
			filename = Path.GetFileName(path);
		}
	}

	public partial class Server
	{
		/// <summary>
		/// Connects to address ("host:port", port 2345 when none is given) and logs in; a refused
		/// login throws with "Error message: Wrong password/login". The password may come
		/// encrypted ("[key1=…") as Connect stores it. Local documents are kept in the folder
		/// Dokumente below startupPath.
		/// </summary>
		public Server(string address, string login, string password, string app, string startupPath)
		{
			string host = address;
			int port = 2345;
			int colon = address.LastIndexOf(':');

			if(colon >= 0)
			{
				host = address.Substring(0, colon);
				if(colon + 1 < address.Length)
					port = Convert.ToInt32(address.Substring(colon + 1));
			}

			ip = host;
			this.login = login;
			this.password = password;
			tempPath = Path.GetTempPath();
			docPath = Path.Combine(startupPath, "Dokumente");

			db = new Database(host, port);
			try
			{
				db.call("LOGIN", login, Encryption.decrypt(password), app);
			}
			catch(Exception)
			{
				db.close();
				throw;
			}
		}

		public virtual void disconnect()
		{
			if(db != null)
				db.close();
			db = null;
		}

		private void destroy()
		{
			disconnect();
		}

		/// <summary>
		/// Runs select on the server and fetches all its rows; blockSize is only a hint for
		/// servers that deliver in blocks.
		/// </summary>
		public virtual View createView(string select, int blockSize)
		{
			ArrayList rows = new ArrayList();
			int count = Convert.ToInt32(db.call("VIEW", select)[1]);

			for(int n = 0; n < count; n++)
			{
				Row row = new Row();

				foreach(string field in db.readLine())
				{
					int eq = field.IndexOf('=');
					if(eq >= 0)
						row.add(field.Substring(0, eq), Row.Types.String, field.Substring(eq + 1));
				}
				rows.Add(row);
			}

			return new View(db, select, rows);
		}

		/// <summary>
		/// Stores the file on the server under path, relative to its document folder ("./…").
		/// </summary>
		public virtual void saveFile(string path, File file)
		{
			db.call("SAVE", path, Convert.ToBase64String(file.mar));
		}

		public virtual bool existsFile(string path)
		{
			return db.call("EXISTS", path)[1] == "1";
		}

		public virtual void makeDir(string path)
		{
			db.call("MKDIR", path);
		}
	}

	public partial class BulkReader
	{
		private void destroy()
		{
			if(view != null)
				view.close();
			view = null;
		}
	}
}
