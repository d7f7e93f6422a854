using System;
using System.IO;
using CirmStub;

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

	public void Dispose()
	{
		Server.Stop();
	}
}
