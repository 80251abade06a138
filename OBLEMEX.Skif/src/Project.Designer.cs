using System.ComponentModel;
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Skif
{
	partial class Project
	{
		IContainer components = null;
		SplitContainer spPanels = null;
		InterfacesPanel iPanel = null;
		#region Designer Initialize, Dispose
		/// <summary>
		/// Освобожает все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">Истина, если управляемые ресурсы должны быть уничтожены; иначе, ложь.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				Close();

				InterfaceRemoved = null;
				InterfaceAdded = null;
				ProjectClosing = null;

				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Метод предназначен для поддержки дизайнера - не изменяйте
		/// код этого метода с помощью редактора кода.
		/// </summary>
		void InitializeComponent()
		{
			this.spPanels = new System.Windows.Forms.SplitContainer();
			this.iPanel = new OBLEMEX.Skif.InterfacesPanel(this);
			this.spPanels.Panel1.SuspendLayout();
			this.spPanels.SuspendLayout();
			this.SuspendLayout();
			// 
			// spPanels
			// 
			this.spPanels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spPanels.Location = new System.Drawing.Point(0, 0);
			this.spPanels.Margin = new System.Windows.Forms.Padding(0);
			this.spPanels.Name = "spPanels";
			this.spPanels.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.spPanels.SplitterWidth = 3;
			// 
			// spPanels.Panel1
			// 
			this.spPanels.Panel1.Controls.Add(this.iPanel);
			this.spPanels.Size = new System.Drawing.Size(819, 615);
			this.spPanels.SplitterDistance = 273;
			this.spPanels.TabIndex = 0;
			// 
			// iPanel
			// 
			this.iPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iPanel.Location = new System.Drawing.Point(0, 0);
			this.iPanel.Name = "iPanel";
			this.iPanel.Size = new System.Drawing.Size(819, 273);
			this.iPanel.TabIndex = 0;
			// 
			// Project
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.spPanels);
			this.Name = "Project";
			this.Size = new System.Drawing.Size(819, 615);
			this.spPanels.Panel1.ResumeLayout(false);
			this.spPanels.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
