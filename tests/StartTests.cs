/*
 * Checks that the shown main form carries its title, its first-step button label, a report box
 * placed directly on the form, and a unit selector group with nine controls.
 */
using System.Windows.Forms;
using Xunit;

namespace GANGPROX.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainFormShowsItsControls()
		{
			using (var d = new FormDriver())
			{
				Assert.True(d.Form.Visible);
				Assert.Equal("GangPro-X DLL Demo with Progress Bar", d.Form.Text);
				Assert.Equal("1. Initialization", d.Get<Button>("INITIALIZATION").Text);
				Assert.Same(d.Form, d.Get<TextBox>("REPORT").Parent);
				Assert.Equal("FPA selector", d.Get<GroupBox>("groupBox5").Text);
				Assert.Equal(9, d.Get<GroupBox>("groupBox5").Controls.Count);
			}
		}
	}
}
