/*
 * Runs MainForm as the installer's window on an STA message loop.
 */
using System;
using System.Windows.Forms;

namespace Mod_Installer
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
