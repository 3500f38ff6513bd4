namespace Ralvinix.I2c.Ftdi
{
	/// <summary>
	/// Used to set up the structure that can be passed to "I2C_Write".
	/// </summary>
	public struct FTC_PAGE_WRITE_DATA
	{
		/// <summary>
		/// Passed by ref to native code, so the fields must stay two uints in this order.
		/// </summary>
		public uint NumPages;
		public uint NumBytesPerPage;
	};
}
