using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace Mod_Installer
{
	public class CInstaller
	{
		// The checked game folder, ending with a backslash.
		private string ClodPath;

		public string GetSteamPath()
		{
			// Steam records its folder with forward slashes; "" where Steam isn't installed.
			return (Registry.GetValue("HKEY_CURRENT_USER\\Software\\Valve\\Steam","SteamPath",null) as string) ?? "";
		}

		public void SetClodPath(string GamePath)
		{
			ClodPath=GamePath;
		}

		public void Install()
		{
			// The mod's files ship beside the program in Files, laid out as in the game folder.
			string FilesPath=System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Files");
			foreach (string SourcePath in System.IO.Directory.GetFiles(FilesPath,"*",System.IO.SearchOption.AllDirectories))
			{
				string TargetPath=ClodPath+SourcePath.Substring(FilesPath.Length+1);
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(TargetPath));
				System.IO.File.Copy(SourcePath,TargetPath,true);
			}
			MessageBox.Show("The MOD has been installed.","Install",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
