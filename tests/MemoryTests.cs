/*
 * Builds the same 32 code bytes as Intel HEX, S-record, text and raw binary files, then drives the
 * main form through loading, programming, erasing, blank checking, verifying and reading flash and
 * RAM. Each test starts from FormDriver.Initialized, so one unit is open, and every block read
 * repeats its rows once per target, six times, which the Rows helper counts. The sequential block
 * buttons need OPEN_TARGET first, while AUTO_PRG and the other whole-flash buttons run with no
 * target opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GANGPROX.Tests
{
	/// <summary>
	/// Code files, the sequential flash and RAM block functions and the encapsulated functions,
	/// driven through the form on one unit with an STM32F030F4 (flash at 0x08000000).
	/// </summary>
	public class MemoryTests
	{
		// The 32 bytes that each code file puts at flash start + 0x100, where the block buttons act.
		static readonly byte[] Code = Enumerable.Range(0xA0, 32).Select(i => (byte)i).ToArray();
		/// <summary>
		/// The first 16 code bytes as one report row: lowercase two-digit hex, each byte followed
		/// by a space, then CRLF; Rows matches whole lines against this exact text.
		/// </summary>
		const string CodeRow1 = "a0 a1 a2 a3 a4 a5 a6 a7 a8 a9 aa ab ac ad ae af \r\n";
		/// <summary>
		/// First row of the block that WRITE_FLASH_BLOCK writes, bytes 0x10 to 0x1F; its second
		/// row, 0x20 to 0x2F, is checked in the flash block test.
		/// </summary>
		const string WrittenRow1 = "10 11 12 13 14 15 16 17 18 19 1a 1b 1c 1d 1e 1f \r\n";

		/// <summary>
		/// Writes each value as two uppercase hex digits with no separator, so Hex(0x20, 0x01)
		/// gives 2001; checksums are masked to one byte before they reach it.
		/// </summary>
		static string Hex(params int[] bytes)
		{
			return string.Concat(bytes.Select(b => b.ToString("X2")));
		}

		/// <summary>
		/// Three Intel HEX records: an extended linear address record setting the upper address
		/// half to 0x0800, a 32-byte data record at offset 0x0100, and the end-of-file record, so
		/// the data lands at 0x08000100.
		/// </summary>
		static string IntelHex()
		{
			// Data record fields ahead of the data: byte count 32, offset bytes 0x01 and 0x00, and
			// record type 0.
			int[] record = new[] { 32, 0x01, 0x00, 0 }.Concat(Code.Select(b => (int)b)).ToArray();
			// The address record's bytes 02, 00, 00, 04, 08 and 00 sum to 0x0E; its negation
			// masked to a byte gives the checksum 0xF2.
			int sum = -(0x02 + 0x04 + 0x08 + 0x00) & 0xFF;
			// The data record's checksum is worked out the same way, as the negated byte sum
			// masked to 0xFF.
			return ":02000004" + "0800" + Hex(sum) + "\n:" + Hex(record) + Hex(-record.Sum() & 0xFF) + "\n:00000001FF\n";
		}

		/// <summary>
		/// S-records: a fixed header, one S3 record holding a four-byte address, 0x08000100, and
		/// the 32 bytes, and an S7 end record with start address 0x08000000.
		/// </summary>
		static string SRecord()
		{
			// The count of 37 covers the four address bytes, the 32 data bytes and the checksum
			// byte.
			int[] record = new[] { 37, 0x08, 0x00, 0x01, 0x00 }.Concat(Code.Select(b => (int)b)).ToArray();
			// The S-record checksum is the ones' complement of the byte sum, masked to a byte; the
			// end record's F2 checks out as ~(0x05 + 0x08) & 0xFF.
			return "S00600004844521B\nS3" + Hex(record) + Hex(~record.Sum() & 0xFF) + "\nS70508000000F2\n";
		}

		/// <summary>
		/// Writes the code in the format the extension names, under a fixed temp name, so a later
		/// call with the same extension overwrites the earlier file.
		/// </summary>
		static string CodeFile(string extension)
		{
			switch (extension)
			{
				case ".hex": return FormDriver.TempFile("code.hex", IntelHex());
				case ".s37": return FormDriver.TempFile("code.s37", SRecord());
				// The text form gives the start address after @, then the bytes in hex separated
				// by spaces, and ends with q.
				case ".txt": return FormDriver.TempFile("code.txt", "@08000100\n" + string.Join(" ", Code.Select(b => b.ToString("X2"))) + "\nq\n");
				// Any other extension gives a raw image: 0x100 bytes of 0xFF, then the code, so
				// the code sits 0x100 past the image start, where the tests read it at 0x8000100.
				default:
					string path = Path.Combine(Path.GetTempPath(), "code.bin");
					File.WriteAllBytes(path, Enumerable.Repeat((byte)0xFF, 0x100).Concat(Code).ToArray());
					return path;
			}
		}

		/// <summary>
		/// Counts the report lines that equal row; splitting drops the CRLF, so it is added back
		/// before comparing, and a line without the trailing space does not match.
		/// </summary>
		static int Rows(string report, string row)
		{
			return report.Split(new[] { "\r\n" }, StringSplitOptions.None).Count(l => l + "\r\n" == row);
		}

		[Fact]
		public void EachCodeFormatLoadsAndProgramsItsAddresses()
		{
			// The four formats load in turn on one unit. Each new file replaces the last and
			// AUTO_PRG reprograms the flash, so every pass must read back the same first row.
			using (var d = FormDriver.Initialized())
			{
				foreach (string extension in new[] { ".hex", ".s37", ".txt", ".bin" })
				{
					string path = CodeFile(extension);
					d.ClickAndChoose("CODE_FILE", path);
					Assert.Equal(path, d.Get<TextBox>("CODE_FILE_PRINT").Text);
					Assert.Equal("0x1", d.Status);
					d.Click("AUTO_PRG");
					Assert.Equal("0x3F", d.Status);
					d.Click("OPEN_TARGET");
					d.Click("READ_FLASH_BLOCK");
					// Six matching rows means that each of the six targets holds the code.
					Assert.Equal(6, Rows(d.Report, CodeRow1));
					Assert.Contains("Read from FLASH - address 0x8000100\r\n" + CodeRow1, d.Report);
					d.Click("CLOSE_TARGET");
				}
			}
		}

		[Fact]
		public void CodeFileErrorsLeaveNoCodeLoaded()
		{
			using (var d = FormDriver.Initialized())
			{
				// A .cfg extension is refused by its name; a dangling link gets past the dialog
				// but fails to open. Each case sets its own status.
				d.ClickAndChoose("CODE_FILE", FormDriver.TempFile("code.cfg", "; not code\n"));
				Assert.Equal("Open File Name Error.", d.Get<TextBox>("CODE_FILE_PRINT").Text);
				Assert.Equal("0x218", d.Status);
				d.ClickAndChoose("CODE_FILE", FormDriver.Unopenable("nowhere.hex"));
				Assert.Equal("Open File Error.", d.Get<TextBox>("CODE_FILE_PRINT").Text);
				Assert.Equal("0x217", d.Status);

				// Bad files, one fault each: the address record's type byte changed, the end
				// record's checksum changed, a non-hex digit, a start address of 0 below the
				// flash, and the S3 record's first address byte changed.
				string[] bad =
				{
					IntelHex().Replace(":02000004", ":02000005"),
					IntelHex().Replace("\n:00000001FF", "\n:00000001FE"),
					"@08000100\nA0 A1 G2\n",
					"@00000000\nA0\n",
					SRecord().Replace("S3250800", "S3250900"),
				};
				foreach (string text in bad)
				{
					// Loading a good file first shows that a failed load also drops the code
					// loaded before it, since WRITE_FLASH then finds no code.
					d.ClickAndChoose("CODE_FILE", CodeFile(".s37"));
					// Each file gets the extension that fits its first character, so it is read as
					// the format it imitates.
					string path = FormDriver.TempFile(text.StartsWith(":") ? "bad.hex" : text.StartsWith("@") ? "bad.txt" : "bad.s37", text);
					d.ClickAndChoose("CODE_FILE", path);
					Assert.Equal("", d.Get<TextBox>("CODE_FILE_PRINT").Text);
					Assert.Contains("not loaded", d.Report);
					d.Click("WRITE_FLASH");
					Assert.Equal("0x0", d.Status);
					Assert.Equal("Flash write: no code file loaded.\r\n", d.Report);
				}
			}
		}

		[Fact]
		public void SequentialFunctionsNeedAnOpenTarget()
		{
			using (var d = FormDriver.Initialized())
			{
				d.Click("CLOSE_TARGET");
				// With the target closed, each sequential button reports status 0x0 and a not-open
				// message; only the writes and the flash block read also end with the
				// operation-failed line.
				foreach (string button in new[] { "ERASE_SEGMENT", "BLANK_CHECK_SEGM", "WRITE_FLASH_BLOCK", "READ_FLASH_BLOCK", "WRITE_RAM_BLOCK", "READ_RAM_BLOCK" })
				{
					d.Click(button);
					Assert.Equal("0x0", d.Status);
					Assert.StartsWith("Target device is not open", d.Report);
					if (button.StartsWith("WRITE") || button == "READ_FLASH_BLOCK")
						Assert.EndsWith("ERROR: Operation failed", d.Report);
				}
			}
		}

		[Fact]
		public void FlashBlocksAreErasedWrittenAndReadBack()
		{
			using (var d = FormDriver.Initialized())
			{
				d.Click("OPEN_TARGET");
				Assert.Equal("0x3F", d.Status);
				d.Click("ERASE_SEGMENT");
				Assert.Equal("0x3F", d.Status);
				// The segment is the 1 KB from 0x08000000 to 0x080003FF, which covers the block at
				// 0x08000100.
				Assert.Equal("Segment erase 0x08000000-0x080003FF: targets 0x3F passed.\r\n", d.Report);
				d.Click("BLANK_CHECK_SEGM");
				Assert.Equal("0x3F", d.Status);

				// Writes 32 bytes, 0x10 to 0x2F, at 0x8000100 on every target.
				d.Click("WRITE_FLASH_BLOCK");
				Assert.Equal("0x3F", d.Status);
				Assert.Contains("Write data to target - address 0x8000100\r\n", d.Report);
				Assert.EndsWith(WrittenRow1 + "20 21 22 23 24 25 26 27 28 29 2a 2b 2c 2d 2e 2f \r\n", d.Report);
				// The written bytes are no longer blank, so the blank check fails and the report
				// names target 6 at the block address.
				d.Click("BLANK_CHECK_SEGM");
				Assert.Equal("0x0", d.Status);
				Assert.Contains("target 6 failed at 0x08000100.", d.Report);
				d.Click("READ_FLASH_BLOCK");
				Assert.Equal(6, Rows(d.Report, WrittenRow1));

				// Programming only clears bits: a different block over the written one fails.
				d.ClickAndChoose("CODE_FILE", CodeFile(".s37"));
				d.Click("WRITE_FLASH");
				Assert.Equal("0x0", d.Status);
				Assert.Contains("target 1 failed at 0x08000100.", d.Report);

				// Erasing restores 0xFF; the 32-byte block then reads as two rows per target, 12
				// in all.
				d.Click("ERASE_SEGMENT");
				d.Click("READ_FLASH_BLOCK");
				Assert.Equal(12, Rows(d.Report, string.Concat(Enumerable.Repeat("ff ", 16)) + "\r\n"));
				d.Click("CLOSE_TARGET");
				// With the target closed again, a segment erase fails.
				d.Click("ERASE_SEGMENT");
				Assert.Equal("0x0", d.Status);
			}
		}

		[Fact]
		public void RamBlocksAreWrittenAndReadBackPerTarget()
		{
			using (var d = FormDriver.Initialized())
			{
				d.Click("OPEN_TARGET");
				// Writes 0x40 bytes, 0x30 to 0x6F, at the RAM start 0x20000000 on each target.
				d.Click("WRITE_RAM_BLOCK");
				Assert.Equal("0x3F", d.Status);
				Assert.Contains("Write data to target - address 0x20000000 size(0x40)\r\n", d.Report);
				Assert.Contains("30 31 32 33 34 35 36 37 38 39 3a 3b 3c 3d 3e 3f \r\n", d.Report);

				d.Click("READ_RAM_BLOCK");
				Assert.Equal("0x3F", d.Status);
				string rows = d.Report.Substring(d.Report.IndexOf("Read from RAM - address 0x20000000"));
				// One target's 64 bytes as expected text: a line break goes before each value
				// divisible by 16, so 0x30, 0x40, 0x50 and 0x60 each start a row of 16.
				string block = string.Concat(Enumerable.Range(0x30, 64).Select(b => (b % 16 == 0 ? "\r\n" : "") + b.ToString("x2") + " "));
				// The read shows the header, the same block for all six targets, then a closing
				// line break, with nothing in between.
				Assert.Equal("Read from RAM - address 0x20000000\r\n" + string.Concat(Enumerable.Repeat(block, 6)) + "\r\n", rows);

				// After a reset the RAM read shows zeros and none of the written pattern.
				d.Click("TARGET_RESET");
				Assert.Equal("0x1", d.Status);
				d.Click("READ_RAM_BLOCK");
				Assert.DoesNotContain("30 31", d.Report);
				Assert.Contains(string.Concat(Enumerable.Repeat("00 ", 16)), d.Report);
				d.Click("CLOSE_TARGET");
			}
		}

		[Fact]
		public void EncapsulatedFunctionsProgramVerifyAndShowProgress()
		{
			using (var d = FormDriver.Initialized())
			{
				var labels = new System.Collections.Generic.List<string>();
				// Records every text the progress label takes. Distinct keeps first appearances in
				// order, so the check below also fixes the order of the four phases.
				d.Get<Label>("ProgressLabel").TextChanged += (s, e) => labels.Add(((Label)s).Text);
				d.ClickAndChoose("CODE_FILE", CodeFile(".hex"));

				d.Click("AUTO_PRG");
				Assert.Equal("0x3F", d.Status);
				Assert.Equal(new[] { "Flash Erase", "Flash Blank Check", "Flash Write", "Flash Verify" }, labels.Distinct());
				Assert.Equal(100, d.Get<ProgressBar>("progressBar1").Value);
				// Verification spans 0x08000000 to 0x08003FFF, 16 KB.
				Assert.Contains("Flash verify 0x08000000-0x08003FFF: targets 0x3F passed.", d.Report);
				d.Click("VERIFY_FLASH");
				Assert.Equal("0x3F", d.Status);

				// After an erase the flash is blank but no longer matches the loaded code, so
				// verify fails at the first code byte, 0x08000100, on target 1.
				d.Click("ERASE_FLASH");
				Assert.Equal("0x3F", d.Status);
				d.Click("BLANK_CHECK");
				Assert.Equal("0x3F", d.Status);
				d.Click("VERIFY_FLASH");
				Assert.Equal("0x0", d.Status);
				Assert.Contains("target 1 failed at 0x08000100.", d.Report);

				// The code file stays loaded, so writing it again makes the flash non-blank and
				// verifiable.
				d.Click("WRITE_FLASH");
				Assert.Equal("0x3F", d.Status);
				d.Click("BLANK_CHECK");
				Assert.Equal("0x0", d.Status);
				d.Click("VERIFY_FLASH");
				Assert.Equal("0x3F", d.Status);
				// Verify Access leaves its own name on the progress label.
				d.Click("VERIFY_ACCESS");
				Assert.Equal("0x3F", d.Status);
				Assert.Equal("Verify Access To MCU", d.Get<Label>("ProgressLabel").Text);
			}
		}
	}
}
