using System;
using System.IO;
using CirmStub;
using CopraCIRMLib;

/// <summary>The CIRM stand-in with its shipped data, on a free port for one test.</summary>
class CirmStandIn : IDisposable
{
	public readonly CirmServer Server;
	public readonly string Address;

	public CirmStandIn()
	{
		int port = Net.FreePort();
		Address = "http://localhost:" + port + "/cirm";
		Server = new CirmServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cirm-data.xml"));
		Server.Start();
	}

	/// <summary>Gives CopraCirmInterface a new config file that points at this stand-in as station BEND1.</summary>
	public void Config(string password, bool online, string filesDirectory)
	{
		string path = CopraCirmInterface.configFile = Path.GetTempFileName();
		File.WriteAllText(path, "<config><online>" + (online ? "true" : "false") + "</online><debug>true</debug><ipaddress>" + Address
			+ "</ipaddress><machineId>BEND1</machineId><password>" + password + "</password><filesDirectory>" + filesDirectory
			+ "</filesDirectory><sendFileName>_feedback.xml</sendFileName></config>");
	}

	/// <summary>Starts CopraCirmInterface afresh on this stand-in: the log that an earlier test left open is
	/// closed (mono refuses a second writer on it), and Init makes a new one.</summary>
	public void NewCopra(string filesDirectory)
	{
		if (CopraCirmInterface.logfile != null)
			CopraCirmInterface.logfile.Close();
		CopraCirmInterface.logfile = null;
		CopraCirmInterface.writer = null;
		Config("bend1-pw", true, filesDirectory);
	}

	public void Dispose()
	{
		Server.Stop();
	}
}
