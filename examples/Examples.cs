using System;
using System.IO;

// Examples for the library parts no screen uses (README, "Library parts no screen uses"):
//   Examples.exe grid [seconds]
//   Examples.exe upload host:port login password
class Examples
{
	static int Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "grid")
		{
			GridExample.Run(args);
			return 0;
		}
		if (args.Length == 4 && args[0] == "upload")
			return Upload(args[1], args[2], args[3]);
		Console.Error.WriteLine("usage: Examples.exe grid [seconds] | upload host:port login password");
		return 2;
	}

	// Stores the connection in Connect.ini, connects as the program's Connect does, puts a letter
	// template into the local document folder and uploads it with ServerUtilities.
	static int Upload(string address, string login, string password)
	{
		BC.Connect.saveConnectionParameters(address, login, Erp.Encryption.encrypt(password));
		Erp.Server server = BC.Connect.connectToServer("Examples", true);
		if (server == null)
			return 1;
		Console.WriteLine("connected to " + server.getIp() + ", units on the server: " + server.getUnits().Count);
		string vorlagen = Path.Combine(server.getDocPath(), "Vorlagen");
		Directory.CreateDirectory(vorlagen);
		File.WriteAllText(Path.Combine(vorlagen, "Brief.rtf"), @"{\rtf1 Sehr geehrte Damen und Herren,\par}");
		BC.ServerUtilities.uploadLocalFiles(server);
		Console.WriteLine("uploaded; local copy left: " + File.Exists(Path.Combine(vorlagen, "Brief.rtf")));
		server.disconnect();
		return 0;
	}
}
