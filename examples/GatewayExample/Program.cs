// Example: dotnet run --project examples/GatewayExample -- opcda://127.0.0.1:47000/StandIn 10
using System;
using System.Threading;
using OpcDbGateway;
using OpcDbGatewayTreeViewControl;

namespace GatewayExample
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			GatewayOPCServer server = new GatewayOPCServer(new Opc.URL(args[0]));
			server.Connect();
			Console.WriteLine("Connect: IsConnected=" + server.IsConnected);
			// With args[1] = 10 the loop runs ten times, one check about every second.
			for (int i = 0; i < int.Parse(args[1]); i++)
			{
				Thread.Sleep(1000);
				bool bUp = server.ReconnectIfNeeded();
				Console.WriteLine("ReconnectIfNeeded: " + bUp + ", IsConnected=" + server.IsConnected);
			}
			server.Disconnect();
			Console.WriteLine("Disconnect: IsConnected=" + server.IsConnected);

			// These node settings are only filled and printed; they are never passed to the
			// server, which is already disconnected here.
			SelectedNodeData node = new SelectedNodeData();
			node.NodeName = "Tank1.Level";
			node.Simulate = 0;
			node.Manual = 1;
			node.ManualValue = "42.5";
			node.UseConversion = true;
			node.Conversion = "x * 0.1";
			node.DataType = 5;
			node.VarAddress = 40001;
			node.AccessRight = 3;
			node.GenerateAlarms = true;
			node.MessagePrefix = "TANK";
			node.Description = "Level of tank 1";
			Console.WriteLine("Node " + node.NodeName + ": Simulate=" + node.Simulate + ", Manual=" + node.Manual
				+ ", ManualValue=" + node.ManualValue + ", UseConversion=" + node.UseConversion
				+ ", Conversion=" + node.Conversion + ", DataType=" + node.DataType + ", VarAddress=" + node.VarAddress
				+ ", AccessRight=" + node.AccessRight + ", GenerateAlarms=" + node.GenerateAlarms
				+ ", MessagePrefix=" + node.MessagePrefix + ", Description=" + node.Description);
		}
	}
}
