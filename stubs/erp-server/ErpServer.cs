// Stand-in for the ERP server that Erp.Server (RenverioPap/src/Erp) connects to; the real
// server can't be had. It listens on loopback, checks the logins it was started with, and stores
// what it is sent: files below <dir>/files, rows of each table in <dir>/tables/<table>.txt. A
// select is answered with the stored rows of its table ("FROM [table]"), narrowed by one
// "WHERE column=value" if it has one; columns and ORDER BY are not looked at.
// Wire format: see Erp.Database in erp.Connection.cs.
//
//   mono ErpServer.exe <port> <dir> <login:password>...
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public class ErpServer
{
	string dir;
	Dictionary<string, string> users = new Dictionary<string, string>();
	TcpListener listener;

	static void Main(string[] args)
	{
		if (args.Length < 3)
		{
			Console.Error.WriteLine("usage: ErpServer <port> <dir> <login:password>...");
			Environment.Exit(2);
		}
		string[] logins = new string[args.Length - 2];
		Array.Copy(args, 2, logins, 0, logins.Length);
		ErpServer server = Start(int.Parse(args[0]), args[1], logins);
		Console.WriteLine("ERP stand-in listening on 127.0.0.1:" + server.Port + ", storing in " + server.dir);
		Thread.Sleep(Timeout.Infinite);
	}

	/// Starts listening (port 0: a free one, see Port) and serves each connection on a thread.
	/// Each login is given as login:password.
	public static ErpServer Start(int port, string dir, params string[] logins)
	{
		ErpServer server = new ErpServer();
		server.dir = Path.GetFullPath(dir);
		foreach (string login in logins)
			server.users[login.Substring(0, login.IndexOf(':'))] = login.Substring(login.IndexOf(':') + 1);
		server.listener = new TcpListener(IPAddress.Loopback, port);
		server.listener.Start();
		Thread thread = new Thread(server.Accept);
		thread.IsBackground = true;
		thread.Start();
		return server;
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public void Stop() { listener.Stop(); }

	void Accept()
	{
		try
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread thread = new Thread(() => Serve(client));
				thread.IsBackground = true;
				thread.Start();
			}
		}
		catch (SocketException) { }
		catch (ObjectDisposedException) { }
	}

	void Serve(TcpClient client)
	{
		using (client)
		{
			StreamReader reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
			StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
			bool loggedIn = false;
			string line;
			try
			{
				while ((line = reader.ReadLine()) != null)
				{
					string[] f = line.Split('\t');
					for (int i = 0; i < f.Length; i++)
						f[i] = Unescape(f[i]);
					string reply;
					try
					{
						lock (this)
						{
							if (f[0] == "LOGIN")
							{
								string pw;
								loggedIn = users.TryGetValue(f[1], out pw) && pw == f[2];
								reply = loggedIn ? "OK" : "ERR\tWrong password/login";
							}
							else if (!loggedIn)
								reply = "ERR\tNot logged in";
							else
								reply = Handle(f);
						}
					}
					catch (Exception e)
					{
						reply = "ERR\t" + Escape(e.Message);
					}
					writer.Write(reply + "\n");
					writer.Flush();
				}
			}
			catch (IOException) { }
		}
	}

	string Handle(string[] f)
	{
		switch (f[0])
		{
			case "SAVE":
				Directory.CreateDirectory(Path.GetDirectoryName(FilePath(f[1])));
				File.WriteAllBytes(FilePath(f[1]), Convert.FromBase64String(f[2]));
				return "OK";
			case "EXISTS":
				return File.Exists(FilePath(f[1])) || Directory.Exists(FilePath(f[1])) ? "OK\t1" : "OK\t0";
			case "MKDIR":
				Directory.CreateDirectory(FilePath(f[1]));
				return "OK";
			case "VIEW":
			{
				List<string> rows = Rows(f[1], true);
				return "OK\t" + rows.Count + (rows.Count > 0 ? "\n" + string.Join("\n", rows) : "");
			}
			case "ADD":
			{
				List<string> fields = new List<string>();
				for (int i = 2; i < f.Length; i++)
					fields.Add(Escape(f[i]));
				Directory.CreateDirectory(Path.Combine(dir, "tables"));
				File.AppendAllText(TablePath(f[1]), string.Join("\t", fields) + "\n");
				return "OK";
			}
			case "REMOVE":
				File.WriteAllLines(TablePath(f[1]), Rows(f[1], false).ToArray());
				return "OK";
		}
		return "ERR\tUnknown request " + Escape(f[0]);
	}

	string FilePath(string path)
	{
		return Path.Combine(dir, "files", path.TrimStart('.', '/'));
	}

	string TablePath(string select)
	{
		Match table = Regex.Match(select, @"FROM\s+\[([^\]]+)\]", RegexOptions.IgnoreCase);
		if (!table.Success)
			throw new Exception("No table in " + select);
		return Path.Combine(dir, "tables", table.Groups[1].Value + ".txt");
	}

	/// The stored rows of the select's table that match its WHERE (matching) or don't (!matching).
	List<string> Rows(string select, bool matching)
	{
		List<string> rows = new List<string>();
		string table = TablePath(select);
		if (!File.Exists(table))
			return rows;
		Match where = Regex.Match(select, @"WHERE\s+(\w+)\s*=\s*'?([^'\s]*)'?", RegexOptions.IgnoreCase);
		foreach (string row in File.ReadAllLines(table))
		{
			bool match = !where.Success;
			foreach (string field in row.Split('\t'))
			{
				if (where.Success && Unescape(field) == where.Groups[1].Value + "=" + where.Groups[2].Value)
					match = true;
			}
			if (match == matching)
				rows.Add(row);
		}
		return rows;
	}

	static string Escape(string s)
	{
		return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
	}

	static string Unescape(string s)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c == '\\' && i + 1 < s.Length)
			{
				c = s[++i];
				c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
			}
			result.Append(c);
		}
		return result.ToString();
	}
}
