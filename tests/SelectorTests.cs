/*
 * Drives the main form through opening units singly or from an ini file, choosing which unit later
 * buttons act on, filling the vendor, family, group, device and interface selectors, loading setup
 * files, printing the configuration, switching target power, and tracing library calls. The
 * selectors are filled only when one unit is open. For the file buttons, FormDriver answers the
 * dialog with a path, or cancels it when the path is null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GANGPROX.Tests
{
	/// <summary>
	/// Units, initialization, configuration, power and MCU selection, driven through the form.
	/// </summary>
	public class SelectorTests
	{
		/// <summary>
		/// The unit list copied beside the test binaries; the tests expect it to open two units,
		/// with serial numbers 20260001 and 20260002.
		/// </summary>
		static readonly string ShippedIni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FPAs-setup.ini");

		/// <summary>
		/// CheckBox has no PerformClick, so the protected OnClick is invoked by reflection. The
		/// call dispatches to CheckBox's override, which flips Checked when AutoCheck is on and
		/// then raises Click, as a mouse click would.
		/// </summary>
		static void ClickCheckBox(FormDriver d, string name)
		{
			typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(d.Get<CheckBox>(name), new object[] { EventArgs.Empty });
		}

		[Fact]
		public void OpenOneInstanceSelectsUnitOne()
		{
			using (var d = new FormDriver())
			{
				d.Click("SINGLE_FPA_ASSIGNMENT");
				// The radio label is the unit number, three spaces and the serial number.
				Assert.Equal("1:   20260001", d.Get<RadioButton>("FPA_1").Text);
				Assert.True(d.Get<RadioButton>("FPA_1").Checked);
				Assert.False(d.Get<RadioButton>("FPA_ALL").Enabled);
				Assert.Equal("0x1", d.Status);
			}
		}

		[Fact]
		public void FpaAssignmentOpensTheUnitsOfTheChosenFile()
		{
			using (var d = new FormDriver())
			{
				// The shipped file opens two units, selects all of them and reports status 0x2.
				d.ClickAndChoose("FPA_ASSIGNMENT", ShippedIni);
				Assert.Equal("0x2", d.Status);
				Assert.Equal("1:   20260001", d.Get<RadioButton>("FPA_1").Text);
				Assert.Equal("2:   20260002", d.Get<RadioButton>("FPA_2").Text);
				Assert.True(d.Get<RadioButton>("FPA_ALL").Checked);

				d.Click("SINGLE_FPA_ASSIGNMENT");
				// Cancelling the dialog after the single-unit step reports 0x0 and strips unit 2's
				// label back to its number, while unit 1 keeps its serial and stays selected.
				d.ClickAndChoose("FPA_ASSIGNMENT", null);
				Assert.Equal("0x0", d.Status);
				Assert.Equal("1:   20260001", d.Get<RadioButton>("FPA_1").Text);
				Assert.Equal("2:", d.Get<RadioButton>("FPA_2").Text);
				Assert.True(d.Get<RadioButton>("FPA_1").Checked);
			}
		}

		[Fact]
		public void FpaSelectorChoosesTheUnitLaterCallsActOn()
		{
			using (var d = new FormDriver())
			{
				d.ClickAndChoose("FPA_ASSIGNMENT", ShippedIni);
				// PerformClick checks the radio button, so FPA_SN then reports that unit's serial
				// number.
				d.Get<RadioButton>("FPA_2").PerformClick();
				d.Click("FPA_SN");
				Assert.EndsWith("FPAs SN - 20260002\r\n", d.Report);
				d.Get<RadioButton>("FPA_1").PerformClick();
				d.Click("FPA_SN");
				Assert.EndsWith("FPAs SN - 20260001\r\n", d.Report);

				// With all units chosen, one click runs on each unit in turn, and the report heads
				// each unit's part with its number.
				d.Get<RadioButton>("FPA_ALL").PerformClick();
				d.Click("TARGET_RESET");
				Assert.Contains("-- FPA # 1\r\nTargets 0x3F reset", d.Report);
				Assert.Contains("-- FPA # 2\r\nTargets 0x3F reset", d.Report);
			}
		}

		[Fact]
		public void DllIdsShowTheLibraryVersions()
		{
			using (var d = new FormDriver())
			{
				d.Click("MULTI_API_DLL_ID");
				d.Click("API_DLL_ID");
				// Both lines stay in the report, in the order of the clicks.
				Assert.Equal("Multi API-Dll version - 1.01\r\nAPI-Dll version - 1.02\r\n", d.Report);
			}
		}

		[Fact]
		public void InitializationFillsTheSelectorsFromTheDatabase()
		{
			using (var d = FormDriver.Initialized())
			{
				Assert.Equal("0x1", d.Status);
				Assert.StartsWith("FPA-1 (SN 20260001) initialized: STM32F030F4", d.Report);
				// The database lists two vendors; the family, group and device lists hold only the
				// entries under the first choice at each level.
				Assert.Equal(new[] { "ST", "NXP" }, d.Items("MCU_VENDOR"));
				Assert.Equal(new[] { "STM32F0", "STM32F1" }, d.Items("MCU_FAMILY"));
				Assert.Equal(new[] { "STM32F030" }, d.Items("MCU_GROUP"));
				Assert.Equal(new[] { "STM32F030F4", "STM32F030K6" }, d.Items("MCU_LIST"));
				// The interface combo holds only what the device offers, here the three SWD
				// speeds, and the first one is chosen.
				Assert.Equal(new[] { "SWD - slow", "SWD - medium", "SWD - fast" }, d.Items("INTERFACE"));
				Assert.Equal("SWD - slow", d.Get<ComboBox>("INTERFACE").Text);

				d.ClickAndChoose("FPA_ASSIGNMENT", ShippedIni);
				// With two units open, each unit is initialized, but the report ends by refusing
				// to fill the selectors.
				d.Click("INITIALIZATION");
				Assert.Contains("-- FPA # 2\r\nFPA-2 (SN 20260002) initialized", d.Report);
				Assert.EndsWith("Cannot initialize pull-down selectors for multiple FPAs at once", d.Report);
			}
		}

		[Fact]
		public void InitializationFailsWithNoUnitOpen()
		{
			using (var d = new FormDriver())
			{
				// A file holding only a comment opens no unit, so unit 1's label is bare and its
				// serial number reads as zeros.
				d.ClickAndChoose("FPA_ASSIGNMENT", FormDriver.TempFile("FPAs-none.ini", "; no unit\r\n"));
				Assert.Equal("0x0", d.Status);
				Assert.Equal("1:", d.Get<RadioButton>("FPA_1").Text);
				d.Click("FPA_SN");
				Assert.EndsWith("FPAs SN - 00000000\r\n", d.Report);
				d.Click("INITIALIZATION");
				Assert.Equal("0x0", d.Status);
			}
		}

		[Fact]
		public void ChoosingAnMcuRefillsTheListsBelowIt()
		{
			using (var d = FormDriver.Initialized())
			{
				// Picking a vendor refills every list below it, here down to NXP's single family
				// and device.
				d.Pick("MCU_VENDOR", "NXP");
				Assert.Equal(new[] { "LPC11xx" }, d.Items("MCU_FAMILY"));
				Assert.Equal(new[] { "LPC1114" }, d.Items("MCU_LIST"));

				d.Pick("MCU_VENDOR", "ST");
				d.Pick("MCU_FAMILY", "STM32F1");
				Assert.Equal(new[] { "STM32F103" }, d.Items("MCU_GROUP"));
				Assert.Equal(new[] { "STM32F103C8", "STM32F103RB" }, d.Items("MCU_LIST"));
				d.Pick("MCU_LIST", "STM32F103RB");
				// This device offers all six interfaces, in the order of the full table, JTAG
				// first.
				Assert.Equal(6, d.Items("INTERFACE").Length);
				Assert.Equal("JTAG - slow", d.Items("INTERFACE")[0]);
				// In that table JTAG - fast is 0x12, which Print Config then reports.
				d.Pick("INTERFACE", "JTAG - fast");
				Assert.Equal("0x1", d.Status);

				// Print Config and the setup file button's re-sync read back what the library holds.
				d.Click("button2");
				Assert.Contains("Interface=0x12,", d.Report);
				d.ClickAndChoose("SETUP_FILE", null);
				Assert.Equal("STM32F103RB", d.Get<ComboBox>("MCU_LIST").Text);
			}
		}

		[Fact]
		public void SetupFileSelectsItsDeviceInterfaceAndPower()
		{
			using (var d = FormDriver.Initialized())
			{
				// The file mixes a comment line, a blank line and keys with spaces around the
				// equals sign. Interface 0x21 maps to SWD - medium, and PowerFromFpaEn 1 ticks the
				// power box.
				string cfg = FormDriver.TempFile("good.cfg", "; bench setup\r\nMCU = STM32F103RB\r\n\r\nInterface = 0x21\r\nPowerFromFpaEn = 1\r\nVccFromFPAin_mV = 5000\r\n");
				d.ClickAndChoose("SETUP_FILE", cfg);
				Assert.Equal(cfg, d.Get<TextBox>("SETUP_FILE_PRINT").Text);
				Assert.Equal("ST", d.Get<ComboBox>("MCU_VENDOR").Text);
				Assert.Equal("STM32F1", d.Get<ComboBox>("MCU_FAMILY").Text);
				Assert.Equal("STM32F103", d.Get<ComboBox>("MCU_GROUP").Text);
				Assert.Equal("STM32F103RB", d.Get<ComboBox>("MCU_LIST").Text);
				Assert.Equal("SWD - medium", d.Get<ComboBox>("INTERFACE").Text);
				Assert.True(d.Get<CheckBox>("PWR_EN").Checked);
				// A value past its range is trimmed to the maximum.
				d.Click("button2");
				// 5000 mV is past the maximum of 0xE10, which is 3600 mV, so the value reads back
				// as 0xE10.
				Assert.Contains("VccFromFPAin_mV=0xe10,", d.Report);

				// An unknown key, an unknown device, a line without an equals sign and a
				// non-numeric interface each reject the file. The first file has a valid device
				// line, yet the device does not change.
				foreach (string bad in new[] { "MCU = STM32F030F4\r\nBogus = 1\r\n", "MCU = NoSuchMCU\r\n", "MCU STM32F030F4\r\n", "Interface = fast\r\n" })
				{
					d.ClickAndChoose("SETUP_FILE", FormDriver.TempFile("bad.cfg", bad));
					Assert.Equal("Malformed Configuration File Error.", d.Get<TextBox>("SETUP_FILE_PRINT").Text);
					Assert.Equal("STM32F103RB", d.Get<ComboBox>("MCU_LIST").Text);
					Assert.Equal("SWD - medium", d.Get<ComboBox>("INTERFACE").Text);
				}

				// A dangling link fails to open and leaves the selections unchanged.
				d.ClickAndChoose("SETUP_FILE", FormDriver.Unopenable("nowhere.cfg"));
				Assert.Equal("Open File Error.", d.Get<TextBox>("SETUP_FILE_PRINT").Text);
				Assert.Equal("STM32F103RB", d.Get<ComboBox>("MCU_LIST").Text);
			}
		}

		[Fact]
		public void PrintConfigListsEveryParameter()
		{
			using (var d = FormDriver.Initialized())
			{
				d.Click("button2");
				// Each line gives the current value, the allowed range and the default in hex; for
				// example, Vcc 0xBB8 is 3000 mV, within 1800 to 3600 mV, with a default of 3300
				// mV.
				Assert.Contains("Interface=0x20, 0x10<=X<=0x22 (def=0x20)\r\n", d.Report);
				Assert.Contains("PowerFromFpaEn=0x0, 0x0<=X<=0x1 (def=0x0)\r\n", d.Report);
				Assert.Contains("VccFromFPAin_mV=0xbb8, 0x708<=X<=0xe10 (def=0xce4)\r\n", d.Report);
				Assert.DoesNotContain("!!!", d.Report);
			}
		}

		[Fact]
		public void PowerFollowsTheEnableBox()
		{
			using (var d = FormDriver.Initialized())
			{
				// With the enable box clear, power-on is refused and Vcc reads 0 V.
				d.Click("TARGET_POWER");
				Assert.Equal("0x0", d.Status);
				Assert.Contains("Power from the FPA is disabled", d.Report);
				d.Click("TARGET_VCC");
				Assert.EndsWith("Target's Vcc = 0 V\r\n", d.Report);

				// Ticking the enable box sets status 0x1. Power-on then succeeds, and Vcc reads
				// 0xBB8, or 3000 mV, printed as 3 V.
				ClickCheckBox(d, "PWR_EN");
				Assert.Equal("0x1", d.Status);
				d.Click("TARGET_POWER");
				Assert.Equal("0x1", d.Status);
				d.Click("TARGET_VCC");
				Assert.Equal("0xBB8", d.Status);
				Assert.EndsWith("Target's Vcc = 3 V\r\n", d.Report);
				// TARGET_POWER2 brings Vcc back to 0 V.
				d.Click("TARGET_POWER2");
				d.Click("TARGET_VCC");
				Assert.EndsWith("Target's Vcc = 0 V\r\n", d.Report);
			}
		}

		[Fact]
		public void TraceRecordsTheCallsWhileOn()
		{
			// The trace file is written to the working directory; deleting it first keeps earlier
			// runs out of the check.
			File.Delete("DLLtrace.txt");
			using (var d = new FormDriver())
			{
				d.Click("TRACE_ON");
				d.Click("API_DLL_ID");
				d.Click("TRACE_OFF");
				d.Click("MULTI_API_DLL_ID");
			}
			// Read after the form is disposed. Only the call made while tracing was on appears;
			// 258 is 0x102, the value the version line prints as 1.02.
			string trace = File.ReadAllText("DLLtrace.txt");
			Assert.Contains("F_DLLTypeVer() = 258\n", trace);
			Assert.DoesNotContain("F_Multi_DLLTypeVer", trace);
		}

		[Fact]
		public void ExitClosesTheUnitsAndTheWindow()
		{
			using (var d = new FormDriver())
			{
				d.Click("SINGLE_FPA_ASSIGNMENT");
				// Exit hides the form and closes the unit, after which the library returns serial
				// number 0 for unit 1.
				d.Click("EXIT");
				Assert.False(d.Form.Visible);
				Assert.Equal(0, GANGPROX_API.F_Get_FPA_SN(1));
			}
		}
	}
}
