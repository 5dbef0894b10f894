using System;
using Opc;
using Opc.Da;
using OpcCom;

namespace OpcDbGateway
{
	//
	// This class encapsulates the Opc.Da.Server object and facilitates 
	// continuous connections and reconnections of the virtual OPC Server
	// on an as-needed basis.  It also provides IsConnected for off line
	// state handling, if needed.
	//
	public class GatewayOPCServer : Opc.Da.Server
	{
		#region Public Functions

		// 
		// Most of these functions just hand the processing off to the internal
		// Opc.Da.Server and move it along.  Connect has been overridden to track
		// our status and then the new fuctions are added and at the bottom.
		//
		public GatewayOPCServer(Opc.URL url) : base(new OpcCom.Factory(), url)
		{
			m_bConnected = false;
		}

		// Overloaded from Opc.Da.Server to "remember" whether or not
		// we are connected to the Virtual Server.
		public override void Connect()
		{
			try
			{
				// The flag is set only after base.Connect returns, so a connect that throws leaves
				// m_bConnected at its prior value and the failure is swallowed.
				base.Connect();
				m_bConnected = true;
			}
			catch (Exception)
			{
			}
		}

		// Overloaded from Opc.Da.Server to "remember" whether or not
		// we are connected to the Virtual Server.
		public override void Disconnect()
		{
			try
			{
				base.Disconnect();

				// Cleared only when base.Disconnect succeeds; if it throws, the flag keeps saying
				// connected.
				m_bConnected = false;
			}
			catch
			{
			}
		}

		//
		// This function is at the core of our "automatic feature".
		//

		//
		// We tell the Virtual Server to go back and see if the real OPC SErver is
		// still there by getting its server state.  Otherwise we try to re-connect
		// to the virtual server so that we can pick up any new changes.
		//
		// The result counters problems or intermittent problems that may be causing
		// the connection to drop. 
		//
		// Generally, Gateway and Client connections are most affected by network transients.
		//
		// If this test fails, we clear the connection flag and try to connect again.
		//
		public bool ReconnectIfNeeded()
		{
			bool bRet = false;
			// Captured before any change, because m_bConnected is cleared below and the later
			// Disconnect decision must use the state at entry.
			bool bWasConnected = this.IsConnected;

			// See if we already THINK we're connected from the last test
			if (bWasConnected)
			{
				//
				// We tell the Virtual Server to go back and see if the real OPC Server is
				// still there by getting its server state.  

				// Otherwise we try to re-connect to the virtual server so that we 
				// can pick up any new changes.
				//
				try
				{
					// Any state other than running, or any exception from GetStatus, counts as a
					// dropped link and falls through to the reconnect path.
					if (serverState.running == this.GetStatus().ServerState)
					{
						bRet = true;
					}
				}
				catch
				{
					// Take the exception and ignore it so we can work on reestablishing the link
				}
			}

			// 
			// If the link is not up, have the Virtual Server connect to the OPC SErver again.
			// 
			if (bRet == false)
			{
				// Cleared first so a failed reconnect below leaves the object marked as not
				// connected.
				m_bConnected = false;

				// Only tear down a link that was believed up; errors from that teardown are
				// ignored so the reconnect is still tried.
				if (bWasConnected)
				{
					try
					{
						base.Disconnect();
					}
					catch
					{
						// Take the exception and ignore it so we can work on reestablishing the link
					}
				}

				try
				{
					// Calls base.Connect directly, bypassing the override, so the flag is managed
					// here alone.
					base.Connect();
					m_bConnected = true;
					return true;
				}
				catch (Exception)
				{
				}
			}
			else
			{
				return true;
			}

			// Reached only when the status check failed and the reconnect threw.
			return false;
		}

		//
		// The link state recorded by Connect, Disconnect and ReconnectIfNeeded.
		//
		public bool IsConnected
		{
			get { return m_bConnected; }
		}

		#endregion Public Functions

		#region Private "global" variables

		//
		// Status marker for the Virtual OPC Server
		//
		protected bool m_bConnected = false;

		#endregion Private "global" variables
	}
}
