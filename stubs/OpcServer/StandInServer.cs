// Stand-in for an OPC DA server, the host program that GatewayOPCServer talks to; it commands no
// devices. It listens on 127.0.0.1 and answers each status request line with its state.
// Run: dotnet run --project stubs/OpcServer -- PORT [STATE]   (STATE defaults to running)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace OpcServer
{
	public class StandInServer
	{
		public StandInServer(int port, string state = "running")
		{
			m_listener = new TcpListener(IPAddress.Loopback, port);
			m_state = state;
		}

		public void Start()
		{
			m_listener.Start();
			_ = AcceptAsync();
		}

		// Closes the listener and every open link, as a server that goes down would.
		public void Stop()
		{
			m_listener.Stop();
			lock (m_clients)
			{
				foreach (TcpClient client in m_clients.ToArray())
					client.Dispose();
				m_clients.Clear();
			}
		}

		private async Task AcceptAsync()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await m_listener.AcceptTcpClientAsync();
				}
				catch
				{
					return;
				}
				Console.WriteLine("Accepted a connection from " + client.Client.RemoteEndPoint);
				lock (m_clients)
					m_clients.Add(client);
				_ = ServeAsync(client);
			}
		}

		private async Task ServeAsync(TcpClient client)
		{
			try
			{
				StreamReader reader = new StreamReader(client.GetStream());
				StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
				while (await reader.ReadLineAsync() != null)
					await writer.WriteLineAsync(m_state);
			}
			catch
			{
			}
			lock (m_clients)
				m_clients.Remove(client);
			client.Dispose();
		}

		public static void Main(string[] args)
		{
			StandInServer server = new StandInServer(int.Parse(args[0]), args.Length > 1 ? args[1] : "running");
			server.Start();
			Console.WriteLine("Stand-in OPC DA server on 127.0.0.1:" + args[0] + ", state " + server.m_state);
			Thread.Sleep(Timeout.Infinite);
		}

		private readonly TcpListener m_listener;
		private readonly string m_state;
		private readonly List<TcpClient> m_clients = new List<TcpClient>();
	}
}
