using Ralvinix.I2c.Bridge;
using Ralvinix.I2c.Ftdi;

namespace Ralvinix.I2c
{
	///<summary>
	/// BridgeType
	///
	/// DISCUSSION
	/// The caller needs to be able to specify the BridgeID going from state to state
	/// (e.g. from one bridge type to another) without needing to know the specifics of how
	/// each I2c responds. As a result, we will define the bridge char in the constructor to
	/// make this process more transparent.
	/// </summary>
	public struct I2cBridgeType
	{
		/// <summary>
		/// These values match the first six members of I2cBridges.Bridge, and the two must stay in
		/// step.
		/// </summary>
		public const byte None = 0;
		public const byte Freescale = 1;
		public const byte Ftdi = 2;
		public const byte IPortAI = 3;
		public const byte IPortAfm = 4;
		public const byte Nxp = 5;
	};
}
