// Stand-in for the OPC .NET API (assemblies OpcNetApi and OpcNetApi.Com), which no package
// registry serves. It holds only the members this project calls, and talks to the server over
// TCP in place of COM/DCOM: one line "GetStatus" asked, one line with the server state answered.
using System;
using System.IO;
using System.Net.Sockets;

namespace Opc
{
	public class URL
	{
		public URL(string url)
		{
			Uri = new Uri(url);
		}

		internal Uri Uri { get; }
	}

	public class Factory
	{
	}
}

namespace OpcCom
{
	public class Factory : Opc.Factory
	{
	}
}

namespace Opc.Da
{
	public enum serverState
	{
		unknown,
		running,
		failed,
		noConfig,
		suspended,
		test,
		commFault
	}

	public class ServerStatus
	{
		public serverState ServerState { get; set; }
	}

	public class Server
	{
		public Server(Opc.Factory factory, Opc.URL url)
		{
			m_url = url;
		}

		public virtual void Connect()
		{
			if (m_client != null)
				throw new InvalidOperationException("Already connected.");
			TcpClient client = new TcpClient();
			try
			{
				client.Connect(m_url.Uri.Host, m_url.Uri.Port);
			}
			catch
			{
				client.Dispose();
				throw;
			}
			m_client = client;
			m_reader = new StreamReader(client.GetStream());
			m_writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
		}

		public virtual void Disconnect()
		{
			if (m_client == null)
				throw new InvalidOperationException("Not connected.");
			m_client.Dispose();
			m_client = null;
		}

		public ServerStatus GetStatus()
		{
			if (m_client == null)
				throw new InvalidOperationException("Not connected.");
			m_writer.WriteLine("GetStatus");
			string state = m_reader.ReadLine() ?? throw new IOException("The server closed the link.");
			return new ServerStatus { ServerState = Enum.Parse<serverState>(state) };
		}

		private readonly Opc.URL m_url;
		private TcpClient m_client;
		private StreamReader m_reader;
		private StreamWriter m_writer;
	}
}
