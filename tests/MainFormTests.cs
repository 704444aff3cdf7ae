/*
 * Drives MainForm through controls found by name, checking that start fills the Install-to box
 * from Steam's registry path and that Install copies the mod only into a folder holding both
 * launcher.exe and mod\bob_mod1.sfs. Each test builds fresh temp folders.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The tests share the form's message loop.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace Mod_Installer.Tests
{
	public class MainFormTests
	{
		const string SteamKey="HKEY_CURRENT_USER\\Software\\Valve\\Steam";

		// A game folder under the temp folder, with or without launcher.exe and the earlier mod version.
		static string MakeGame(bool Launcher,bool EarlierMod)
		{
			// A random name gives each call a fresh, empty folder.
			string GamePath=Path.Combine(Path.GetTempPath(),Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(GamePath,"parts","core"));
			Directory.CreateDirectory(Path.Combine(GamePath,"mod"));
			if (Launcher)
				File.WriteAllText(Path.Combine(GamePath,"launcher.exe"),"");
			if (EarlierMod)
				File.WriteAllText(Path.Combine(GamePath,"mod","bob_mod1.sfs"),"");
			return GamePath;
		}

		// Clicks Install with the box set to GamePath; returns the caption of the box it showed.
		static string ClickInstall(string GamePath)
		{
			// Stays null if no other form opens while the click runs.
			string Caption=null;
			using (MainForm Form=new MainForm())
			using (Timer CloseBox=new Timer())
			{
				Form.Show();
				Form.Controls["InstallToTextBox"].Text=GamePath;
				CloseBox.Interval=100;
				// The click blocks in a modal loop that still runs this UI-thread timer; it closes
				// the first open form other than Form, keeps its caption and stops so it acts
				// once.
				CloseBox.Tick+=(sender,e)=>
				{
					foreach (Form Open in Application.OpenForms)
					{
						if (Open!=Form)
						{
							Caption=Open.Text;
							Open.Close();
							CloseBox.Stop();
							return;
						}
					}
				};
				CloseBox.Start();
				((Button)Form.Controls["ButtonInstall"]).PerformClick();
			}
			return Caption;
		}

		[Fact]
		public void StartFillsBoxWithGameFolderUnderSteam()
		{
			// Saved so the finally block can restore it; null means the value didn't exist, so it
			// is deleted afterwards.
			object OldSteamPath=Registry.GetValue(SteamKey,"SteamPath",null);
			Registry.SetValue(SteamKey,"SteamPath","c:/program files/steam");
			try
			{
				using (MainForm Form=new MainForm())
				{
					Form.Show();
					// Forward slashes become backslashes and the game folder under
					// steamapps\common is appended, ending with a backslash.
					Assert.Equal("c:\\program files\\steam\\steamapps\\common\\il-2 sturmovik cliffs of dover\\",Form.Controls["InstallToTextBox"].Text);
				}
			}
			finally
			{
				if (OldSteamPath!=null)
					Registry.SetValue(SteamKey,"SteamPath",OldSteamPath);
				else
					Registry.CurrentUser.OpenSubKey("Software\\Valve\\Steam",true).DeleteValue("SteamPath");
			}
		}

		[Fact]
		public void InstallCopiesModIntoGameFolder()
		{
			string GamePath=MakeGame(true,true);
			Assert.Equal("Install",ClickInstall(GamePath));
			Assert.True(File.Exists(Path.Combine(GamePath,"mod","eg_mod1.sfs")));
		}

		[Fact]
		public void InstallRefusesFolderWithoutGameOrEarlierMod()
		{
			// One folder lacks launcher.exe, the other the mod file; each must be refused.
			foreach (string GamePath in new[] {MakeGame(false,true),MakeGame(true,false)})
			{
				Assert.Equal("Error",ClickInstall(GamePath));
				Assert.False(File.Exists(Path.Combine(GamePath,"mod","eg_mod1.sfs")));
			}
		}
	}
}
