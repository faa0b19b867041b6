namespace GANGPROX
{
	/// <summary>
	/// The selected device as F_Get_Device_Info reports it: its name and its numeric fields.
	/// </summary>
	public class MCU_Info
	{
		public string name;
		public MCU_Fields x;

		public void clear()
		{
			name = "";
			x = new MCU_Fields();
		}
	}

	public struct MCU_Fields
	{
		public int FamilyIndex, GroupIndex, NameIndex;
		public int FlashStartAddr, FlashEndAddr, OTPStartAddr, OTPEndAddr, RAMStartAddr, RAMEndAddr;
		public int VendorIndex, EEPROMStartAddr, EEPROMEndAddr, CommInterface;
	}
}
