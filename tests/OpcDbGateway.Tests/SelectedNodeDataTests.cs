/*
 * Checks that a new SelectedNodeData starts with defaults (null name, zero Simulate, false
 * UseConversion) and that it returns each property exactly as set.
 */
using OpcDbGatewayTreeViewControl;
using Xunit;

namespace OpcDbGateway.Tests
{
	public class SelectedNodeDataTests
	{
		[Fact]
		public void HoldsEachValueItIsGiven()
		{
			SelectedNodeData empty = new SelectedNodeData();
			Assert.Null(empty.NodeName);
			Assert.Equal(0, empty.Simulate);
			Assert.False(empty.UseConversion);

			SelectedNodeData node = new SelectedNodeData
			{
				NodeName = "Tank1.Level", Simulate = 1, Manual = 1, ManualValue = "42.5",
				UseConversion = true, Conversion = "x * 0.1", DataType = 5, VarAddress = 40001,
				AccessRight = 3, GenerateAlarms = true, MessagePrefix = "TANK", Description = "Level of tank 1"
			};
			// Comparing two object arrays checks all twelve properties in one assertion; xUnit
			// compares them element by element, so a mismatch reports its position.
			Assert.Equal(new object[] { "Tank1.Level", 1, 1, "42.5", true, "x * 0.1", 5, 40001, 3, true, "TANK", "Level of tank 1" },
				new object[] { node.NodeName, node.Simulate, node.Manual, node.ManualValue, node.UseConversion, node.Conversion,
					node.DataType, node.VarAddress, node.AccessRight, node.GenerateAlarms, node.MessagePrefix, node.Description });
		}
	}
}
