/*
 * Shows a small Windows Forms window that picks a game folder and passes it to CInstaller. The
 * constructor builds a default path from the Steam path that CInstaller reports, and the Load
 * handler shows it in the text box. The folder dialog can replace that path. Install checks the
 * folder for the launcher, the core parts folder and a required mod file, then calls SetClodPath
 * and Install in that order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Mod_Installer
{
	public class MainForm : Form
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private TextBox InstallToTextBox;
		private Label label1;
		private Button SelectFolderButton;
		private Button ButtonCancel;
		private Button ButtonInstall;
		private string CLODPath;

		private CInstaller Installer=new CInstaller();

		public MainForm()
		{
			InitializeComponent();
			// Forward slashes in the reported Steam path become backslashes, so the appended game
			// subfolder forms one consistent Windows path.
			CLODPath=Installer.GetSteamPath().Replace('/','\\')+"\\steamapps\\common\\il-2 sturmovik cliffs of dover\\";
			// Pressing Escape clicks Cancel, which exits the whole application.
			CancelButton=ButtonCancel;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			InstallToTextBox=new TextBox();
			label1=new Label();
			SelectFolderButton=new Button();
			ButtonCancel=new Button();
			ButtonInstall=new Button();
			SuspendLayout();
			// InstallToTextBox
			InstallToTextBox.Location=new Point(71,6);
			InstallToTextBox.Name="InstallToTextBox";
			InstallToTextBox.Size=new Size(436,20);
			InstallToTextBox.TabIndex=0;
			// label1
			label1.AutoSize=true;
			label1.Location=new Point(12,9);
			label1.Name="label1";
			label1.Size=new Size(53,13);
			label1.TabIndex=1;
			label1.Text="Install To:";
			// SelectFolderButton
			SelectFolderButton.Font=new Font("Microsoft Sans Serif",8.25F,FontStyle.Regular,GraphicsUnit.Point,0);
			SelectFolderButton.Location=new Point(513,6);
			SelectFolderButton.Margin=new Padding(0);
			SelectFolderButton.Name="SelectFolderButton";
			SelectFolderButton.Size=new Size(25,20);
			SelectFolderButton.TabIndex=2;
			SelectFolderButton.Text="···";
			SelectFolderButton.UseVisualStyleBackColor=true;
			SelectFolderButton.Click+=new EventHandler(SelectFolderButton_Click);
			// ButtonCancel
			ButtonCancel.Location=new Point(185,32);
			ButtonCancel.Name="ButtonCancel";
			ButtonCancel.Size=new Size(74,24);
			ButtonCancel.TabIndex=3;
			ButtonCancel.Text="Cancel";
			ButtonCancel.UseVisualStyleBackColor=true;
			ButtonCancel.Click+=new EventHandler(CancelButton_Click);
			// ButtonInstall
			ButtonInstall.Location=new Point(286,32);
			ButtonInstall.Name="ButtonInstall";
			ButtonInstall.Size=new Size(74,24);
			ButtonInstall.TabIndex=4;
			ButtonInstall.Text="Install";
			ButtonInstall.UseVisualStyleBackColor=true;
			ButtonInstall.Click+=new EventHandler(InstallButton_Click);
			// MainForm
			AutoScaleDimensions=new SizeF(6F,13F);
			AutoScaleMode=AutoScaleMode.Font;
			ClientSize=new Size(570,69);
			Controls.Add(ButtonInstall);
			Controls.Add(ButtonCancel);
			Controls.Add(SelectFolderButton);
			Controls.Add(label1);
			Controls.Add(InstallToTextBox);
			Icon=((Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox=false;
			MinimizeBox=false;
			Name="MainForm";
			StartPosition=FormStartPosition.CenterScreen;
			Text="Example Group CLOD Mod Installer - EG1.01 (Ingame 3.01)";
			Load+=new EventHandler(MainForm_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		// Form Event Handlers
		private void CancelButton_Click(object sender,EventArgs e)
		{
			Application.Exit();
		}
		
		private void InstallButton_Click(object sender,EventArgs e)
		{
			// At install time the path comes from the text box, not the dialog, so a hand-typed
			// folder is used too.
			CLODPath=InstallToTextBox.Text+"\\";
			if (!System.IO.File.Exists(CLODPath+"\\launcher.exe") || !System.IO.Directory.Exists(CLODPath+"\\parts\\core"))
			{
				MessageBox.Show("Folder does not contain a Cliff of Dover installation","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// A base installation alone is refused, because the prerequisite mod file must already
			// be present.
			if (!System.IO.File.Exists(CLODPath+"\\mod\\bob_mod1.sfs"))
			{
				MessageBox.Show("Folder does not contain the pre-requisite MOD version.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			
			// SetClodPath must come before Install so that the installer works on the folder that
			// was just checked.
			Installer.SetClodPath(CLODPath);
			Installer.Install();
		}

		private void SelectFolderButton_Click(object sender,EventArgs e)
		{
			using (FolderBrowserDialog SelectFolderDialog=new FolderBrowserDialog())
			{
				// Seeding the dialog with the current text opens it at the folder already shown.
				SelectFolderDialog.SelectedPath=InstallToTextBox.Text;
				SelectFolderDialog.RootFolder=Environment.SpecialFolder.MyComputer;
				SelectFolderDialog.ShowNewFolderButton=false;
				if (SelectFolderDialog.ShowDialog()==DialogResult.OK)
				{
					InstallToTextBox.Text=SelectFolderDialog.SelectedPath;
					CLODPath=InstallToTextBox.Text;
				}
			}
		}

		private void MainForm_Load(object sender,EventArgs e)
		{
			InstallToTextBox.Text=CLODPath;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
