/*
 * Main window that holds a Project control and turns menu commands and keyboard shortcuts into
 * project operations: new, open, save, save as, recording data to a file, help and external tools.
 * Save and Save As are enabled only after a project has been opened or created, and are disabled
 * again once one is closed. Every close path asks whether to save first. A Yes answer goes through
 * SaveProject, which falls back to Save As when the project has no location yet. Closing the
 * window is cancelled whenever the project is still open after that question.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OBLEMEX.Skif
{
    public class SkifClient : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mainMenuFile;
        private System.Windows.Forms.ToolStripMenuItem fileMnuNewProject;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fileMnuLoadProject;
        private System.Windows.Forms.ToolStripMenuItem fileMnuExit;
        private System.Windows.Forms.ToolStripMenuItem fileMnuSaveProject;
        private System.Windows.Forms.ToolStripMenuItem fileMnuSaveProjectAs;
        private System.Windows.Forms.OpenFileDialog openPrjFromFile;
        private System.Windows.Forms.SaveFileDialog savePrjToFile;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveToFile;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuCallHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuPCIDebugger;
        private System.Windows.Forms.ToolStripMenuItem mnuProgramInterface;
        /// <summary>
        /// Docked control that holds the current project; all project management goes through its
        /// IsOpen, New, Open, Save and Close members.
        /// </summary>
        private Project project;
        private System.Windows.Forms.StatusStrip statusStrip1;

        /// <summary>
        /// Tool started from the Tools menu with the "-h" argument.
        /// </summary>
        private static readonly string PCIHardwareDebuggerPath = System.IO.Path.Combine(Application.StartupPath, "PCIHardwareDebugger.exe");
        private static readonly string ProgramInterfaceToolPath = Application.StartupPath + @"\ProgramInterfaceTool.exe";
        private static readonly string HelpFileName = System.IO.Path.Combine(Application.StartupPath, "help", "index.html");
        /// <summary>
        /// One About dialog is shared and shown modally each time.
        /// </summary>
        static readonly About about = new About();

        /// <include file="Documentation/Inline.xml" path="/doc/method[@name='Dispose']/*" />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SkifClient));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mainMenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMnuNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMnuLoadProject = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMnuSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMnuSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.fileMnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPCIDebugger = new ToolStripMenuItem();
            this.mnuProgramInterface = new ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCallHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.openPrjFromFile = new System.Windows.Forms.OpenFileDialog();
            this.savePrjToFile = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.project = new Project();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuFile,
            this.mnuTools,
            this.mnuHelp});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mainMenuStrip.Size = new System.Drawing.Size(686, 24);
            this.mainMenuStrip.TabIndex = 1;
            this.mainMenuStrip.Text = "mainMenuStrip";
            // 
            // mainMenuFile
            // 
            this.mainMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMnuNewProject,
            this.fileMnuLoadProject,
            this.fileMnuSaveProject,
            this.fileMnuSaveProjectAs,
            this.toolStripMenuItem1,
            this.fileMnuExit});
            this.mainMenuFile.Name = "mainMenuFile";
            this.mainMenuFile.Size = new System.Drawing.Size(45, 20);
            this.mainMenuFile.Text = "&Файл";
            // 
            // fileMnuNewProject
            // 
            this.fileMnuNewProject.Image = ((System.Drawing.Image)(resources.GetObject("fileMnuNewProject.Image")));
            this.fileMnuNewProject.Name = "fileMnuNewProject";
            this.fileMnuNewProject.ShortcutKeyDisplayString = "Ctrl+N";
            this.fileMnuNewProject.Size = new System.Drawing.Size(228, 22);
            this.fileMnuNewProject.Text = "&Новый проект...";
            this.fileMnuNewProject.Click += new System.EventHandler(this.fileMnuNewProject_Click);
            // 
            // fileMnuLoadProject
            // 
            this.fileMnuLoadProject.Image = ((System.Drawing.Image)(resources.GetObject("fileMnuLoadProject.Image")));
            this.fileMnuLoadProject.Name = "fileMnuLoadProject";
            this.fileMnuLoadProject.ShortcutKeyDisplayString = "Ctrl+O";
            this.fileMnuLoadProject.Size = new System.Drawing.Size(228, 22);
            this.fileMnuLoadProject.Text = "&Загрузить проект...";
            this.fileMnuLoadProject.Click += new System.EventHandler(this.fileMnuLoadProject_Click);
            // 
            // fileMnuSaveProject
            // 
            this.fileMnuSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("fileMnuSaveProject.Image")));
            this.fileMnuSaveProject.Name = "fileMnuSaveProject";
            this.fileMnuSaveProject.ShortcutKeyDisplayString = "Ctrl+S";
            this.fileMnuSaveProject.Size = new System.Drawing.Size(228, 22);
            this.fileMnuSaveProject.Text = "&Сохранить проект";
            this.fileMnuSaveProject.Click += new System.EventHandler(this.fileMnuSaveProject_Click);
            // 
            // fileMnuSaveProjectAs
            // 
            this.fileMnuSaveProjectAs.Name = "fileMnuSaveProjectAs";
            this.fileMnuSaveProjectAs.Size = new System.Drawing.Size(228, 22);
            this.fileMnuSaveProjectAs.Text = "Сохранить проект &как...";
            this.fileMnuSaveProjectAs.Click += new System.EventHandler(this.fileMnuSaveProjectAs_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(225, 6);
            // 
            // fileMnuExit
            // 
            this.fileMnuExit.Name = "fileMnuExit";
            this.fileMnuExit.Size = new System.Drawing.Size(228, 22);
            this.fileMnuExit.Text = "Вы&ход";
            this.fileMnuExit.Click += new System.EventHandler(this.fileMnuExit_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSaveToFile,
            this.mnuPCIDebugger,
            this.mnuProgramInterface});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(87, 20);
            this.mnuTools.Text = "&Инструменты";
            // 
            // mnuSaveToFile
            // 
            this.mnuSaveToFile.Name = "mnuSaveToFile";
            this.mnuSaveToFile.ShortcutKeyDisplayString = "Ctrl+F";
            this.mnuSaveToFile.Size = new System.Drawing.Size(257, 22);
            this.mnuSaveToFile.Text = "&Запись в файл...";
            this.mnuSaveToFile.Click += new System.EventHandler(this.mnuSaveToFile_Click);
            // 
            // mnuPCIDebugger
            // 
            this.mnuPCIDebugger.Name = "mnuPCIDebugger";
            this.mnuPCIDebugger.Size = new System.Drawing.Size(257, 22);
            this.mnuPCIDebugger.Text = "&Данные PCI-интерфейсов...";
            this.mnuPCIDebugger.Click += new System.EventHandler(this.mnuPCIDebugger_Click);
            // 
            // mnuProgramInterface
            // 
            this.mnuProgramInterface.Name = "mnuProgramInterface";
            this.mnuProgramInterface.Size = new System.Drawing.Size(257, 22);
            this.mnuProgramInterface.Text = "&Программировать ЛИР-916, 915...";
            this.mnuProgramInterface.Click += new System.EventHandler(this.mnuProgramInterface_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCallHelp,
            this.toolStripMenuItem2,
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(62, 20);
            this.mnuHelp.Text = "&Справка";
            // 
            // mnuCallHelp
            // 
            this.mnuCallHelp.Image = ((System.Drawing.Image)(resources.GetObject("mnuCallHelp.Image")));
            this.mnuCallHelp.Name = "mnuCallHelp";
            this.mnuCallHelp.ShortcutKeyDisplayString = "";
            this.mnuCallHelp.Size = new System.Drawing.Size(215, 22);
            this.mnuCallHelp.Text = "&Справочное руководство";
            this.mnuCallHelp.Click += new System.EventHandler(this.mnuCallHelp_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(212, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(215, 22);
            this.mnuAbout.Text = "&О программе";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // openPrjFromFile
            // 
            this.openPrjFromFile.Filter = "Проекты СКИФ (*.skbp)|*.skbp|Все  файлы (*.*)|*.*";
            this.openPrjFromFile.Title = "Загрузить проект";
            // 
            // savePrjToFile
            // 
            this.savePrjToFile.Filter = "Проекты СКИФ (*.skbp)|*.skbp|Все  файлы (*.*)|*.*";
            this.savePrjToFile.Title = "Сохранить проект";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(686, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "ssMain";
            // 
            // project
            // 
            this.project.BackColor = System.Drawing.Color.FromArgb((int)(byte)(50), (int)(byte)(141), (int)(byte)(204));
            this.project.Dock = System.Windows.Forms.DockStyle.Fill;
            this.project.Location = new System.Drawing.Point(0, 24);
            this.project.Name = "project";
            this.project.ProjectLocation = "";
            this.project.ProjectName = "нет";
            this.project.Size = new System.Drawing.Size(686, 538);
            this.project.TabIndex = 2;
            this.project.Load += new System.EventHandler(this.project_Load);
            // 
            // SkifClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(686, 562);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.project);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(450, 450);
            this.Name = "SkifClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "СКБИС";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SkifClient_KeyDown);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Form Event Handling

        /// <summary>
        /// CloseProject leaves the project open if the user cancels, a save fails or project.Close
        /// refuses; in each case the window stays open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CloseProject();
            if (project.IsOpen)
                e.Cancel = true;

            base.OnFormClosing(e);
        }

        private void fileMnuExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void fileMnuNewProject_Click(object sender, System.EventArgs e)
        {
            OpenNewProject();
        }

        private void fileMnuSaveProject_Click(object sender, System.EventArgs e)
        {
            SaveProject();
        }

        private void fileMnuLoadProject_Click(object sender, System.EventArgs e)
        {
            OpenProject();
        }

        private void fileMnuSaveProjectAs_Click(object sender, System.EventArgs e)
        {
            SaveProjectAs();
        }

        private void mnuSaveToFile_Click(object sender, System.EventArgs e)
        {
            DataToFile();
        }

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            about.ShowDialog(this);
        }

        /// <summary>
        /// ShortcutKeyDisplayString only shows the key text in the menu, so this handler is what
        /// binds Ctrl+N, Ctrl+O, Ctrl+S and Ctrl+F; KeyPreview lets the form see the keys before
        /// its child controls.
        /// </summary>
        private void SkifClient_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.N)
                    OpenNewProject();
                else if (e.KeyCode == System.Windows.Forms.Keys.O)
                    OpenProject();
                else if (e.KeyCode == System.Windows.Forms.Keys.S)
                    SaveProject();
                else if (e.KeyCode == System.Windows.Forms.Keys.F)
                    DataToFile();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                // F1 is handled only when Ctrl is not held.
                ShowHelpFile();
            }
        }

        private void mnuCallHelp_Click(object sender, System.EventArgs e)
        {
            ShowHelpFile();
        }

        private void mnuPCIDebugger_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(PCIHardwareDebuggerPath, "-h");
        }

        private void mnuProgramInterface_Click(object sender, System.EventArgs e)
        {
            // The tool's form is disposed as soon as its modal dialog closes.
            using (var form = new ProgramInterfaceTool.ProgramInterface())
                form.ShowDialog(this);
        }

        #endregion

        #region Constructor and Initialization

        /// <include file="Documentation/Inline.xml" path="/doc/method[@name='.ctor']/*" />
        public SkifClient()
        {
            // The splash stays up through component setup and the creation of the first project,
            // and is closed at the end.
            SplashScreen screen = new SplashScreen();
            screen.Show();

            InitializeComponent();

            openPrjFromFile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            savePrjToFile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Starts with the save items disabled; OpenNewProject enables them if a new project is
            // created.
            DisableDependableItems();
            Text = ProductName;
            OpenNewProject();

            screen.Close();
        }

        #endregion

        #region Project Management

        /// <include file="Documentation/Inline.xml" path="/doc/method[@name='CloseProject']/*" />
        public void CloseProject()
        {
            DialogResult result = MessageBox.Show(this, "Хотите сохранить текущий проект?", ProductName + " - Закрытие проекта",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // Yes saves first, No closes without saving, and Cancel stops here. Example: the user
            // answers Yes but cancels the Save As dialog, so SaveProject returns false, cont is
            // false and the project stays open.
            var cont = result != DialogResult.Cancel;

            if (result == DialogResult.Yes)
                cont = SaveProject();

            if (cont && project.Close())
                DisableDependableItems();
        }

        public void OpenNewProject()
        {
            // The save question appears only when a project is open; if it is still open
            // afterwards, no new project is made.
            if (project.IsOpen)
                CloseProject();

            if (!project.IsOpen && project.New())
                EnableDependableItems();
        }

        public void OpenProject()
        {
            // CloseProject runs here without an IsOpen check, so the save question always comes
            // first; the file dialog appears only once no project is open.
            CloseProject();

            if (!project.IsOpen && openPrjFromFile.ShowDialog(this) == DialogResult.OK)
                OpenProject(openPrjFromFile.FileName);
        }

        /// <include file="Documentation/Inline.xml" path="/doc/method[@name='OpenProject']/*" />
        public void OpenProject(string path)
        {
            // Success is judged by IsOpen afterwards; if the load fails, the save items stay as
            // CloseProject left them.
            project.Open(path);

            if (project.IsOpen)
                EnableDependableItems();
        }

        /// <include file="Documentation/Inline.xml" path="/doc/method[@name='SaveProject']/*" />
        public bool SaveProject()
        {
            bool result = false;

            // An empty location means the project has never been saved, so the user is asked for a
            // file.
            if (project.ProjectLocation == string.Empty)
                result = SaveProjectAs();
            else
            {
                // Example: location "D:\Work" and name "a.skbp" give "D:\Work\a.skbp".
                string path = project.ProjectLocation + "\\" + project.ProjectName;
                result = SaveProject(path);
            }

            return result;
        }

        public bool SaveProjectAs()
        {
            var result = false;
            // Returns false without showing a dialog when no project is open.
            if (project.IsOpen)
            {
                var showDialogResult = savePrjToFile.ShowDialog(this);
                if (showDialogResult == DialogResult.OK)
                    result = SaveProject(savePrjToFile.FileName);
            }

            return result;
        }

        #endregion

        #region Common Utilities
        private void EnableDependableItems()
        {
            fileMnuSaveProject.Enabled = true;
            fileMnuSaveProjectAs.Enabled = true;
        }

        private void DisableDependableItems()
        {
            fileMnuSaveProject.Enabled = false;
            fileMnuSaveProjectAs.Enabled = false;
        }

        private bool SaveProject(string path)
        {
            // A message is shown on both success and failure; the result lets CloseProject decide
            // whether to carry on.
            bool retValue = project.Save(path);

            if (retValue == false)
                MessageBox.Show(this, "Не удалось сохранить данные проекта.", ProductName + " - Ошибка при сохранении", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show(this, "Сохранение прошло успешно.", ProductName + " - Сохранение завершено", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return retValue;
        }

        private void DataToFile()
        {
            if (project.IsOpen)
            {
                // The selection dialog is disposed whether or not the user confirms, and the
                // recording dialog receives the chosen records.
                ToFileSelectDialog fileRecord = new ToFileSelectDialog();
                if (fileRecord.ShowDialog(this) == DialogResult.OK)
                {
                    using (ToFile record = new ToFile(fileRecord.ToRecord))
                        record.ShowDialog(this);
                }
                fileRecord.Dispose();
            }
        }

        private void ShowHelpFile()
        {
            // If the help file is missing, a warning shows the full path that was expected.
            if (System.IO.File.Exists(HelpFileName))
            {
                // Mono opens no document by itself: on Unix the desktop's opener shows the page.
                if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", HelpFileName);
                else
                    System.Diagnostics.Process.Start(HelpFileName);
            }
            else
            {
                MessageBox.Show(this, "В директории программы не найден файл помощи.\nУбедитесь в том, не удален файл " + HelpFileName, ProductName + " - Файл не найден", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        private void project_Load(object sender, System.EventArgs e)
        {

        }
    }
}
