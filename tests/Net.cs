using System.Net;
using System.Net.Sockets;

static class Net
{
	/// <summary>A loopback port that nothing listens on at the moment of the call.</summary>
	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}
}
