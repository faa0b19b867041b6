/*
 * Drives a gang programmer through the static GANGPROX_API wrapper from one Windows Forms window.
 * Buttons open DLL instances and FPAs, load a setup file and a code file, and pick a target MCU
 * through cascading vendor, family, group, name and interface combo boxes. They then run memory
 * operations, showing each status code in RESPONSE_STATUS and the DLL's report text in REPORT. The
 * byte field fpa holds the selected FPA, with 0 meaning all active ones, and FPA_selector pushes
 * it to the DLL before later calls act on it. Long encapsulated operations run on a worker thread
 * while the click handler polls progress until that thread ends.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace GANGPROX
{
	public class GANGPRO_PB_GUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Number of target devices read back per FPA from the gang buffer; the flash and RAM block
		/// reads loop device indexes 0..GANG_SIZE-1 and pass dev+1 to the DLL.
		/// </summary>
		public const byte GANG_SIZE = 6;
		/// <summary>
		/// Integer flags passed to and compared with DLL calls that take or return 1/0 rather than
		/// bool.
		/// </summary>
		public const int TRUE = 1;
		public const int FALSE = 0;
		/// <summary>
		/// Cached device description, refilled by Get_MCU_Info; its flash and RAM start addresses
		/// set where the block tests read and write.
		/// </summary>
		private MCU_Info mcu;
		/// <summary>
		/// Selected FPA: 0 means every active FPA, 1..8 a single one chosen by the radio buttons;
		/// FPA_selector sends it to the DLL with F_Set_FPA_index.
		/// </summary>
		byte fpa;
		int response;

		/// <summary>
		/// Indexed 1..64 by FPA number (slot 0 is always false); true when F_Get_FPA_SN returned a
		/// positive serial for that FPA.
		/// </summary>
		bool[] Fpa_status;
		/// <summary>
		/// Set only while SETUP_FILE_Click re-syncs the combo boxes, so the selection handlers
		/// update the UI without writing the choices back into the DLL.
		/// </summary>
		bool using_setup_file;

		/// <summary>
		/// Position in SelectedMCU_Communication_Interfaces of the chosen interface; it also
		/// mirrors the INTERFACE combo index.
		/// </summary>
		int Interface_Index;
		/// <summary>
		/// Length of the selected-interface table, set in InitInterfaceComboBox;
		/// Set_CommSpeedOption clamps Interface_Index to it.
		/// </summary>
		int Max_Interface_No;
		int Vendor_list_size;
		int Vendor_list_index;
		int Family_list_size;
		int Family_list_index;
		int MCU_Group_list_size;
		int MCU_Group_list_index;
		int MCU_Name_list_size;
		int MCU_Name_list_index;
		private  System.ComponentModel.IContainer components;
		private  System.Windows.Forms.TextBox REPORT;
		private  System.Windows.Forms.GroupBox groupBox1;
		private  System.Windows.Forms.Label label1;
		private  System.Windows.Forms.GroupBox groupBox2;
		private  System.Windows.Forms.Button SINGLE_FPA_ASSIGNMENT;
		private  System.Windows.Forms.Button button1;
		private  System.Windows.Forms.GroupBox groupBox3;
		private  System.Windows.Forms.Button OPEN_INI_FILE;
		private  System.Windows.Forms.Button FPA_ASSIGNMENT;
		private  System.Windows.Forms.Button INITIALIZATION;
		private  System.Windows.Forms.Button SETUP_FILE;
		private  System.Windows.Forms.Button CODE_FILE;
		private  System.Windows.Forms.Button MULTI_API_DLL_ID;
		private  System.Windows.Forms.Button FPA_SN;
		private  System.Windows.Forms.TextBox SETUP_FILE_PRINT;
		private  System.Windows.Forms.TextBox CODE_FILE_PRINT;
		private  System.Windows.Forms.Button API_DLL_ID;
		private  System.Windows.Forms.Button button2;
		private  System.Windows.Forms.GroupBox groupBox4;
		private  System.Windows.Forms.Button TARGET_VCC;
		private  System.Windows.Forms.CheckBox PWR_EN;
		private  System.Windows.Forms.Button TARGET_POWER2;
		private  System.Windows.Forms.Button TARGET_POWER;
		private  System.Windows.Forms.Button TARGET_RESET;
		private  System.Windows.Forms.TextBox RESPONSE_STATUS;
		private  System.Windows.Forms.Label label2;
		private  System.Windows.Forms.GroupBox groupBox5;
		private  System.Windows.Forms.RadioButton FPA_ALL;
		private  System.Windows.Forms.RadioButton FPA_8;
		private  System.Windows.Forms.RadioButton FPA_7;
		private  System.Windows.Forms.RadioButton FPA_6;
		private  System.Windows.Forms.RadioButton FPA_5;
		private  System.Windows.Forms.RadioButton FPA_4;
		private  System.Windows.Forms.RadioButton FPA_3;
		private  System.Windows.Forms.RadioButton FPA_2;
		private  System.Windows.Forms.RadioButton FPA_1;
		private  System.Windows.Forms.GroupBox groupBox6;
		private  System.Windows.Forms.GroupBox groupBox7;
		private  System.Windows.Forms.GroupBox groupBox9;
		private  System.Windows.Forms.Button CLOSE_TARGET;
		private  System.Windows.Forms.Button OPEN_TARGET;
		private  System.Windows.Forms.GroupBox groupBox8;
		private  System.Windows.Forms.Button READ_RAM_BLOCK;
		private  System.Windows.Forms.Button WRITE_RAM_BLOCK;
		private  System.Windows.Forms.Button READ_FLASH_BLOCK;
		private  System.Windows.Forms.Button WRITE_FLASH_BLOCK;
		private  System.Windows.Forms.Button BLANK_CHECK_SEGM;
		private  System.Windows.Forms.Button ERASE_SEGMENT;
		private  System.Windows.Forms.Button EXIT;
		private  System.Windows.Forms.Button TRACE_ON;
		private  System.Windows.Forms.Button TRACE_OFF;
		private  System.Windows.Forms.Label label3;
		private  System.Windows.Forms.ComboBox MCU_VENDOR;
		private  System.Windows.Forms.ComboBox MCU_FAMILY;
		private  System.Windows.Forms.ComboBox MCU_GROUP;
		private  System.Windows.Forms.ComboBox MCU_LIST;
		private  System.Windows.Forms.ComboBox INTERFACE;
		private  System.Windows.Forms.Label label4;
		private  System.Windows.Forms.Label label5;
		private  System.Windows.Forms.Label label6;
		private  System.Windows.Forms.Label label7;
		private  System.Windows.Forms.Label label8;
		private  System.Windows.Forms.GroupBox groupBox10;
		private  System.Windows.Forms.Button VERIFY_FLASH;
		private  System.Windows.Forms.Button WRITE_FLASH;
		private  System.Windows.Forms.Button BLANK_CHECK;
		private  System.Windows.Forms.Button ERASE_FLASH;
		private  System.Windows.Forms.Button VERIFY_ACCESS;
		private  System.Windows.Forms.Button AUTO_PRG;
		private  System.Windows.Forms.ProgressBar progressBar1;
		private  System.Windows.Forms.Label ProgressLabel;

		/// <summary>
		/// Accumulated REPORT text; Disp_message appends to it and Disp_report_message replaces it.
		/// </summary>
		string Message = "";

		/// <summary>
		/// Fpa_status gets 65 slots so FPA numbers 1..64 can index it directly; mcu must exist
		/// before any handler calls Get_MCU_Info.
		/// </summary>
		public GANGPRO_PB_GUI()
		{
			this.mcu = new MCU_Info();
			this.Fpa_status = new bool[65];
			this.InitializeComponent();
		}

		/// <summary>
		/// Appends text to Message and then keeps only its first 10000 characters, so once the
		/// limit is reached new text is dropped, not old. Example: a 9990-character Message plus 20
		/// new characters is cut back to 10000, losing the last 10 added.
		/// </summary>
		private void Disp_message (string text) {
			int max = 10000;
			Message += text;
			if (max > Message.Length) max = Message.Length;
			Message = Message.Substring (0,max);
			REPORT.Clear();
			REPORT.AppendText (Message);
		}

		/// <summary>
		/// Probes all 64 FPA numbers for a serial, records which are present and labels the first
		/// eight radio buttons with "index:   serial" (serial padded to eight digits) or just
		/// "index:". More than one found selects ALL (fpa = 0). Otherwise the one found is
		/// selected, or FPA 1 when none was found. FPA_selector then refines this.
		/// </summary>
		private void DispFPAsSN()
		{
			byte index;
			int sn;
			string text;
			int found = 0;
			byte lastfound = 1;

			Fpa_status[0] = false;

			for (index = 1; index <= 64; index++)
			{
				sn = GANGPROX_API.F_Get_FPA_SN(index);
				if (sn > 0)
				{
					text = System.String.Format("{0:d}:   {1:d8}", index, sn);
					Fpa_status[index] = true;
					found++;
					lastfound = index;
				}
				else
				{
					text = System.String.Format("{0:d}:", index);
					Fpa_status[index] = false;
				}

				if (index == 1) FPA_1.Text = text;
				if (index == 2) FPA_2.Text = text;
				if (index == 3) FPA_3.Text = text;
				if (index == 4) FPA_4.Text = text;
				if (index == 5) FPA_5.Text = text;
				if (index == 6) FPA_6.Text = text;
				if (index == 7) FPA_7.Text = text;
				if (index == 8) FPA_8.Text = text;
			}

			// Example: serials on FPAs 2 and 5 give found = 2 and fpa = 0; a serial on FPA 3 alone
			// gives fpa = 3.
			if (found > 1)
				fpa = 0;
			else
				fpa = lastfound;

			FPA_selector(1);
		}

		/// <summary>
		/// Mode 0 wipes the labels and presence flags of FPAs 1..8 and selects ALL; any other mode
		/// keeps them. In both modes the buttons are enabled from Fpa_status. When exactly one of
		/// FPAs 1..8 is present it is forced as the selection and ALL is disabled. The matching
		/// radio button is checked and the result is sent to the DLL.
		/// </summary>
		private void FPA_selector(int mode)
		{
			int not_disabled = 0;
			byte fpa_index;
			byte last_not_disabled = 1;

			if (mode == 0)
			{
				FPA_1.Text = "";
				FPA_2.Text = "";
				FPA_3.Text = "";
				FPA_4.Text = "";
				FPA_5.Text = "";
				FPA_6.Text = "";
				FPA_7.Text = "";
				FPA_8.Text = "";
				for (fpa_index = 1; fpa_index <= 8; fpa_index++)
				  Fpa_status[fpa_index] = false;
				fpa = 0;
			}
			FPA_1.Enabled = Fpa_status[1];
			FPA_2.Enabled = Fpa_status[2];
			FPA_3.Enabled = Fpa_status[3];
			FPA_4.Enabled = Fpa_status[4];
			FPA_5.Enabled = Fpa_status[5];
			FPA_6.Enabled = Fpa_status[6];
			FPA_7.Enabled = Fpa_status[7];
			FPA_8.Enabled = Fpa_status[8];

			// Only FPAs 1..8 are counted, since only eight radio buttons exist.
			not_disabled = 0;
			for (fpa_index = 1; fpa_index <= 8; fpa_index++)
			{
				if (Fpa_status[fpa_index])
				{
					not_disabled++;
					last_not_disabled = fpa_index;
				}
			}
			// Example: Fpa_status[4] alone true gives not_disabled = 1, so fpa becomes 4 even if
			// ALL had been chosen.
			if (not_disabled == 1)
			{
				FPA_ALL.Enabled = false;
				fpa = last_not_disabled;
			}
			else
			{
				FPA_ALL.Enabled = true;
			}

			// All buttons are unchecked first so that exactly one is checked below; an fpa above 8
			// leaves none checked.
			FPA_ALL.Checked = false;
			FPA_1.Checked = false;
			FPA_2.Checked = false;
			FPA_3.Checked = false;
			FPA_4.Checked = false;
			FPA_5.Checked = false;
			FPA_6.Checked = false;
			FPA_7.Checked = false;
			FPA_8.Checked = false;
			if (fpa == 0) {FPA_ALL.Checked = true;}
			if (fpa == 1) {FPA_1.Checked = true;}
			if (fpa == 2) {FPA_2.Checked = true;}
			if (fpa == 3) {FPA_3.Checked = true;}
			if (fpa == 4) {FPA_4.Checked = true;}
			if (fpa == 5) {FPA_5.Checked = true;}
			if (fpa == 6) {FPA_6.Checked = true;}
			if (fpa == 7) {FPA_7.Checked = true;}
			if (fpa == 8) {FPA_8.Checked = true;}
			// Later DLL calls act on this index, so it must be sent every time the selection
			// changes.
			GANGPROX_API.F_Set_FPA_index(fpa);
		}

		/// <summary>
		/// Reads the current "Interface" config value and rebuilds the interface list for the
		/// present MCU. It then selects the last list entry with a nonzero type equal to that
		/// value. With no match, index 0 is used.
		/// </summary>
		private int Get_CommSpeedOption()
		{
			byte j;
			Interface_Index = 0;

			int CommSpeedOption = (int)GANGPROX_API.F_Get_Config_Value_By_Name("Interface", 1);
			Update_MCU_Comm_Type();

			for(j=0;j<SelectedMCU_Communication_Interfaces.list.GetLength(0);j++)
			{
				if(SelectedMCU_Communication_Interfaces.list[j].type!=0)
				{
					if(CommSpeedOption == SelectedMCU_Communication_Interfaces.list[j].type)
					{
						Interface_Index=j;
					}
				}
			}
			// GetLength(0) is the fixed array length, not the count of filled entries, so this
			// branch is taken only for an empty table.
			if(SelectedMCU_Communication_Interfaces.list.GetLength(0)<=0)
			{
				INTERFACE.SelectedIndex=-1;
			}
			else
			{
				INTERFACE.SelectedIndex=Interface_Index;
			}
			return Interface_Index;
		}

		/// <summary>
		/// Writes the interface type at Interface_Index to the DLL's "Interface" setting. While a
		/// setup file is being applied nothing is written and the last stored response is returned
		/// unchanged.
		/// </summary>
		private int Set_CommSpeedOption()
		{
			if(Interface_Index > Max_Interface_No)Interface_Index = Max_Interface_No;
			if (!using_setup_file)
			{
				response=GANGPROX_API.F_Set_Config_Value_By_Name("Interface",SelectedMCU_Communication_Interfaces.list[Interface_Index].type);
			}
			return response;
		}

		/// <summary>
		/// Refreshes the power checkbox and the interface selection from the DLL's current
		/// configuration, for use after a setup file has replaced it.
		/// </summary>
		private void DispButtons()
		{
			PWR_EN.Checked = TRUE == GANGPROX_API.F_Get_Config_Value_By_Name("PowerFromFpaEn", 1);
			Get_CommSpeedOption();
		}

		/// <summary>
		/// Negative codes are shown in decimal and others in hex. Example: -5 shows "-5", 255 shows
		/// "0xFF".
		/// </summary>
		private void DispStatus(int x)
		{
			string str;

			if (x < 0)
				str = String.Format("{0:d}", x);
			else
				str = String.Format("0x{0:X}", x);

			RESPONSE_STATUS.Clear();
			RESPONSE_STATUS.AppendText (str);
		}

		/// <summary>
		/// For ALL, the report of each present FPA (1..64) is collected under a "-- FPA # n"
		/// header. This is done by pointing the DLL at that FPA in turn and then restoring index 0.
		/// A single selection shows that FPA's report alone. Either way Message is replaced, not
		/// appended.
		/// </summary>
		private void Disp_report_message()
		{
			Message = "";

			string str;
			IntPtr P;

			if (fpa == 0)
			{
				for (byte fi = 1; fi <= 64; fi++)
				{
					if (Fpa_status[fi])
					{
						str = String.Format("-- FPA # {0:d}\r\n", fi);
						Message += str;
						GANGPROX_API.F_Set_FPA_index(fi);
						P = GANGPROX_API.F_Report_Message();
						str = Marshal.PtrToStringAnsi(P);
						Message += str;
					}
				}
				// Restores the DLL's FPA index to 0, since the loop left it on the last FPA it
				// visited.
				GANGPROX_API.F_Set_FPA_index(fpa);
			}

			else
			{
				P = GANGPROX_API.F_Report_Message();
				str = Marshal.PtrToStringAnsi(P);
				Message = str;
			}

			REPORT.Clear();
			REPORT.AppendText (Message);
		}

		/// <summary>
		/// Builds mcu from F_Get_Device_Info. Indexes 0..19 are read as one character each to form
		/// the name; fixed indexes from 20 on give family, group and name positions, memory ranges,
		/// vendor and interface bits. Index 23 is not read.
		/// </summary>
		private void Get_MCU_Info()
		{
			mcu.clear();
			int i;
			for (i=0; i<20; i++)
			{
				mcu.name += ((char) GANGPROX_API.F_Get_Device_Info(i)).ToString();
			}
			mcu.name += "\0";

			mcu.x.FamilyIndex         = GANGPROX_API.F_Get_Device_Info(20);
			mcu.x.GroupIndex          = GANGPROX_API.F_Get_Device_Info(21);
			mcu.x.NameIndex           = GANGPROX_API.F_Get_Device_Info(22);
			mcu.x.FlashStartAddr      = GANGPROX_API.F_Get_Device_Info(24);
			mcu.x.FlashEndAddr        = GANGPROX_API.F_Get_Device_Info(25);
			mcu.x.OTPStartAddr        = GANGPROX_API.F_Get_Device_Info(26);
			mcu.x.OTPEndAddr          = GANGPROX_API.F_Get_Device_Info(27);
			mcu.x.RAMStartAddr        = GANGPROX_API.F_Get_Device_Info(28);
			mcu.x.RAMEndAddr          = GANGPROX_API.F_Get_Device_Info(29);
			mcu.x.VendorIndex         = GANGPROX_API.F_Get_Device_Info(30);
			mcu.x.EEPROMStartAddr     = GANGPROX_API.F_Get_Device_Info(31);
			mcu.x.EEPROMEndAddr       = GANGPROX_API.F_Get_Device_Info(32);
			mcu.x.CommInterface       = GANGPROX_API.F_Get_Device_Info(33);

		}

		/// <summary>
		/// Rebuilds the selected-interface table and the INTERFACE combo from
		/// All_Communication_Interfaces, keeping entries whose type passes a bit test against the
		/// MCU's CommInterface mask. Entries from index 1 on are blanked first; entry 0 keeps its
		/// old content until the first match overwrites it.
		/// </summary>
		private void Update_MCU_Comm_Type()
		{
			int j;
			int i, size;
			int mcu_communication_bit_mask;

			Get_MCU_Info();
			INTERFACE.Items.Clear();
			size = SelectedMCU_Communication_Interfaces.list.GetLength(0);

			for (j = 1; j < size; j++ )
			{
				SelectedMCU_Communication_Interfaces.list[j].type = 0;
				SelectedMCU_Communication_Interfaces.list[j].name = "";
			}

			j = 0;
			size = All_Communication_Interfaces.list.GetLength(0);
			mcu_communication_bit_mask = mcu.x.CommInterface;

			// Because & binds tighter than |, each test reads type == ((mask & type) | k). A type
			// passes when every bit of it is in the mask, apart from bit value k for k = 2 or 1.
			// Example: mask 0x04 and type 0x06 pass the first test, since (0x04 & 0x06) | 2 =
			// 0x06.
			for (i = 0; i < size; i++)
			{
				// Check if Communication Interface is valid
				if (All_Communication_Interfaces.list[i].type ==
					(mcu_communication_bit_mask & All_Communication_Interfaces.list[i].type | 2))
				{
					SelectedMCU_Communication_Interfaces.list[j].type = All_Communication_Interfaces.list[i].type;
					SelectedMCU_Communication_Interfaces.list[j].name = All_Communication_Interfaces.list[i].name;
					INTERFACE.Items.Add(SelectedMCU_Communication_Interfaces.list[j].name);
					j++;
				}
				else if (All_Communication_Interfaces.list[i].type ==
					(mcu_communication_bit_mask & All_Communication_Interfaces.list[i].type | 1))
				{
					SelectedMCU_Communication_Interfaces.list[j].type = All_Communication_Interfaces.list[i].type;
					SelectedMCU_Communication_Interfaces.list[j].name = All_Communication_Interfaces.list[i].name;
					INTERFACE.Items.Add(SelectedMCU_Communication_Interfaces.list[j].name);
					j++;
				}
				else if (All_Communication_Interfaces.list[i].type ==
					(mcu_communication_bit_mask & All_Communication_Interfaces.list[i].type | 0))
				{
					SelectedMCU_Communication_Interfaces.list[j].type = All_Communication_Interfaces.list[i].type;
					SelectedMCU_Communication_Interfaces.list[j].name = All_Communication_Interfaces.list[i].name;
					INTERFACE.Items.Add(SelectedMCU_Communication_Interfaces.list[j].name);
					j++;
				}
			}
		}

		/// <summary>
		/// Fills the interface combo for the current MCU, records the table length as the clamp for
		/// Set_CommSpeedOption and selects the first entry. The handler is called directly because
		/// setting SelectedIndex in code does not raise SelectionChangeCommitted, the event the
		/// combo is wired to.
		/// </summary>
		private void InitInterfaceComboBox()
		{
			Update_MCU_Comm_Type();
			Max_Interface_No = SelectedMCU_Communication_Interfaces.list.GetLength(0);
			if (Max_Interface_No <= 0)
			{
				INTERFACE.SelectedIndex=-1;
			}
			else
			{
				INTERFACE.SelectedIndex=0;
			}
			INTERFACE_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Opens one instance with the "*# *" specifier, then re-reads the FPA serials to set the
		/// selector. Message is cleared before the final line, so REPORT ends with just "Done".
		/// </summary>
		private void SINGLE_FPA_ASSIGNMENT_Click(object sender, System.EventArgs e)
		{
			Disp_message("FPA assigment .... please wait.\r\n ");
			int code = GANGPROX_API.F_OpenInstancesAndFPAs ("*# *");
			DispFPAsSN();
			DispStatus(code);
			Message = "";
			Disp_message("FPA assigment .... Done\r\n ");
		}

		/// <summary>
		/// Clears file names and the selector before asking for an FPA*.ini file. A cancelled
		/// dialog still rescans serials and shows status 0.
		/// </summary>
		private void FPA_ASSIGNMENT_Click(object sender, System.EventArgs e)
		{
			int code;
			string filter = "FPAs Configurations File (FPA*.ini)|FPA*.ini";
			SETUP_FILE_PRINT.Clear();
			CODE_FILE_PRINT.Clear();
			Message = "";
			FPA_selector(0);

			System.Windows.Forms.OpenFileDialog fd = new OpenFileDialog();
			fd.Filter = filter;
			fd.FilterIndex = 1;
			fd.Multiselect = false;
			fd.InitialDirectory = System.AppDomain.CurrentDomain.BaseDirectory;

			code = 0;
			if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				Disp_message("FPA assigment .... please wait.\r\n ");
				code = GANGPROX_API.F_OpenInstancesAndFPAs (fd.FileName);
			}

			DispFPAsSN();
			DispStatus(code);
			Message = "";
			Disp_message("FPA assigment .... Done\r\n ");
		}

		/// <summary>
		/// Opens FPAs-setup.ini from the application folder through the shell, so Windows picks the
		/// program associated with .ini files; the Arguments string goes to that program.
		/// </summary>
		private void OPEN_INI_FILE_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.ProcessStartInfo pi;
			System.Diagnostics.Process p;
			p = new System.Diagnostics.Process();
			pi = p.StartInfo;
			pi.WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
			pi.FileName = "FPAs-setup.ini";
			pi.Arguments = String.Format("C-Sharp Console application");
			pi.CreateNoWindow = false;
			p.Start();
		}

		/// <summary>
		/// Refuses with ALL selected, since the device lists are read from one FPA. The vendor list
		/// is read from F_Get_MCU_Name_list(0, n) until an empty string ends it. Selecting entry 0
		/// and calling the handler starts the cascade that refills family, group, name and
		/// interface in turn.
		/// </summary>
		private void Init_MCU_Vendor_ComboBox()
		{
			if (fpa == 0)
			{
				Disp_message ("Cannot initialize pull-down selectors for multiple FPAs at once");
				return;
			}

			MCU_VENDOR.Items.Clear();
			int index = 0;
			Vendor_list_size=0;
			while(true)
			{
				IntPtr P = GANGPROX_API.F_Get_MCU_Name_list(0,index);
				string str = Marshal.PtrToStringAnsi(P);
				if (str.Length==0) break;
				MCU_VENDOR.Items.Add(str);
				Vendor_list_size++;
				index++;
			}
			if (MCU_VENDOR.Items.Count <= 0)  MCU_VENDOR.SelectedIndex = -1;
			else MCU_VENDOR.SelectedIndex = 0;
			MCU_VENDOR_SelectedIndexChanged (null, null);
		}

		/// <summary>
		/// Same list reading as the vendor combo, with list type 1; its handler continues the
		/// cascade to the group list.
		/// </summary>
		private void Init_MCU_Family_ComboBox ()
		{
			MCU_FAMILY.Items.Clear();
			int index = 0;
			Family_list_size=0;
			while(true)
			{
				IntPtr P = GANGPROX_API.F_Get_MCU_Name_list(1,index);
				string str = Marshal.PtrToStringAnsi(P);
				if (str.Length==0) break;
				MCU_FAMILY.Items.Add(str);
				Family_list_size++;
				index++;
			}
			if (MCU_FAMILY.Items.Count <= 0)  MCU_FAMILY.SelectedIndex = -1;
			else MCU_FAMILY.SelectedIndex = 0;
			MCU_FAMILY_SelectedIndexChanged (null, null);
		}

		/// <summary>
		/// List type 2; its handler refills the MCU name list.
		/// </summary>
		private void Init_MCU_Group_ComboBox ()
		{
			MCU_GROUP.Items.Clear();
			int index = 0;
			MCU_Group_list_size=0;
			while(true)
			{
				IntPtr P = GANGPROX_API.F_Get_MCU_Name_list(2,index);
				string str = Marshal.PtrToStringAnsi(P);
				if (str.Length==0) break;
				MCU_GROUP.Items.Add(str);
				MCU_Group_list_size++;
				index++;
			}
			if (MCU_GROUP.Items.Count <= 0)  MCU_GROUP.SelectedIndex = -1;
			else MCU_GROUP.SelectedIndex = 0;
			MCU_GROUP_SelectedIndexChanged (null, null);
		}

		/// <summary>
		/// List type 3; an empty list leaves SelectedIndex at -1, which makes
		/// MCU_LIST_SelectedIndexChanged return at once.
		/// </summary>
		private void Init_MCU_List_ComboBox ()
		{
			MCU_LIST.Items.Clear();
			int index = 0;
			MCU_Name_list_size=0;
			while(true)
			{
				IntPtr P = GANGPROX_API.F_Get_MCU_Name_list(3,index);
				string str = Marshal.PtrToStringAnsi(P);
				if (str.Length==0) break;
				MCU_LIST.Items.Add(str);
				MCU_Name_list_size++;
				index++;
			}
			if (MCU_LIST.Items.Count <= 0)  MCU_LIST.SelectedIndex = -1;
			else MCU_LIST.SelectedIndex = 0;
			MCU_LIST_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Tells the DLL not to use its config INI and then initializes it. The power checkbox is
		/// refreshed and the FPA supply set to 3000 mV. The device combo boxes are rebuilt from the
		/// reset state, and the interface list is filled last because it depends on the chosen MCU.
		/// </summary>
		private void INITIALIZATION_Click(object sender, System.EventArgs e)
		{
			response = GANGPROX_API.F_Use_Config_INI(FALSE);
			response = GANGPROX_API.F_Initialization();
			DispStatus( response );
			PWR_EN.Checked = TRUE == GANGPROX_API.F_Get_Config_Value_By_Name("PowerFromFpaEn", 1);
			GANGPROX_API.F_Set_Config_Value_By_Name("VccFromFPAin_mV", 3000);
			Disp_report_message();
			SETUP_FILE_PRINT.Clear();
			CODE_FILE_PRINT.Clear();
			Init_MCU_Vendor_ComboBox();
			InitInterfaceComboBox();
		}

		/// <summary>
		/// Loads a .cfg setup file. Status 1 shows the file name; 535 and 554 show an error text,
		/// and other failures show nothing.
		/// </summary>
		private void SETUP_FILE_Click(object sender, System.EventArgs e)
		{
			int response;
			string filter = "Setup File (*.cfg)|*.cfg||";

			System.Windows.Forms.OpenFileDialog fd = new OpenFileDialog();
			fd.Filter = filter;
			fd.FilterIndex = 1;
			fd.Multiselect = false;
			fd.InitialDirectory = System.AppDomain.CurrentDomain.BaseDirectory;

			response = 0;
			if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				response = GANGPROX_API.F_ConfigFileLoad (fd.FileName);
				SETUP_FILE_PRINT.Clear();

				if (response == 1)
				{
					SETUP_FILE_PRINT.AppendText(fd.FileName);
				}
				else
				{
					if (response == 535)
						SETUP_FILE_PRINT.AppendText("Open File Error.");
					if (response == 554)
						SETUP_FILE_PRINT.AppendText("Malformed Configuration File Error.");
				}
			}

			DispStatus(response);

			Disp_report_message();

			// With one FPA selected, the combo boxes are pointed at the vendor, family, group and
			// name positions stored in the loaded configuration. using_setup_file keeps the
			// handlers from writing these back and from overwriting the interface. Each handler
			// rebuilds the next list, which is why every index is set only after its parent
			// handler has run.
			if (fpa != 0)
			{
				Get_MCU_Info();
				using_setup_file = true;
				MCU_VENDOR.SelectedIndex = mcu.x.VendorIndex;
				MCU_VENDOR_SelectedIndexChanged(null,null);
				MCU_FAMILY.SelectedIndex = mcu.x.FamilyIndex;
				MCU_FAMILY_SelectedIndexChanged(null,null);
				MCU_GROUP.SelectedIndex = mcu.x.GroupIndex;
				MCU_GROUP_SelectedIndexChanged(null,null);
				MCU_LIST.SelectedIndex = mcu.x.NameIndex;
				MCU_LIST_SelectedIndexChanged(null,null);
				using_setup_file = false;
				DispButtons();
			}
		}

		/// <summary>
		/// Loads a firmware image (text, S-record, hex or bin). Status 1 shows the path; 535 and
		/// 536 show their error texts.
		/// </summary>
		private void CODE_FILE_Click(object sender, System.EventArgs e)
		{
			int response;
			string filter = "*.txt,*.srec,*.s19,*.s28,*.s37,*.hex,*.bin|*.txt;*.srec;*.s19;*.s28;*.s37;*.hex;*.bin||";
			System.Windows.Forms.OpenFileDialog fd = new OpenFileDialog();
			fd.Filter = filter;
			fd.FilterIndex = 1;
			fd.Multiselect = false;
			fd.InitialDirectory = System.AppDomain.CurrentDomain.BaseDirectory;

			response = 0;
			if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				CODE_FILE_PRINT.Clear();
				response = GANGPROX_API.F_ReadCodeFile(fd.FileName);
				if (response == 1 )
				{
					CODE_FILE_PRINT.AppendText(fd.FileName);
				}
				else
				{
					if (response == 535)
						CODE_FILE_PRINT.AppendText("Open File Error.");
					if (response == 536)
						CODE_FILE_PRINT.AppendText("Open File Name Error.");
				}
			}

			DispStatus(response);
			Disp_report_message();
		}

		/// <summary>
		/// The version word holds the major number in bits 8..11 and the minor in the low byte.
		/// Example: 0x0312 is shown as "3.12".
		/// </summary>
		private void MULTI_API_DLL_ID_Click(object sender, System.EventArgs e)
		{
			int response;
			response = GANGPROX_API.F_Multi_DLLTypeVer();
			string str = System.String.Format("Multi API-Dll version - {0:x}.{1:x2}\r\n",
											  (response >> 8) & 0x0f,
											  response & 0xff);
			Disp_message (str);
			DispStatus(response);
		}

		private void API_DLL_ID_Click(object sender, System.EventArgs e)
		{
			int response;
			response = GANGPROX_API.F_DLLTypeVer();
			string str = System.String.Format("API-Dll version - {0:x}.{1:x2}\r\n",
											   (response >> 8) & 0x0f,
											   response & 0xff);
			Disp_message (str);
			DispStatus(response);
		}

		/// <summary>
		/// Passes the current fpa, which is 0 when ALL is selected.
		/// </summary>
		private void FPA_SN_Click(object sender, System.EventArgs e)
		{
			long sn = GANGPROX_API.F_Get_FPA_SN(fpa);
			string str = System.String.Format("FPAs SN - {0:d8}\r\n", sn);
			Disp_message (str);
		}

		/// <summary>
		/// Lists every config parameter name the DLL returns until an empty name ends the list. The
		/// second argument of F_Get_Config_Value_By_Name selects what is read: 0 a validity flag, 1
		/// the value, 2 min, 3 max, 4 default. Values and defaults outside min..max get warning
		/// lines. appendText false clears REPORT first; true adds a separator instead.
		/// </summary>
		private void printConfigParameters(bool appendText)
		{
			if(appendText){
				REPORT.AppendText("===============================================\r\n");

			}else{
				REPORT.Clear();
			}
			REPORT.AppendText("Config param. names, values, ranges and defaults for current device\r\n");
			REPORT.AppendText("===============================================\r\n");

			string configParamName;
			string stringToCopy = "";
			int index = 0;
			while( (configParamName = Marshal.PtrToStringAnsi( GANGPROX_API.F_Get_Config_Name_List(index++) )).Length != 0) {
				if(GANGPROX_API.F_Get_Config_Value_By_Name(configParamName, 0) == TRUE) {
					UInt32 configParamValue = GANGPROX_API.F_Get_Config_Value_By_Name(configParamName, 1);
					UInt32 configParamMin = GANGPROX_API.F_Get_Config_Value_By_Name(configParamName, 2);
					UInt32 configParamMax = GANGPROX_API.F_Get_Config_Value_By_Name(configParamName, 3);
					UInt32 configParamDefault = GANGPROX_API.F_Get_Config_Value_By_Name(configParamName, 4);

					stringToCopy += String.Format("{0}=0x{1:x}, 0x{2:x}<=X<=0x{3:x} (def=0x{4:x})\r\n",
						configParamName, configParamValue, configParamMin, configParamMax, configParamDefault);

					//Warn if DLL was unable to set parameter within available range
					if (configParamValue < configParamMin || configParamValue > configParamMax) {
						stringToCopy +=
							String.Format("======= {0} value outside min/max =======\r\n", configParamName);
						stringToCopy +=	"!!!!!!!DLL failed to trim!!!!!!!\r\n";
					}

					//Warn if the parameter default is outside the available range
					if (configParamDefault < configParamMin || configParamDefault > configParamMax) {
						stringToCopy +=
							String.Format("======= {0} default outside min/max =======\r\n", configParamName);
						stringToCopy +=	"!!!!!!!Param default OUT OF RANGE!!!!!!!\r\n";
					}
				} else {
					stringToCopy += String.Format("config parameter name invalid  {0}\r\n", configParamName);
				}
			}

			stringToCopy += "===============================================\r\n";
			REPORT.AppendText(stringToCopy);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			printConfigParameters(false);
		}

		/// <summary>
		/// Writes the checkbox state and then reads the setting back, so the status box shows what
		/// the DLL actually stored.
		/// </summary>
		private void PWR_EN_Click(object sender, System.EventArgs e)
		{
			if (PWR_EN.Checked)
				GANGPROX_API.F_Set_Config_Value_By_Name("PowerFromFpaEn", TRUE);
			else
				GANGPROX_API.F_Set_Config_Value_By_Name("PowerFromFpaEn", FALSE);
			response = (int)GANGPROX_API.F_Get_Config_Value_By_Name("PowerFromFpaEn", 1);
			DispStatus( response );
		}

		private void TARGET_POWER_Click(object sender, System.EventArgs e)
		{
			response = GANGPROX_API.F_Power_Target(TRUE);
			DispStatus( response );
			Disp_report_message();
		}

		private void TARGET_POWER2_Click(object sender, System.EventArgs e)
		{
			response = GANGPROX_API.F_Power_Target(FALSE);
			DispStatus( response );
			Disp_report_message();
		}

		private void TARGET_VCC_Click(object sender, System.EventArgs e)
		{
			response = GANGPROX_API.F_Get_Targets_Vcc();
			DispStatus( response );
			Disp_report_message();
			// The DLL returns millivolts, scaled here to volts with up to three decimals. Example:
			// 3300 gives "3.3 V".
			string str = System.String.Format("Target's Vcc = {0:0.###} V\r\n", 0.001*response);
			Disp_message (str);
		}

		private void TARGET_RESET_Click(object sender, System.EventArgs e)
		{
			response = GANGPROX_API.F_Reset_Target();
			DispStatus( response );
			Disp_report_message();
		}
		/// <summary>
		/// Each radio handler sets fpa and lets FPA_selector re-check it; with only one FPA present
		/// the selector overrides the choice.
		/// </summary>
		private void FPA_1_Click(object sender, System.EventArgs e)
		{
			fpa = 1;
			FPA_selector(1);
		}
		private void FPA_2_Click(object sender, System.EventArgs e)
		{
			fpa = 2;
			FPA_selector(1);
		}
		private void FPA_3_Click(object sender, System.EventArgs e)
		{
			fpa = 3;
			FPA_selector(1);
		}
		private void FPA_4_Click(object sender, System.EventArgs e)
		{
			fpa = 4;
			FPA_selector(1);
		}
		private void FPA_5_Click(object sender, System.EventArgs e)
		{
			fpa = 5;
			FPA_selector(1);
		}
		private void FPA_6_Click(object sender, System.EventArgs e)
		{
			fpa = 6;
			FPA_selector(1);
		}
		private void FPA_7_Click(object sender, System.EventArgs e)
		{
			fpa = 7;
			FPA_selector(1);
		}
		private void FPA_8_Click(object sender, System.EventArgs e)
		{
			fpa = 8;
			FPA_selector(1);
		}
		private void FPA_ALL_Click(object sender, System.EventArgs e)
		{
			fpa = 0;
			FPA_selector(1);
		}

		private void OPEN_TARGET_Click(object sender, System.EventArgs e)
		{
			response = GANGPROX_API.F_Open_Target_Device();
			DispStatus( response );
			Disp_report_message();
		}

		private void ERASE_SEGMENT_Click(object sender, System.EventArgs e)
		{
			// Erases the segment at 0x100 bytes past the flash start of the MCU read by
			// Get_MCU_Info.
			response = GANGPROX_API.F_Segment_Erase(mcu.x.FlashStartAddr+0x100);
			DispStatus( response );
			Disp_report_message();
		}

		private void BLANK_CHECK_SEGM_Click(object sender, System.EventArgs e)
		{
			int addr = mcu.x.FlashStartAddr + 0x100;
			// Checks the same region as ERASE_SEGMENT, addr to addr + 31 inclusive, so 32 bytes.
			response = GANGPROX_API.F_Sectors_Blank_Check(addr, addr + 31);
			DispStatus(response);
			Disp_report_message();
		}

		/// <summary>
		/// Fills the DLL buffer at flash start + 0x100 with 0x10..0x2F and programs those 32 bytes.
		/// Success means the returned value equals the active targets mask, so every target
		/// reported OK. The pattern is then echoed 16 bytes per line.
		/// </summary>
		private void WRITE_FLASH_BLOCK_Click(object sender, System.EventArgs e)
		{
			int a = mcu.x.FlashStartAddr + 0x100;
			for (int i = 0; i < 32; i++)
				GANGPROX_API.F_Put_Byte_to_Buffer(a+i, (byte)(0x10 + i));	// Fill buffer
			response = GANGPROX_API.F_Copy_Buffer_to_Flash(a, 32);
			DispStatus(response);
			Disp_report_message();
			if (GANGPROX_API.F_Get_Active_Targets_Mask() == response)		// All programmed succesfully
			{
				string str = System.String.Format("Write data to target - address 0x{0:x4}\r\n", a);
				Disp_message (str);
				str = System.String.Format("  (F_Copy_Buffer_to_Flash( addr, {0:d} )\r\n", 32);
				Disp_message (str);
				str = "";
				int i;
				for (i = 0; i < 32; i++)
				{
					// At i = 0 and i = 16 the pending text gets a line break and is flushed, so
					// each printed row holds 16 bytes.
					if ((i % 16) == 0)
					{
						str += "\r\n";
						Disp_message (str);
						str = "";
					}
					str += String.Format("{0:x2} ", (byte)(0x10 + i));
				}
				str += "\r\n";
				Disp_message (str);
			}
			else
			{
				Disp_message ("ERROR: Operation failed");
			}
		}

		/// <summary>
		/// Reads the 32 bytes at flash start + 0x100 from every target into the gang buffer. It
		/// prints two rows of 16 per device, with device numbers 1..GANG_SIZE.
		/// </summary>
		private void READ_FLASH_BLOCK_Click(object sender, System.EventArgs e)
		{
			int a;
			string str = "";
			a = mcu.x.FlashStartAddr + 0x100;
			response = GANGPROX_API.F_Copy_Flash_to_Gang_Buffer(a, 32);
			DispStatus(response);
			Disp_report_message();
			if (GANGPROX_API.F_Get_Active_Targets_Mask() == response)		// All read successfully
			{
				str = String.Format("Read from FLASH - address 0x{0:x4}\r\n", a);
				Disp_message (str);
				str = "";
				int i;
				int j;
				for (byte dev = 0; dev < GANG_SIZE; dev++)
				{
					for (j = 0; j < 32; j += 16)
					{
						for (i = 0; i < 16; i++)
						{
							str += String.Format(
								"{0:x2} ",
								GANGPROX_API.F_Get_Byte_from_Gang_Buffer(
									(byte)(dev + 1),
									a + i + j));
						}
						str += "\r\n";
						Disp_message (str);
						str = "";
					}
				}
			}
			else
			{
				Disp_message("ERROR: Operation failed");
			}
		}

		/// <summary>
		/// Copies a 64-byte pattern (0x30..0x6F) into unmanaged memory for the DLL and writes it to
		/// each target's RAM start. The unmanaged block is freed in finally even if the call
		/// throws. Error 543 means the address is not 32-bit aligned and 544 means the length is
		/// not a multiple of four.
		/// </summary>
		unsafe private void WRITE_RAM_BLOCK_Click(object sender, System.EventArgs e)
		{
			string str = "";
			int i, a;
			byte[] b = new byte[64];
			IntPtr buffer = Marshal.AllocHGlobal((Marshal.SizeOf(b[0]) * (b.Length)));
			a = mcu.x.RAMStartAddr;		//RAM start address
			for (i = 0; i < 64; i++)
				b[i] = (byte)(0x30 + i);	// Fill buffer
			try
			{
				Marshal.Copy(b, 0, buffer, 64);
				response = GANGPROX_API.F_Write_Bytes_Block_to_RAM(a,64,(byte *)buffer);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
			DispStatus(response);
			Disp_report_message();
			if (GANGPROX_API.F_Get_Active_Targets_Mask() == response)		// All programmed succesfully
			{
				str = String.Format("Write data to target - address 0x{0:x8} size(0x{1:x})\r\n", a, 64);
				Disp_message (str);
				str = String.Format("  (F_Write_Bytes_Block_to_RAM( 0x{0:x8}, {1:d}, data )\r\n", a, 64);
				Disp_message (str);
				str = "";
				for (i = 0; i < 64; i++)
				{
					if ((i % 16) == 0)
					{
						str += "\r\n";
						Disp_message (str);
						str = "";
					}
					str += String.Format("{0:x2} ", b[i]);
				}
				str += "\r\n";
				Disp_message (str);
			}
			else
			{
				switch (response)
				{
					case 543:
						Disp_message("ERROR: Address not 32-bit word aligned.");
						break;
					case 544:
						Disp_message("ERROR: Number of bytes not a multiple of four.");
						break;
					default:
						Disp_message("ERROR: Operation failed");
						break;
				}
			}
		}

		/// <summary>
		/// The DLL fills one unmanaged block of 64 * GANG_SIZE bytes, interleaved by device. Byte i
		/// of device j sits at offset i * GANG_SIZE + j; for example byte 2 of device 3 is at 2 * 6
		/// + 3 = 15. The block is copied into b[i, j] before being freed.
		/// </summary>
		unsafe private void READ_RAM_BLOCK_Click(object sender, System.EventArgs e)
		{
			string str;
			byte[,] b = new byte[64, GANG_SIZE];
			int size = Marshal.SizeOf(b[0, 0]) * 64 * GANG_SIZE;
			IntPtr buffer = Marshal.AllocHGlobal(size);
			byte dev;
			int j, i;
			int ramAddr = mcu.x.RAMStartAddr;
			try
			{
				response = GANGPROX_API.F_Gang_Read_Bytes_Block(ramAddr,64,(byte *)buffer);
				for (i = 0; i < 64; i++ )
				{
					for (j = 0; j < GANG_SIZE; j++)
					{
						b[i, j] = Marshal.ReadByte(buffer, i * GANG_SIZE + j);
					}
				}
			}

			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
			DispStatus(response);
			Disp_report_message();
			if (GANGPROX_API.F_Get_Active_Targets_Mask() == response)		// All read successfully
			{
				str = String.Format("Read from RAM - address 0x{0:x8}\r\n", ramAddr);
				Disp_message (str);
				str = "";
				// Prints 64 bytes per device as rows of 16, device after device, with no header
				// between devices.
				for (dev = 0; dev < GANG_SIZE; dev++)
				{
					for (i = 0; i < 64; i++)
					{
						if ((i % 16) == 0)
						{
							str += "\r\n";
							Disp_message (str);
							str = "";
						}
						str += String.Format("{0:x2} ", b[i, dev]);
					}
				}
				str += "\r\n";
				Disp_message (str);
			}
		}

		private void CLOSE_TARGET_Click(object sender, System.EventArgs e)
		{
			response = GANGPROX_API.F_Close_Target_Device();
			DispStatus( response );
			Disp_report_message();
		}

		private void TRACE_ON_Click(object sender, System.EventArgs e)
		{
			GANGPROX_API.F_Trace_ON();
		}

		private void TRACE_OFF_Click(object sender, System.EventArgs e)
		{
			GANGPROX_API.F_Trace_OFF();
		}

		/// <summary>
		/// Stores the vendor choice in the DLL (list type 0) unless a setup file is being applied,
		/// then rebuilds the family list, which resets the levels below.
		/// </summary>
		private void MCU_VENDOR_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Vendor_list_index = MCU_VENDOR.SelectedIndex;
			if (!using_setup_file)
			{
				GANGPROX_API.F_Set_MCU_Family_Group(0, Vendor_list_index);
			}
			Init_MCU_Family_ComboBox();
		}

		private void MCU_FAMILY_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Family_list_index = MCU_FAMILY.SelectedIndex;
			if (!using_setup_file)
			{
				GANGPROX_API.F_Set_MCU_Family_Group(1,Family_list_index);
			}
			Init_MCU_Group_ComboBox();
		}

		private void MCU_GROUP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			MCU_Group_list_index = MCU_GROUP.SelectedIndex;
			if (!using_setup_file)
			{
				GANGPROX_API.F_Set_MCU_Family_Group(2, MCU_Group_list_index);
			}
			Init_MCU_List_ComboBox();
		}

		/// <summary>
		/// On a real selection, sets the MCU by name, refreshes mcu and rebuilds the interface
		/// list, then applies the current interface. During setup-file sync only the interface
		/// handler runs, and it writes nothing.
		/// </summary>
		private void MCU_LIST_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Call After Selecting All Three ComboBoxes
			MCU_Name_list_index= MCU_LIST.SelectedIndex;
			if (MCU_LIST.SelectedIndex == -1) return;
			if (!using_setup_file)
			{
				GANGPROX_API.F_Set_MCU_Name(MCU_LIST.SelectedItem.ToString());
				Get_MCU_Info();
				Update_MCU_Comm_Type();
			}
			INTERFACE_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// An empty interface list leaves SelectedIndex at -1 and nothing is sent to the DLL.
		/// </summary>
		private void INTERFACE_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Interface_Index=INTERFACE.SelectedIndex;
			if (INTERFACE.SelectedIndex == -1) return;
			response=Set_CommSpeedOption();
			DispStatus(response);
		}

		/// <summary>
		/// Runs the auto-program sequence on a worker thread while this UI thread loops on
		/// UpdateProgress until the thread ends. The combined result comes from
		/// F_Get_Targets_Result, not from Worker.result. Join returns at once here because the
		/// thread has already finished.
		/// </summary>
		private void AUTO_PRG_Click(object sender, System.EventArgs e)
		{
			Thread t = new Thread(new ParameterizedThreadStart(new Worker().WorkerFunction));
			t.Start((int)EncapsulatedFunction.AUTO_PROGRAM);
			do
			{
				UpdateProgress();
			}
			while (t.IsAlive);
			DispStatus(GANGPROX_API.F_Get_Targets_Result());
			Disp_report_message();
			t.Join(1000);
		}

		/// <summary>
		/// Same worker-and-poll pattern as AUTO_PRG_Click, running the access check.
		/// </summary>
		private void VERIFY_ACCESS_Click(object sender, System.EventArgs e)
		{
			Thread t = new Thread(new ParameterizedThreadStart(new Worker().WorkerFunction));
			t.Start((int)EncapsulatedFunction.VERIFY_ACCESS_TO_MCU);
			do
			{
				UpdateProgress();
			}
			while (t.IsAlive);
			DispStatus(GANGPROX_API.F_Get_Targets_Result());
			Disp_report_message();
			t.Join(1000);
		}

		/// <summary>
		/// Same pattern, running the memory erase.
		/// </summary>
		private void ERASE_FLASH_Click(object sender, System.EventArgs e)
		{
			Thread t = new Thread(new ParameterizedThreadStart(new Worker().WorkerFunction));
			t.Start((int)EncapsulatedFunction.MEMORY_ERASE);
			do
			{
				UpdateProgress();
			}
			while (t.IsAlive);
			DispStatus(GANGPROX_API.F_Get_Targets_Result());
			Disp_report_message();
			t.Join(1000);
		}

		/// <summary>
		/// Same pattern, running the blank check.
		/// </summary>
		private void BLANK_CHECK_Click(object sender, System.EventArgs e)
		{
			Thread t = new Thread(new ParameterizedThreadStart(new Worker().WorkerFunction));
			t.Start((int)EncapsulatedFunction.MEMORY_BLANK_CHECK);
			do
			{
				UpdateProgress();
			} while (t.IsAlive);
			DispStatus(GANGPROX_API.F_Get_Targets_Result());
			Disp_report_message();
			t.Join(1000);
		}

		/// <summary>
		/// Same pattern, writing the loaded code file.
		/// </summary>
		private void WRITE_FLASH_Click(object sender, System.EventArgs e)
		{
			Thread t = new Thread(new ParameterizedThreadStart(new Worker().WorkerFunction));
			t.Start((int)EncapsulatedFunction.MEMORY_WRITE);
			do
			{
				UpdateProgress();
			} while (t.IsAlive);
			DispStatus(GANGPROX_API.F_Get_Targets_Result());
			Disp_report_message();
			t.Join(1000);
		}

		/// <summary>
		/// Same pattern, verifying flash against the loaded code file.
		/// </summary>
		private void VERIFY_FLASH_Click(object sender, System.EventArgs e)
		{
			Thread t = new Thread(new ParameterizedThreadStart(new Worker().WorkerFunction));
			t.Start((int)EncapsulatedFunction.MEMORY_VERIFY);
			do
			{
				UpdateProgress();
			} while (t.IsAlive);
			DispStatus(GANGPROX_API.F_Get_Targets_Result());
			Disp_report_message();
			t.Join(1000);
		}

		/// <summary>
		/// Polled in a tight loop by the encapsulated-operation handlers. With ALL selected it
		/// returns without updating, since progress is read per FPA. Negative percentages are
		/// clamped to 0. The DLL's last-operation code is mapped to a label, and unknown codes show
		/// "Unknown". The label is redrawn only on change, and Refresh forces the repaint while the
		/// UI thread is busy in the loop.
		/// </summary>
		private void UpdateProgress()
		{
			string progressLabel = "Unknown";
			int progressBarPercent;

			if (fpa == 0)
			{
				return;
			}

			progressBarPercent = GANGPROX_API.F_GetProgressBar(fpa);
			if( progressBarPercent < 0 ){
				progressBarPercent = 0;
			}
			progressBar1.Value = progressBarPercent;

			switch (GANGPROX_API.F_GetLastOpCode(fpa))
			{
				case 1:
					progressLabel = "Verify Access To MCU";
					break;
				case 2:
					progressLabel = "Flash Erase";
					break;
				case 3:
					progressLabel = "Flash Blank Check";
					break;
				case 4:
					progressLabel = "Selected Memory Blank Check";
					break;
				case 5:
					progressLabel = "Flash Write";
					break;
				case 6:
					progressLabel = "Flash Verify";
					break;
				case 7:
					progressLabel = "Flash Read";
					break;
				case 8:
					progressLabel = "Lock MCU";
					break;
				case 9:
					progressLabel = "Unlock MCU";
					break;
				case 10:
					progressLabel = "Start Application";
					break;
				default:
					break;
			}

			if (ProgressLabel.Text != progressLabel)
			{
				ProgressLabel.Text = progressLabel;
				ProgressLabel.Refresh();
			}
		}

		/// <summary>
		/// Closes the DLL instances before the form, while the API is still in a usable state.
		/// </summary>
		private void EXIT_Click(object sender, System.EventArgs e)
		{
			GANGPROX_API.F_CloseInstances();
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Values are passed boxed as an int to Worker.WorkerFunction on thread start.
		/// </summary>
		enum EncapsulatedFunction
		{
			AUTO_PROGRAM = 0,
			VERIFY_ACCESS_TO_MCU,
			MEMORY_ERASE,
			MEMORY_BLANK_CHECK,
			MEMORY_WRITE,
			MEMORY_VERIFY
		};

		/// <summary>
		/// Runs one encapsulated DLL operation on the worker thread and keeps its return value in
		/// result; an unknown code does nothing.
		/// </summary>
		public class Worker
		{
			public int result;

			public void WorkerFunction(object data)
			{
				switch ((int)data)
				{
					case ((int)EncapsulatedFunction.AUTO_PROGRAM):
						this.result = GANGPROX_API.F_AutoProgram(0);
						break;
					case ((int)EncapsulatedFunction.VERIFY_ACCESS_TO_MCU):
						this.result = GANGPROX_API.F_Verify_Access_to_MCU();
						break;
					case ((int)EncapsulatedFunction.MEMORY_ERASE):
						this.result = GANGPROX_API.F_Memory_Erase( 0 );
						break;
					case ((int)EncapsulatedFunction.MEMORY_BLANK_CHECK):
						this.result = GANGPROX_API.F_Memory_Blank_Check();
						break;
					case ((int)EncapsulatedFunction.MEMORY_WRITE):
						this.result = GANGPROX_API.F_Memory_Write(0);
						break;
					case ((int)EncapsulatedFunction.MEMORY_VERIFY):
						this.result = GANGPROX_API.F_Memory_Verify(0);
						break;
					default:
						break;
				}
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds and lays out all controls and wires their events. The MCU and interface combos
		/// use SelectionChangeCommitted, which fires only on user selection, so code that sets
		/// their SelectedIndex calls the handlers itself.
		/// </summary>
		private void InitializeComponent()
		{
			this.REPORT = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.OPEN_INI_FILE = new System.Windows.Forms.Button();
			this.FPA_ASSIGNMENT = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.SINGLE_FPA_ASSIGNMENT = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.INITIALIZATION = new System.Windows.Forms.Button();
			this.SETUP_FILE = new System.Windows.Forms.Button();
			this.CODE_FILE = new System.Windows.Forms.Button();
			this.MULTI_API_DLL_ID = new System.Windows.Forms.Button();
			this.FPA_SN = new System.Windows.Forms.Button();
			this.SETUP_FILE_PRINT = new System.Windows.Forms.TextBox();
			this.CODE_FILE_PRINT = new System.Windows.Forms.TextBox();
			this.API_DLL_ID = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.TARGET_VCC = new System.Windows.Forms.Button();
			this.PWR_EN = new System.Windows.Forms.CheckBox();
			this.TARGET_POWER2 = new System.Windows.Forms.Button();
			this.TARGET_POWER = new System.Windows.Forms.Button();
			this.TARGET_RESET = new System.Windows.Forms.Button();
			this.RESPONSE_STATUS = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.FPA_ALL = new System.Windows.Forms.RadioButton();
			this.FPA_8 = new System.Windows.Forms.RadioButton();
			this.FPA_7 = new System.Windows.Forms.RadioButton();
			this.FPA_6 = new System.Windows.Forms.RadioButton();
			this.FPA_5 = new System.Windows.Forms.RadioButton();
			this.FPA_4 = new System.Windows.Forms.RadioButton();
			this.FPA_3 = new System.Windows.Forms.RadioButton();
			this.FPA_2 = new System.Windows.Forms.RadioButton();
			this.FPA_1 = new System.Windows.Forms.RadioButton();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.CLOSE_TARGET = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.OPEN_TARGET = new System.Windows.Forms.Button();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.READ_RAM_BLOCK = new System.Windows.Forms.Button();
			this.WRITE_RAM_BLOCK = new System.Windows.Forms.Button();
			this.READ_FLASH_BLOCK = new System.Windows.Forms.Button();
			this.WRITE_FLASH_BLOCK = new System.Windows.Forms.Button();
			this.BLANK_CHECK_SEGM = new System.Windows.Forms.Button();
			this.ERASE_SEGMENT = new System.Windows.Forms.Button();
			this.EXIT = new System.Windows.Forms.Button();
			this.TRACE_ON = new System.Windows.Forms.Button();
			this.TRACE_OFF = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.MCU_VENDOR = new System.Windows.Forms.ComboBox();
			this.MCU_FAMILY = new System.Windows.Forms.ComboBox();
			this.MCU_GROUP = new System.Windows.Forms.ComboBox();
			this.MCU_LIST = new System.Windows.Forms.ComboBox();
			this.INTERFACE = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.VERIFY_FLASH = new System.Windows.Forms.Button();
			this.WRITE_FLASH = new System.Windows.Forms.Button();
			this.BLANK_CHECK = new System.Windows.Forms.Button();
			this.ERASE_FLASH = new System.Windows.Forms.Button();
			this.VERIFY_ACCESS = new System.Windows.Forms.Button();
			this.AUTO_PRG = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.ProgressLabel = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.SuspendLayout();
			//
			// REPORT
			//
			this.REPORT.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.REPORT.Location = new System.Drawing.Point(12, 257);
			this.REPORT.Multiline = true;
			this.REPORT.Name = "REPORT";
			this.REPORT.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.REPORT.Size = new System.Drawing.Size(402, 237);
			this.REPORT.TabIndex = 4;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(526, 104);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "API-DLLs and FPAs Initialization";
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.OPEN_INI_FILE);
			this.groupBox3.Controls.Add(this.FPA_ASSIGNMENT);
			this.groupBox3.Location = new System.Drawing.Point(319, 19);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(183, 79);
			this.groupBox3.TabIndex = 16;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "From File";
			//
			// OPEN_INI_FILE
			//
			this.OPEN_INI_FILE.Location = new System.Drawing.Point(17, 48);
			this.OPEN_INI_FILE.Name = "OPEN_INI_FILE";
			this.OPEN_INI_FILE.Size = new System.Drawing.Size(152, 23);
			this.OPEN_INI_FILE.TabIndex = 15;
			this.OPEN_INI_FILE.Text = "Open FPAs-setup.ini";
			this.OPEN_INI_FILE.UseVisualStyleBackColor = true;
			this.OPEN_INI_FILE.Click += new System.EventHandler(this.OPEN_INI_FILE_Click);
			//
			// FPA_ASSIGNMENT
			//
			this.FPA_ASSIGNMENT.Location = new System.Drawing.Point(17, 19);
			this.FPA_ASSIGNMENT.Name = "FPA_ASSIGNMENT";
			this.FPA_ASSIGNMENT.Size = new System.Drawing.Size(152, 23);
			this.FPA_ASSIGNMENT.TabIndex = 14;
			this.FPA_ASSIGNMENT.Text = "FPA assignment";
			this.FPA_ASSIGNMENT.UseVisualStyleBackColor = true;
			this.FPA_ASSIGNMENT.Click += new System.EventHandler(this.FPA_ASSIGNMENT_Click);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(285, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 13);
			this.label1.TabIndex = 15;
			this.label1.Text = "OR";
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.SINGLE_FPA_ASSIGNMENT);
			this.groupBox2.Location = new System.Drawing.Point(8, 19);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(263, 79);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Default - first detected USB-FPA";
			//
			// SINGLE_FPA_ASSIGNMENT
			//
			this.SINGLE_FPA_ASSIGNMENT.Location = new System.Drawing.Point(13, 19);
			this.SINGLE_FPA_ASSIGNMENT.Name = "SINGLE_FPA_ASSIGNMENT";
			this.SINGLE_FPA_ASSIGNMENT.Size = new System.Drawing.Size(230, 52);
			this.SINGLE_FPA_ASSIGNMENT.TabIndex = 2;
			this.SINGLE_FPA_ASSIGNMENT.Text = "Open One Instance and FPA (\"*# *\")";
			this.SINGLE_FPA_ASSIGNMENT.UseVisualStyleBackColor = true;
			this.SINGLE_FPA_ASSIGNMENT.Click += new System.EventHandler(this.SINGLE_FPA_ASSIGNMENT_Click);
			//
			// button1
			//
			this.button1.Location = new System.Drawing.Point(21, 40);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(239, 32);
			this.button1.TabIndex = 2;
			this.button1.Text = "Open Instance and FPA (\"*# *\")";
			this.button1.UseVisualStyleBackColor = true;
			//
			// INITIALIZATION
			//
			this.INITIALIZATION.Location = new System.Drawing.Point(12, 137);
			this.INITIALIZATION.Name = "INITIALIZATION";
			this.INITIALIZATION.Size = new System.Drawing.Size(135, 23);
			this.INITIALIZATION.TabIndex = 14;
			this.INITIALIZATION.Text = "1. Initialization";
			this.INITIALIZATION.UseVisualStyleBackColor = true;
			this.INITIALIZATION.Click += new System.EventHandler(this.INITIALIZATION_Click);
			//
			// SETUP_FILE
			//
			this.SETUP_FILE.Location = new System.Drawing.Point(12, 175);
			this.SETUP_FILE.Name = "SETUP_FILE";
			this.SETUP_FILE.Size = new System.Drawing.Size(135, 23);
			this.SETUP_FILE.TabIndex = 15;
			this.SETUP_FILE.Text = "2. Open Setup File";
			this.SETUP_FILE.UseVisualStyleBackColor = true;
			this.SETUP_FILE.Click += new System.EventHandler(this.SETUP_FILE_Click);
			//
			// CODE_FILE
			//
			this.CODE_FILE.Location = new System.Drawing.Point(12, 213);
			this.CODE_FILE.Name = "CODE_FILE";
			this.CODE_FILE.Size = new System.Drawing.Size(135, 23);
			this.CODE_FILE.TabIndex = 16;
			this.CODE_FILE.Text = "3. Open Code File";
			this.CODE_FILE.UseVisualStyleBackColor = true;
			this.CODE_FILE.Click += new System.EventHandler(this.CODE_FILE_Click);
			//
			// MULTI_API_DLL_ID
			//
			this.MULTI_API_DLL_ID.Location = new System.Drawing.Point(165, 139);
			this.MULTI_API_DLL_ID.Name = "MULTI_API_DLL_ID";
			this.MULTI_API_DLL_ID.Size = new System.Drawing.Size(98, 23);
			this.MULTI_API_DLL_ID.TabIndex = 17;
			this.MULTI_API_DLL_ID.Text = "MULTI API-DLL ID";
			this.MULTI_API_DLL_ID.UseVisualStyleBackColor = true;
			this.MULTI_API_DLL_ID.Click += new System.EventHandler(this.MULTI_API_DLL_ID_Click);
			//
			// FPA_SN
			//
			this.FPA_SN.Location = new System.Drawing.Point(450, 137);
			this.FPA_SN.Name = "FPA_SN";
			this.FPA_SN.Size = new System.Drawing.Size(88, 23);
			this.FPA_SN.TabIndex = 18;
			this.FPA_SN.Text = "Get FPA\'s SN";
			this.FPA_SN.UseVisualStyleBackColor = true;
			this.FPA_SN.Click += new System.EventHandler(this.FPA_SN_Click);
			//
			// SETUP_FILE_PRINT
			//
			this.SETUP_FILE_PRINT.Location = new System.Drawing.Point(164, 177);
			this.SETUP_FILE_PRINT.Name = "SETUP_FILE_PRINT";
			this.SETUP_FILE_PRINT.ReadOnly = true;
			this.SETUP_FILE_PRINT.Size = new System.Drawing.Size(374, 20);
			this.SETUP_FILE_PRINT.TabIndex = 20;
			//
			// CODE_FILE_PRINT
			//
			this.CODE_FILE_PRINT.Location = new System.Drawing.Point(165, 213);
			this.CODE_FILE_PRINT.Name = "CODE_FILE_PRINT";
			this.CODE_FILE_PRINT.ReadOnly = true;
			this.CODE_FILE_PRINT.Size = new System.Drawing.Size(373, 20);
			this.CODE_FILE_PRINT.TabIndex = 21;
			//
			// API_DLL_ID
			//
			this.API_DLL_ID.Location = new System.Drawing.Point(315, 138);
			this.API_DLL_ID.Name = "API_DLL_ID";
			this.API_DLL_ID.Size = new System.Drawing.Size(86, 23);
			this.API_DLL_ID.TabIndex = 22;
			this.API_DLL_ID.Text = "API-DLL ID";
			this.API_DLL_ID.UseVisualStyleBackColor = true;
			this.API_DLL_ID.Click += new System.EventHandler(this.API_DLL_ID_Click);
			//
			// button2
			//
			this.button2.Location = new System.Drawing.Point(441, 255);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(83, 23);
			this.button2.TabIndex = 23;
			this.button2.Text = "Print Config";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			//
			// groupBox4
			//
			this.groupBox4.Controls.Add(this.TARGET_VCC);
			this.groupBox4.Controls.Add(this.PWR_EN);
			this.groupBox4.Controls.Add(this.TARGET_POWER2);
			this.groupBox4.Controls.Add(this.TARGET_POWER);
			this.groupBox4.Location = new System.Drawing.Point(423, 297);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(116, 152);
			this.groupBox4.TabIndex = 24;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Power from FPA";
			//
			// TARGET_VCC
			//
			this.TARGET_VCC.Location = new System.Drawing.Point(18, 116);
			this.TARGET_VCC.Name = "TARGET_VCC";
			this.TARGET_VCC.Size = new System.Drawing.Size(83, 23);
			this.TARGET_VCC.TabIndex = 27;
			this.TARGET_VCC.Text = "Target\'s Vcc";
			this.TARGET_VCC.UseVisualStyleBackColor = true;
			this.TARGET_VCC.Click += new System.EventHandler(this.TARGET_VCC_Click);
			//
			// PWR_EN
			//
			this.PWR_EN.AutoSize = true;
			this.PWR_EN.Location = new System.Drawing.Point(18, 20);
			this.PWR_EN.Name = "PWR_EN";
			this.PWR_EN.Size = new System.Drawing.Size(59, 17);
			this.PWR_EN.TabIndex = 26;
			this.PWR_EN.Text = "Enable";
			this.PWR_EN.UseVisualStyleBackColor = true;
			this.PWR_EN.Click += new System.EventHandler(this.PWR_EN_Click);
			//
			// TARGET_POWER2
			//
			this.TARGET_POWER2.Location = new System.Drawing.Point(18, 72);
			this.TARGET_POWER2.Name = "TARGET_POWER2";
			this.TARGET_POWER2.Size = new System.Drawing.Size(83, 23);
			this.TARGET_POWER2.TabIndex = 25;
			this.TARGET_POWER2.Text = "Power OFF";
			this.TARGET_POWER2.UseVisualStyleBackColor = true;
			this.TARGET_POWER2.Click += new System.EventHandler(this.TARGET_POWER2_Click);
			//
			// TARGET_POWER
			//
			this.TARGET_POWER.Location = new System.Drawing.Point(18, 43);
			this.TARGET_POWER.Name = "TARGET_POWER";
			this.TARGET_POWER.Size = new System.Drawing.Size(83, 23);
			this.TARGET_POWER.TabIndex = 24;
			this.TARGET_POWER.Text = "Power ON";
			this.TARGET_POWER.UseVisualStyleBackColor = true;
			this.TARGET_POWER.Click += new System.EventHandler(this.TARGET_POWER_Click);
			//
			// TARGET_RESET
			//
			this.TARGET_RESET.Location = new System.Drawing.Point(441, 455);
			this.TARGET_RESET.Name = "TARGET_RESET";
			this.TARGET_RESET.Size = new System.Drawing.Size(83, 23);
			this.TARGET_RESET.TabIndex = 25;
			this.TARGET_RESET.Text = "Reset";
			this.TARGET_RESET.UseVisualStyleBackColor = true;
			this.TARGET_RESET.Click += new System.EventHandler(this.TARGET_RESET_Click);
			//
			// RESPONSE_STATUS
			//
			this.RESPONSE_STATUS.Location = new System.Drawing.Point(423, 517);
			this.RESPONSE_STATUS.Name = "RESPONSE_STATUS";
			this.RESPONSE_STATUS.ReadOnly = true;
			this.RESPONSE_STATUS.Size = new System.Drawing.Size(116, 20);
			this.RESPONSE_STATUS.TabIndex = 26;
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(420, 501);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 27;
			this.label2.Text = "Response status";
			//
			// groupBox5
			//
			this.groupBox5.Controls.Add(this.FPA_ALL);
			this.groupBox5.Controls.Add(this.FPA_8);
			this.groupBox5.Controls.Add(this.FPA_7);
			this.groupBox5.Controls.Add(this.FPA_6);
			this.groupBox5.Controls.Add(this.FPA_5);
			this.groupBox5.Controls.Add(this.FPA_4);
			this.groupBox5.Controls.Add(this.FPA_3);
			this.groupBox5.Controls.Add(this.FPA_2);
			this.groupBox5.Controls.Add(this.FPA_1);
			this.groupBox5.Location = new System.Drawing.Point(558, 12);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(127, 186);
			this.groupBox5.TabIndex = 28;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "FPA selector";
			//
			// FPA_ALL
			//
			this.FPA_ALL.AutoSize = true;
			this.FPA_ALL.Location = new System.Drawing.Point(48, 163);
			this.FPA_ALL.Name = "FPA_ALL";
			this.FPA_ALL.Size = new System.Drawing.Size(44, 17);
			this.FPA_ALL.TabIndex = 8;
			this.FPA_ALL.TabStop = true;
			this.FPA_ALL.Text = "ALL";
			this.FPA_ALL.UseVisualStyleBackColor = true;
			this.FPA_ALL.Click += new System.EventHandler(this.FPA_ALL_Click);
			//
			// FPA_8
			//
			this.FPA_8.AutoSize = true;
			this.FPA_8.Location = new System.Drawing.Point(6, 145);
			this.FPA_8.Name = "FPA_8";
			this.FPA_8.Size = new System.Drawing.Size(14, 13);
			this.FPA_8.TabIndex = 7;
			this.FPA_8.TabStop = true;
			this.FPA_8.UseVisualStyleBackColor = true;
			this.FPA_8.Click += new System.EventHandler(this.FPA_8_Click);
			//
			// FPA_7
			//
			this.FPA_7.AutoSize = true;
			this.FPA_7.Location = new System.Drawing.Point(6, 126);
			this.FPA_7.Name = "FPA_7";
			this.FPA_7.Size = new System.Drawing.Size(14, 13);
			this.FPA_7.TabIndex = 6;
			this.FPA_7.TabStop = true;
			this.FPA_7.UseVisualStyleBackColor = true;
			this.FPA_7.Click += new System.EventHandler(this.FPA_7_Click);
			//
			// FPA_6
			//
			this.FPA_6.AutoSize = true;
			this.FPA_6.Location = new System.Drawing.Point(6, 107);
			this.FPA_6.Name = "FPA_6";
			this.FPA_6.Size = new System.Drawing.Size(14, 13);
			this.FPA_6.TabIndex = 5;
			this.FPA_6.TabStop = true;
			this.FPA_6.UseVisualStyleBackColor = true;
			this.FPA_6.Click += new System.EventHandler(this.FPA_6_Click);
			//
			// FPA_5
			//
			this.FPA_5.AutoSize = true;
			this.FPA_5.Location = new System.Drawing.Point(6, 88);
			this.FPA_5.Name = "FPA_5";
			this.FPA_5.Size = new System.Drawing.Size(14, 13);
			this.FPA_5.TabIndex = 4;
			this.FPA_5.TabStop = true;
			this.FPA_5.UseVisualStyleBackColor = true;
			this.FPA_5.Click += new System.EventHandler(this.FPA_5_Click);
			//
			// FPA_4
			//
			this.FPA_4.AutoSize = true;
			this.FPA_4.Location = new System.Drawing.Point(6, 69);
			this.FPA_4.Name = "FPA_4";
			this.FPA_4.Size = new System.Drawing.Size(14, 13);
			this.FPA_4.TabIndex = 3;
			this.FPA_4.TabStop = true;
			this.FPA_4.UseVisualStyleBackColor = true;
			this.FPA_4.Click += new System.EventHandler(this.FPA_4_Click);
			//
			// FPA_3
			//
			this.FPA_3.AutoSize = true;
			this.FPA_3.Location = new System.Drawing.Point(6, 50);
			this.FPA_3.Name = "FPA_3";
			this.FPA_3.Size = new System.Drawing.Size(14, 13);
			this.FPA_3.TabIndex = 2;
			this.FPA_3.TabStop = true;
			this.FPA_3.UseVisualStyleBackColor = true;
			this.FPA_3.Click += new System.EventHandler(this.FPA_3_Click);
			//
			// FPA_2
			//
			this.FPA_2.AutoSize = true;
			this.FPA_2.Location = new System.Drawing.Point(6, 31);
			this.FPA_2.Name = "FPA_2";
			this.FPA_2.Size = new System.Drawing.Size(14, 13);
			this.FPA_2.TabIndex = 1;
			this.FPA_2.TabStop = true;
			this.FPA_2.UseVisualStyleBackColor = true;
			this.FPA_2.Click += new System.EventHandler(this.FPA_2_Click);
			//
			// FPA_1
			//
			this.FPA_1.AutoSize = true;
			this.FPA_1.Location = new System.Drawing.Point(6, 12);
			this.FPA_1.Name = "FPA_1";
			this.FPA_1.Size = new System.Drawing.Size(14, 13);
			this.FPA_1.TabIndex = 0;
			this.FPA_1.TabStop = true;
			this.FPA_1.UseVisualStyleBackColor = true;
			this.FPA_1.Click += new System.EventHandler(this.FPA_1_Click);
			//
			// groupBox6
			//
			this.groupBox6.Controls.Add(this.groupBox9);
			this.groupBox6.Controls.Add(this.groupBox7);
			this.groupBox6.Controls.Add(this.groupBox8);
			this.groupBox6.Location = new System.Drawing.Point(558, 207);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(127, 330);
			this.groupBox6.TabIndex = 29;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Sequential Functions";
			//
			// groupBox9
			//
			this.groupBox9.Controls.Add(this.CLOSE_TARGET);
			this.groupBox9.Location = new System.Drawing.Point(4, 267);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(121, 47);
			this.groupBox9.TabIndex = 2;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Last";
			//
			// CLOSE_TARGET
			//
			this.CLOSE_TARGET.Location = new System.Drawing.Point(3, 18);
			this.CLOSE_TARGET.Name = "CLOSE_TARGET";
			this.CLOSE_TARGET.Size = new System.Drawing.Size(114, 23);
			this.CLOSE_TARGET.TabIndex = 21;
			this.CLOSE_TARGET.Text = "Close Target";
			this.CLOSE_TARGET.UseVisualStyleBackColor = true;
			this.CLOSE_TARGET.Click += new System.EventHandler(this.CLOSE_TARGET_Click);
			//
			// groupBox7
			//
			this.groupBox7.Controls.Add(this.OPEN_TARGET);
			this.groupBox7.Location = new System.Drawing.Point(4, 23);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(121, 48);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "First";
			//
			// OPEN_TARGET
			//
			this.OPEN_TARGET.Location = new System.Drawing.Point(3, 19);
			this.OPEN_TARGET.Name = "OPEN_TARGET";
			this.OPEN_TARGET.Size = new System.Drawing.Size(114, 23);
			this.OPEN_TARGET.TabIndex = 20;
			this.OPEN_TARGET.Text = "Open Target";
			this.OPEN_TARGET.UseVisualStyleBackColor = true;
			this.OPEN_TARGET.Click += new System.EventHandler(this.OPEN_TARGET_Click);
			//
			// groupBox8
			//
			this.groupBox8.Controls.Add(this.READ_RAM_BLOCK);
			this.groupBox8.Controls.Add(this.WRITE_RAM_BLOCK);
			this.groupBox8.Controls.Add(this.READ_FLASH_BLOCK);
			this.groupBox8.Controls.Add(this.WRITE_FLASH_BLOCK);
			this.groupBox8.Controls.Add(this.BLANK_CHECK_SEGM);
			this.groupBox8.Controls.Add(this.ERASE_SEGMENT);
			this.groupBox8.Location = new System.Drawing.Point(4, 71);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(121, 190);
			this.groupBox8.TabIndex = 1;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Any order";
			//
			// READ_RAM_BLOCK
			//
			this.READ_RAM_BLOCK.Location = new System.Drawing.Point(0, 164);
			this.READ_RAM_BLOCK.Name = "READ_RAM_BLOCK";
			this.READ_RAM_BLOCK.Size = new System.Drawing.Size(115, 23);
			this.READ_RAM_BLOCK.TabIndex = 26;
			this.READ_RAM_BLOCK.Text = "Read RAM Block";
			this.READ_RAM_BLOCK.UseVisualStyleBackColor = true;
			this.READ_RAM_BLOCK.Click += new System.EventHandler(this.READ_RAM_BLOCK_Click);
			//
			// WRITE_RAM_BLOCK
			//
			this.WRITE_RAM_BLOCK.Location = new System.Drawing.Point(0, 135);
			this.WRITE_RAM_BLOCK.Name = "WRITE_RAM_BLOCK";
			this.WRITE_RAM_BLOCK.Size = new System.Drawing.Size(115, 23);
			this.WRITE_RAM_BLOCK.TabIndex = 25;
			this.WRITE_RAM_BLOCK.Text = "Write RAM Block";
			this.WRITE_RAM_BLOCK.UseVisualStyleBackColor = true;
			this.WRITE_RAM_BLOCK.Click += new System.EventHandler(this.WRITE_RAM_BLOCK_Click);
			//
			// READ_FLASH_BLOCK
			//
			this.READ_FLASH_BLOCK.Location = new System.Drawing.Point(-1, 106);
			this.READ_FLASH_BLOCK.Name = "READ_FLASH_BLOCK";
			this.READ_FLASH_BLOCK.Size = new System.Drawing.Size(118, 23);
			this.READ_FLASH_BLOCK.TabIndex = 24;
			this.READ_FLASH_BLOCK.Text = "Read Flash Block";
			this.READ_FLASH_BLOCK.UseVisualStyleBackColor = true;
			this.READ_FLASH_BLOCK.Click += new System.EventHandler(this.READ_FLASH_BLOCK_Click);
			//
			// WRITE_FLASH_BLOCK
			//
			this.WRITE_FLASH_BLOCK.Location = new System.Drawing.Point(-1, 77);
			this.WRITE_FLASH_BLOCK.Name = "WRITE_FLASH_BLOCK";
			this.WRITE_FLASH_BLOCK.Size = new System.Drawing.Size(118, 23);
			this.WRITE_FLASH_BLOCK.TabIndex = 23;
			this.WRITE_FLASH_BLOCK.Text = "Write Flash Block";
			this.WRITE_FLASH_BLOCK.UseVisualStyleBackColor = true;
			this.WRITE_FLASH_BLOCK.Click += new System.EventHandler(this.WRITE_FLASH_BLOCK_Click);
			//
			// BLANK_CHECK_SEGM
			//
			this.BLANK_CHECK_SEGM.Location = new System.Drawing.Point(0, 48);
			this.BLANK_CHECK_SEGM.Name = "BLANK_CHECK_SEGM";
			this.BLANK_CHECK_SEGM.Size = new System.Drawing.Size(117, 23);
			this.BLANK_CHECK_SEGM.TabIndex = 22;
			this.BLANK_CHECK_SEGM.Text = "Blank Check Segm.";
			this.BLANK_CHECK_SEGM.UseVisualStyleBackColor = true;
			this.BLANK_CHECK_SEGM.Click += new System.EventHandler(this.BLANK_CHECK_SEGM_Click);
			//
			// ERASE_SEGMENT
			//
			this.ERASE_SEGMENT.Location = new System.Drawing.Point(0, 19);
			this.ERASE_SEGMENT.Name = "ERASE_SEGMENT";
			this.ERASE_SEGMENT.Size = new System.Drawing.Size(115, 23);
			this.ERASE_SEGMENT.TabIndex = 21;
			this.ERASE_SEGMENT.Text = "Erase Segment";
			this.ERASE_SEGMENT.UseVisualStyleBackColor = true;
			this.ERASE_SEGMENT.Click += new System.EventHandler(this.ERASE_SEGMENT_Click);
			//
			// EXIT
			//
			this.EXIT.Location = new System.Drawing.Point(777, 19);
			this.EXIT.Name = "EXIT";
			this.EXIT.Size = new System.Drawing.Size(75, 23);
			this.EXIT.TabIndex = 30;
			this.EXIT.Text = "Exit";
			this.EXIT.UseVisualStyleBackColor = true;
			this.EXIT.Click += new System.EventHandler(this.EXIT_Click);
			//
			// TRACE_ON
			//
			this.TRACE_ON.Location = new System.Drawing.Point(691, 52);
			this.TRACE_ON.Name = "TRACE_ON";
			this.TRACE_ON.Size = new System.Drawing.Size(108, 23);
			this.TRACE_ON.TabIndex = 31;
			this.TRACE_ON.Text = "Trace ON";
			this.TRACE_ON.UseVisualStyleBackColor = true;
			this.TRACE_ON.Click += new System.EventHandler(this.TRACE_ON_Click);
			//
			// TRACE_OFF
			//
			this.TRACE_OFF.Location = new System.Drawing.Point(691, 81);
			this.TRACE_OFF.Name = "TRACE_OFF";
			this.TRACE_OFF.Size = new System.Drawing.Size(108, 23);
			this.TRACE_OFF.TabIndex = 32;
			this.TRACE_OFF.Text = "Trace OFF";
			this.TRACE_OFF.UseVisualStyleBackColor = true;
			this.TRACE_OFF.Click += new System.EventHandler(this.TRACE_OFF_Click);
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(691, 107);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 26);
			this.label3.TabIndex = 33;
			this.label3.Text = "Trace result in the file\r\nDLLtrace.txt";
			//
			// MCU_VENDOR
			//
			this.MCU_VENDOR.FormattingEnabled = true;
			this.MCU_VENDOR.Location = new System.Drawing.Point(691, 160);
			this.MCU_VENDOR.Name = "MCU_VENDOR";
			this.MCU_VENDOR.Size = new System.Drawing.Size(161, 21);
			this.MCU_VENDOR.TabIndex = 34;
			this.MCU_VENDOR.SelectionChangeCommitted += new System.EventHandler(this.MCU_VENDOR_SelectedIndexChanged);
			//
			// MCU_FAMILY
			//
			this.MCU_FAMILY.FormattingEnabled = true;
			this.MCU_FAMILY.Location = new System.Drawing.Point(691, 199);
			this.MCU_FAMILY.Name = "MCU_FAMILY";
			this.MCU_FAMILY.Size = new System.Drawing.Size(161, 21);
			this.MCU_FAMILY.TabIndex = 35;
			this.MCU_FAMILY.SelectionChangeCommitted += new System.EventHandler(this.MCU_FAMILY_SelectedIndexChanged);
			//
			// MCU_GROUP
			//
			this.MCU_GROUP.FormattingEnabled = true;
			this.MCU_GROUP.Location = new System.Drawing.Point(691, 238);
			this.MCU_GROUP.Name = "MCU_GROUP";
			this.MCU_GROUP.Size = new System.Drawing.Size(161, 21);
			this.MCU_GROUP.TabIndex = 36;
			this.MCU_GROUP.SelectionChangeCommitted += new System.EventHandler(this.MCU_GROUP_SelectedIndexChanged);
			//
			// MCU_LIST
			//
			this.MCU_LIST.FormattingEnabled = true;
			this.MCU_LIST.Location = new System.Drawing.Point(691, 277);
			this.MCU_LIST.Name = "MCU_LIST";
			this.MCU_LIST.Size = new System.Drawing.Size(161, 21);
			this.MCU_LIST.TabIndex = 37;
			this.MCU_LIST.SelectionChangeCommitted += new System.EventHandler(this.MCU_LIST_SelectedIndexChanged);
			//
			// INTERFACE
			//
			this.INTERFACE.FormattingEnabled = true;
			this.INTERFACE.Location = new System.Drawing.Point(691, 316);
			this.INTERFACE.Name = "INTERFACE";
			this.INTERFACE.Size = new System.Drawing.Size(161, 21);
			this.INTERFACE.TabIndex = 38;
			this.INTERFACE.SelectionChangeCommitted += new System.EventHandler(this.INTERFACE_SelectedIndexChanged);
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(691, 144);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(113, 13);
			this.label4.TabIndex = 39;
			this.label4.Text = "Microcontroller Vendor";
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(688, 183);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 13);
			this.label5.TabIndex = 40;
			this.label5.Text = "Microcontroller Family";
			//
			// label6
			//
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(688, 222);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 13);
			this.label6.TabIndex = 41;
			this.label6.Text = "Microcontroller Group";
			//
			// label7
			//
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(688, 261);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(107, 13);
			this.label7.TabIndex = 42;
			this.label7.Text = "Microcontroller Name";
			//
			// label8
			//
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(692, 300);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(124, 13);
			this.label8.TabIndex = 43;
			this.label8.Text = "Communication Interface";
			//
			// groupBox10
			//
			this.groupBox10.Controls.Add(this.VERIFY_FLASH);
			this.groupBox10.Controls.Add(this.WRITE_FLASH);
			this.groupBox10.Controls.Add(this.BLANK_CHECK);
			this.groupBox10.Controls.Add(this.ERASE_FLASH);
			this.groupBox10.Controls.Add(this.VERIFY_ACCESS);
			this.groupBox10.Controls.Add(this.AUTO_PRG);
			this.groupBox10.Location = new System.Drawing.Point(689, 340);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(163, 197);
			this.groupBox10.TabIndex = 44;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Encapsulated Functions";
			//
			// VERIFY_FLASH
			//
			this.VERIFY_FLASH.Location = new System.Drawing.Point(28, 160);
			this.VERIFY_FLASH.Name = "VERIFY_FLASH";
			this.VERIFY_FLASH.Size = new System.Drawing.Size(108, 23);
			this.VERIFY_FLASH.TabIndex = 37;
			this.VERIFY_FLASH.Text = "Verify Flash";
			this.VERIFY_FLASH.UseVisualStyleBackColor = true;
			this.VERIFY_FLASH.Click += new System.EventHandler(this.VERIFY_FLASH_Click);
			//
			// WRITE_FLASH
			//
			this.WRITE_FLASH.Location = new System.Drawing.Point(28, 131);
			this.WRITE_FLASH.Name = "WRITE_FLASH";
			this.WRITE_FLASH.Size = new System.Drawing.Size(108, 23);
			this.WRITE_FLASH.TabIndex = 36;
			this.WRITE_FLASH.Text = "Write Flash";
			this.WRITE_FLASH.UseVisualStyleBackColor = true;
			this.WRITE_FLASH.Click += new System.EventHandler(this.WRITE_FLASH_Click);
			//
			// BLANK_CHECK
			//
			this.BLANK_CHECK.Location = new System.Drawing.Point(28, 102);
			this.BLANK_CHECK.Name = "BLANK_CHECK";
			this.BLANK_CHECK.Size = new System.Drawing.Size(108, 23);
			this.BLANK_CHECK.TabIndex = 35;
			this.BLANK_CHECK.Text = "Blank Check";
			this.BLANK_CHECK.UseVisualStyleBackColor = true;
			this.BLANK_CHECK.Click += new System.EventHandler(this.BLANK_CHECK_Click);
			//
			// ERASE_FLASH
			//
			this.ERASE_FLASH.Location = new System.Drawing.Point(28, 73);
			this.ERASE_FLASH.Name = "ERASE_FLASH";
			this.ERASE_FLASH.Size = new System.Drawing.Size(108, 23);
			this.ERASE_FLASH.TabIndex = 34;
			this.ERASE_FLASH.Text = "Erase Flash";
			this.ERASE_FLASH.UseVisualStyleBackColor = true;
			this.ERASE_FLASH.Click += new System.EventHandler(this.ERASE_FLASH_Click);
			//
			// VERIFY_ACCESS
			//
			this.VERIFY_ACCESS.Location = new System.Drawing.Point(28, 44);
			this.VERIFY_ACCESS.Name = "VERIFY_ACCESS";
			this.VERIFY_ACCESS.Size = new System.Drawing.Size(108, 23);
			this.VERIFY_ACCESS.TabIndex = 33;
			this.VERIFY_ACCESS.Text = "Verify Access";
			this.VERIFY_ACCESS.UseVisualStyleBackColor = true;
			this.VERIFY_ACCESS.Click += new System.EventHandler(this.VERIFY_ACCESS_Click);
			//
			// AUTO_PRG
			//
			this.AUTO_PRG.Location = new System.Drawing.Point(28, 15);
			this.AUTO_PRG.Name = "AUTO_PRG";
			this.AUTO_PRG.Size = new System.Drawing.Size(108, 23);
			this.AUTO_PRG.TabIndex = 32;
			this.AUTO_PRG.Text = "Auto Program";
			this.AUTO_PRG.UseVisualStyleBackColor = true;
			this.AUTO_PRG.Click += new System.EventHandler(this.AUTO_PRG_Click);
			//
			// progressBar1
			//
			this.progressBar1.Location = new System.Drawing.Point(12, 514);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(402, 23);
			this.progressBar1.TabIndex = 45;
			//
			// ProgressLabel
			//
			this.ProgressLabel.AutoSize = true;
			this.ProgressLabel.Location = new System.Drawing.Point(173, 497);
			this.ProgressLabel.Name = "ProgressLabel";
			this.ProgressLabel.Size = new System.Drawing.Size(90, 13);
			this.ProgressLabel.TabIndex = 46;
			this.ProgressLabel.Text = "Progress OpCode";
			//
			// GANGPRO_PB_GUI
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(857, 549);
			this.Controls.Add(this.ProgressLabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.groupBox10);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.INTERFACE);
			this.Controls.Add(this.MCU_LIST);
			this.Controls.Add(this.MCU_GROUP);
			this.Controls.Add(this.MCU_FAMILY);
			this.Controls.Add(this.MCU_VENDOR);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.TRACE_OFF);
			this.Controls.Add(this.TRACE_ON);
			this.Controls.Add(this.EXIT);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.RESPONSE_STATUS);
			this.Controls.Add(this.TARGET_RESET);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.API_DLL_ID);
			this.Controls.Add(this.CODE_FILE_PRINT);
			this.Controls.Add(this.SETUP_FILE_PRINT);
			this.Controls.Add(this.FPA_SN);
			this.Controls.Add(this.MULTI_API_DLL_ID);
			this.Controls.Add(this.CODE_FILE);
			this.Controls.Add(this.SETUP_FILE);
			this.Controls.Add(this.INITIALIZATION);
			this.Controls.Add(this.REPORT);
			this.Controls.Add(this.groupBox1);
			this.Name = "GANGPRO_PB_GUI";
			this.Text = "GangPro-X DLL Demo with Progress Bar";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
