namespace GANGPROX
{
	/// <summary>
	/// An "Interface" configuration value: the interface bit (JTAG 0x10, SWD 0x20) plus the speed in
	/// the low two bits, and its name.
	/// </summary>
	public struct Communication_Interface
	{
		public uint type;
		public string name;

		public Communication_Interface(uint type, string name)
		{
			this.type = type;
			this.name = name;
		}
	}

	public static class All_Communication_Interfaces
	{
		public static Communication_Interface[] list =
		{
			new Communication_Interface(0x10, "JTAG - slow"),
			new Communication_Interface(0x11, "JTAG - medium"),
			new Communication_Interface(0x12, "JTAG - fast"),
			new Communication_Interface(0x20, "SWD - slow"),
			new Communication_Interface(0x21, "SWD - medium"),
			new Communication_Interface(0x22, "SWD - fast"),
		};
	}

	/// <summary>
	/// The interfaces of the selected device, packed from index 0 in the order of the INTERFACE
	/// combo; the form fills it.
	/// </summary>
	public static class SelectedMCU_Communication_Interfaces
	{
		public static Communication_Interface[] list = new Communication_Interface[All_Communication_Interfaces.list.Length];
	}
}
