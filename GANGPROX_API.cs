/*
 * Declares the managed entry points into the native GANGPROARM-FPAsel.dll library, so that C# code
 * can call its exported functions directly. Each method is a static extern with the C calling
 * convention and no managed body, so all behaviour, validation and state live in the native
 * library. The class keeps no state of its own beyond the library name constant. String arguments
 * are passed as null-terminated ANSI copies, and string results come back as raw IntPtr values
 * that the caller must convert. Pointer parameters need an unsafe context and memory that stays
 * pinned for the whole call.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GANGPROX
{
	public class GANGPROX_API
	{
		/// <summary>
		/// Every DllImport attribute uses this one constant, so renaming the library takes a change
		/// here only. The loader looks for the file by the normal DLL search rules on the first
		/// call to any method here. If it is missing, that call throws DllNotFoundException;
		/// loading the class does not.
		/// </summary>
		private const string SEL_DLL = "GANGPROARM-FPAsel.dll";

        /// <summary>
        /// Cdecl must match how the native exports were built. A mismatch corrupts the stack when
        /// the call returns, and under a debugger it raises the PInvokeStackImbalance assistant.
        /// </summary>
        [DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
        public extern static void F_Trace_ON();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static void F_Trace_OFF();

		/// <summary>
		/// This string has no MarshalAs, but C# DllImport uses CharSet.Ansi by default. It is
		/// therefore converted to an ANSI string like the LPStr ones, and characters outside the
		/// current code page are replaced.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_OpenInstancesAndFPAs(string FileName);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_CloseInstances();

		/// <summary>
		/// The index is a byte, so only 0 to 255 can be passed. The int result comes back to the
		/// caller with no check here.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Set_FPA_index(byte fpa);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static byte F_Get_FPA_index();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Check_FPA_index();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_LastStatus(byte fpa);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Multi_DLLTypeVer();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_FPA_SN(byte fpa);

		/// <summary>
		/// The caller must pass a buffer pinned with fixed or stackalloc. The declaration carries
		/// no length, so nothing on the managed side limits how many bytes the native code writes
		/// through label.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public unsafe extern static int F_Get_FPA_Label(byte fpa, byte* label);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_GetProgressBar(byte fpa);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_GetLastOpCode(byte fpa);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static void F_Disable_FPA_index(byte fpa);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static void F_Enable_FPA_index(byte fpa);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Initialization();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_Device_Info(int index);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Reset_Target();

		/// <summary>
		/// Because the return type is IntPtr, the marshaler neither copies nor frees the native
		/// string. The caller must read it with Marshal.PtrToStringAnsi or a similar method, and
		/// must not free it from managed code.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static IntPtr F_Report_Message();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Set_MCU_Name([MarshalAs(UnmanagedType.LPStr)] string MCU_name);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static char F_GetReportMessageChar(int index);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Use_Config_INI(byte use);

		/// <summary>
		/// As with F_Report_Message, the result is a raw pointer that the caller converts to a
		/// string, one entry per index.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static IntPtr F_Get_Config_Name_List(int index);

		/// <summary>
		/// The result is unsigned, so values above int.MaxValue arrive intact. They would turn
		/// negative only if the caller casts them to int.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static uint F_Get_Config_Value_By_Name([MarshalAs(UnmanagedType.LPStr)] string name, int type);

		/// <summary>
		/// newValue is unsigned 32-bit, the same width as the getter's result, so a value read
		/// there can be written back unchanged.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Set_Config_Value_By_Name([MarshalAs(UnmanagedType.LPStr)] string name, uint newValue);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static IntPtr F_Get_MCU_Name_list(int type, int index);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Set_MCU_Family_Group(int type, int index);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_DLLTypeVer();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_ConfigFileLoad(
			[MarshalAs(UnmanagedType.LPStr)] string filename);

		/// <summary>
		/// OnOff is passed as a plain int. The declaration sets no range, so any meaning of
		/// particular values lives in the native code.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]	
		public extern static int F_Power_Target(int OnOff);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_Targets_Vcc();

		/// <summary>
		/// All three line states are single bytes, passed by value in the order jtag, reset, VccOn.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Set_fpa_io_state(byte jtag, byte reset, byte VccOn);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_ReadCodeFile(
			[MarshalAs(UnmanagedType.LPStr)] string FileName);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_AppendCodeFile(
			[MarshalAs(UnmanagedType.LPStr)] string FileName);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_CodeCS(int dest);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Clr_Code_Buffer();

		/// <summary>
		/// Addresses are signed 32-bit ints. A caller that needs an address of 0x80000000 or above
		/// must pass unchecked((int)0x80000000), which is -2147483648.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Put_Byte_to_Code_Buffer(int addr, byte data);

		/// <summary>
		/// The byte read comes back widened to int. That leaves room for a result outside 0 to 255
		/// without a separate out parameter.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_Byte_from_Code_Buffer(int addr);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Put_Byte_to_Buffer(int addr, byte data);

		/// <summary>
		/// target_no is a byte, and the address uses the same signed int rule as
		/// F_Put_Byte_to_Code_Buffer.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Put_Byte_to_Gang_Buffer(byte target_no, int addr, byte data);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_Byte_from_Gang_Buffer(byte target_no, int addr);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_AutoProgram(int mode);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Verify_Access_to_MCU();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Memory_Erase(int mode);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Memory_Blank_Check();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Memory_Write(int mode);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Memory_Verify(int mode);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Memory_Read();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Lock_MCU();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Clear_Locked_Device();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Open_Target_Device();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Close_Target_Device();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Segment_Erase(int address);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Sectors_Blank_Check(int start_addr, int stop_addr);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_Sector_Size(int address);

		/// <summary>
		/// start_addr and size are both signed ints, so a negative size can be passed. Nothing here
		/// rejects it before the native call.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Copy_Buffer_to_Flash(int start_addr, int size);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Copy_Gang_Buffer_to_Flash(int start_addr, int size);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Copy_Flash_to_Gang_Buffer(int start_addr, int size);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_Targets_Result();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_Active_Targets_Mask();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Write_Byte_to_RAM(int addr, byte data);

		/// <summary>
		/// The 16-bit value travels in a full int. Any bits above the low 16 are passed through to
		/// native code without being masked here.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Write_Word16_to_RAM(int addr, int data);

		/// <summary>
		/// A 32-bit value above int.MaxValue must be passed with an unchecked cast. For example,
		/// 0xFFFFFFFF becomes -1.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Write_Word32_to_RAM(int addr, int data);

		/// <summary>
		/// The native side reads size bytes starting at data. The caller must pin at least that
		/// many bytes, for example with fixed over a byte array of length size or more.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public unsafe extern static int F_Write_Bytes_Block_to_RAM(int addr, int size, byte* data);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Gang_Read_Byte(byte target_no, int addr);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Gang_Read_Word16(byte target_no, int addr);

		/// <summary>
		/// A 32-bit word is returned as a signed int. A word with the top bit set comes back
		/// negative, and the caller must cast it to uint to get the unsigned value.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Gang_Read_Word32(byte target_no, int addr);

		/// <summary>
		/// Native code writes size bytes for each of the six targets through data, interleaved by
		/// byte, so the pinned destination must hold at least size * 6 bytes.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public unsafe extern static int F_Gang_Read_Bytes_Block(int addr, int size, byte* data);

		/// <summary>
		/// PC_addr follows the same signed int address rule as the other address parameters.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Set_PC_and_RUN(int PC_addr);

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Write_Locking_Registers();

		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Write_Debug_Register();

		/// <summary>
		/// The type selector is a plain int with no enum, so the valid codes are set only by the
		/// native library.
		/// </summary>
		[DllImport(SEL_DLL, CallingConvention = CallingConvention.Cdecl)]
		public extern static int F_Get_MCU_Data(int type);
	}

}
