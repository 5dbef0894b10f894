using System;
using OpcDbGateway;
using OpcServer;
using Xunit;

namespace OpcDbGateway.Tests
{
	public class GatewayOPCServerTests
	{
		private static GatewayOPCServer Gateway(int port)
		{
			return new GatewayOPCServer(new Opc.URL("opcda://127.0.0.1:" + port + "/StandIn"));
		}

		[Fact]
		public void ConnectAndDisconnectRecordTheLinkState()
		{
			StandInServer standIn = new StandInServer(47101);
			standIn.Start();
			try
			{
				GatewayOPCServer server = Gateway(47101);
				server.Connect();
				Assert.True(server.IsConnected);
				server.Disconnect();
				Assert.False(server.IsConnected);
			}
			finally
			{
				standIn.Stop();
			}
		}

		[Fact]
		public void ConnectWithNothingListeningIsSwallowed()
		{
			// Nothing is started on 47102, so the TCP connect is refused; the test passes only if
			// Connect returns without throwing and IsConnected stays false.
			GatewayOPCServer server = Gateway(47102);
			server.Connect();
			Assert.False(server.IsConnected);
		}

		[Fact]
		public void ReconnectIfNeededFollowsTheServerDownAndUp()
		{
			StandInServer standIn = new StandInServer(47103);
			standIn.Start();
			GatewayOPCServer server = Gateway(47103);
			server.Connect();
			Assert.True(server.ReconnectIfNeeded());

			// Stop closes the listener and every open link, including the gateway's, so the next
			// check must find the link gone.
			standIn.Stop();
			Assert.False(server.ReconnectIfNeeded());
			Assert.False(server.IsConnected);

			// The same listener is started again on the same port, so the gateway can reach it at
			// the address it already holds.
			standIn.Start();
			try
			{
				Assert.True(server.ReconnectIfNeeded());
				Assert.True(server.IsConnected);
			}
			finally
			{
				standIn.Stop();
			}
		}
	}
}
