/*
 * Runs the main form in a single-threaded apartment until it closes.
 */
using System;
using System.Windows.Forms;

namespace GANGPROX
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new GANGPRO_PB_GUI());
		}
	}
}
