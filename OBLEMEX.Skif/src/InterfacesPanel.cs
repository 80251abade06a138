/*
 * A user control that shows a project's interfaces as a grouped icon list, next to an explorer bar
 * with task buttons and a Details group. Add and remove requests from the bar, the context menu or
 * the keyboard only call into the project. The project's InterfaceAdded and InterfaceRemoved
 * events then add or drop list items, so the list follows the project rather than the user's
 * clicks. Each list item's Tag holds its IInterface, which lets removal find the item and lets
 * selection open that interface's panel. Selecting an item fills Details with the item's subitems,
 * and clearing the selection puts the project info back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir915;
using OBLEMEX.Interfaces.Lir917;
using OBLEMEX.Interfaces.Lir941P;

namespace OBLEMEX.Skif
{
	public class InterfacesPanel : System.Windows.Forms.UserControl
	{
		private	System.ComponentModel.IContainer components = null;
		private UltraExplorerBar projectBar;
		private System.Windows.Forms.ListView lstInterfaces;
		private System.Windows.Forms.ImageList imgInterfaces;
		private System.Windows.Forms.ContextMenuStrip cmDeviceList;
		private System.Windows.Forms.ToolStripMenuItem cmAddDevItem;
		private System.Windows.Forms.ToolStripMenuItem cmRemoveDevItem;
		private System.Windows.Forms.TableLayoutPanel tlpMainAndPanel;
	
		/// <summary>
		/// Set once in the constructor; every add, remove and open request goes through it, and its
		/// events keep the list in step.
		/// </summary>
		Project 		project;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterfacesPanel));
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			System.Windows.Forms.ListViewGroup lsi941PGroup = new System.Windows.Forms.ListViewGroup("ЛИР-941P", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup lsi940PGroup = new System.Windows.Forms.ListViewGroup("ЛИР-940P", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup lsi530Group = new System.Windows.Forms.ListViewGroup("ЛИР-530, 520, 510", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup lsi915Group = new System.Windows.Forms.ListViewGroup("ЛИР-916, 915", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup lsi917Group = new System.Windows.Forms.ListViewGroup("ЛИР-917", System.Windows.Forms.HorizontalAlignment.Left);
			this.projectBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.lstInterfaces = new System.Windows.Forms.ListView();
			this.cmDeviceList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmAddDevItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cmRemoveDevItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imgInterfaces = new System.Windows.Forms.ImageList(this.components);
			this.tlpMainAndPanel = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.projectBar)).BeginInit();
			this.cmDeviceList.SuspendLayout();
			this.tlpMainAndPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// projectBar
			// 
			appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			appearance1.ForeColor = System.Drawing.Color.White;
			this.projectBar.Appearance = appearance1;
			this.projectBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.projectBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.projectBar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
			                                               ((byte)(204)));
			ultraExplorerBarItem2.Key = "AddDevice";
			appearance2.Image = resources.GetObject("appearance2.Image");
			ultraExplorerBarItem2.Settings.AppearancesSmall.Appearance = appearance2;
			ultraExplorerBarItem2.Settings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarItem2.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem2.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarItem2.Text = "Добавить интерфейс";
			ultraExplorerBarItem3.Key = "RemoveDevice";
			appearance3.Image = resources.GetObject("appearance3.Image");
			ultraExplorerBarItem3.Settings.AppearancesSmall.Appearance = appearance3;
			ultraExplorerBarItem3.Settings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarItem3.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem3.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarItem3.Text = "Удалить интерфейс";
			ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
				ultraExplorerBarItem2,
				ultraExplorerBarItem3
			});
			ultraExplorerBarGroup1.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarGroup1.ItemSettings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarGroup1.Key = "Tasks";
			ultraExplorerBarGroup1.Text = "Задачи для интерфейсов";
			ultraExplorerBarGroup2.Expanded = false;
			ultraExplorerBarGroup2.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarGroup2.ItemSettings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
			ultraExplorerBarGroup2.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarGroup2.Key = "Details";
			ultraExplorerBarGroup2.Text = "Детали";
			this.projectBar.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
				ultraExplorerBarGroup1,
				ultraExplorerBarGroup2
			});
			this.projectBar.GroupSpacing = 0;
			this.projectBar.ImageSizeSmall = new System.Drawing.Size(32, 32);
			this.projectBar.Location = new System.Drawing.Point(0, 0);
			this.projectBar.Margin = new System.Windows.Forms.Padding(0);
			this.projectBar.Name = "projectBar";
			this.projectBar.Scrollbars = Infragistics.Win.UltraWinExplorerBar.ScrollbarStyle.Automatic;
			this.projectBar.ShowDefaultContextMenu = false;
			this.projectBar.Size = new System.Drawing.Size(282, 397);
			this.projectBar.SupportThemes = false;
			this.projectBar.TabIndex = 0;
			this.projectBar.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.projectBar_ItemClick);
			// 
			// lstInterfaces
			// 
			this.lstInterfaces.BackColor = System.Drawing.Color.White;
			this.lstInterfaces.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstInterfaces.ContextMenuStrip = this.cmDeviceList;
			this.lstInterfaces.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstInterfaces.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
			                                                  ((byte)(204)));
			lsi941PGroup.Header = "ЛИР-941P";
			lsi941PGroup.Name = "LIR941P";
			lsi940PGroup.Header = "ЛИР-940P";
			lsi940PGroup.Name = "LIR940P";
			lsi530Group.Header = "ЛИР-530, 520, 510";
			lsi530Group.Name = "LIR530";
			lsi915Group.Header = "ЛИР-916, 915";
			lsi915Group.Name = "LIR915";
			lsi917Group.Header = "ЛИР-917";
			lsi917Group.Name = "LIR917";
			this.lstInterfaces.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
				lsi941PGroup,
				lsi940PGroup,
				lsi530Group,
				lsi915Group,
				lsi917Group
			});
			this.lstInterfaces.LargeImageList = this.imgInterfaces;
			this.lstInterfaces.Location = new System.Drawing.Point(285, 3);
			this.lstInterfaces.MultiSelect = false;
			this.lstInterfaces.Name = "lstInterfaces";
			this.lstInterfaces.Size = new System.Drawing.Size(308, 391);
			this.lstInterfaces.TabIndex = 1;
			this.lstInterfaces.UseCompatibleStateImageBehavior = false;
			this.lstInterfaces.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstInterfaces_MouseClick);
			this.lstInterfaces.SelectedIndexChanged += new System.EventHandler(this.lstInterfaces_SelectedIndexChanged);
			this.lstInterfaces.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstInterfaces_KeyDown);
			// 
			// cmDeviceList
			// 
			this.cmDeviceList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
			                                                 ((byte)(204)));
			this.cmDeviceList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmAddDevItem,
				this.cmRemoveDevItem
			});
			this.cmDeviceList.Name = "cmDeviceList";
			this.cmDeviceList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.cmDeviceList.ShowImageMargin = false;
			this.cmDeviceList.Size = new System.Drawing.Size(168, 48);
			this.cmDeviceList.Opening += new System.ComponentModel.CancelEventHandler(this.cmDeviceList_Opening);
			// 
			// cmAddDevItem
			// 
			this.cmAddDevItem.Name = "cmAddDevItem";
			this.cmAddDevItem.Size = new System.Drawing.Size(167, 22);
			this.cmAddDevItem.Text = "Добавить интерфейс";
			this.cmAddDevItem.Click += new System.EventHandler(this.cmAddDevItem_Click);
			// 
			// cmRemoveDevItem
			// 
			this.cmRemoveDevItem.Name = "cmRemoveDevItem";
			this.cmRemoveDevItem.Size = new System.Drawing.Size(167, 22);
			this.cmRemoveDevItem.Text = "Удалить интерфейс";
			this.cmRemoveDevItem.Click += new System.EventHandler(this.cmRemoveDevItem_Click);
			// 
			// imgInterfaces
			// 
			this.imgInterfaces.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgInterfaces.ImageStream")));
			this.imgInterfaces.TransparentColor = System.Drawing.Color.Black;
			this.imgInterfaces.Images.SetKeyName(0, "pci_interface.png");
			this.imgInterfaces.Images.SetKeyName(1, "pci_interface.png");
			this.imgInterfaces.Images.SetKeyName(2, "output_interface.png");
			this.imgInterfaces.Images.SetKeyName(3, "com_interface.png");
			this.imgInterfaces.Images.SetKeyName(4, "usb_interface.png");
			// 
			// tlpMainAndPanel
			// 
			this.tlpMainAndPanel.ColumnCount = 2;
			this.tlpMainAndPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpMainAndPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMainAndPanel.Controls.Add(this.projectBar, 0, 0);
			this.tlpMainAndPanel.Controls.Add(this.lstInterfaces, 1, 0);
			this.tlpMainAndPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMainAndPanel.Location = new System.Drawing.Point(0, 0);
			this.tlpMainAndPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tlpMainAndPanel.Name = "tlpMainAndPanel";
			this.tlpMainAndPanel.RowCount = 1;
			this.tlpMainAndPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMainAndPanel.Size = new System.Drawing.Size(596, 397);
			this.tlpMainAndPanel.TabIndex = 2;
			// 
			// InterfacesPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			this.Controls.Add(this.tlpMainAndPanel);
			this.Name = "InterfacesPanel";
			this.Size = new System.Drawing.Size(596, 397);
			((System.ComponentModel.ISupportInitialize)(this.projectBar)).EndInit();
			this.cmDeviceList.ResumeLayout(false);
			this.tlpMainAndPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		public InterfacesPanel(Project project)
		{
			InitializeComponent();
			this.project = project;
			// Runs only after the field is set, because it reads the project's names and location.
			RefreshProjectInfo();
			// The remove button stays hidden until an item is selected.
			MakeOptionalItemsVisible(false);
			project.ProjectClosed += project_ProjectClosed;
			project.InterfaceAdded += project_InterfaceAdded;
			project.InterfaceRemoved += project_InterfaceRemoved;
		}
		/// <summary>
		/// Picks the image index and group by position, so cases 0 to 4 must match the order of
		/// groups added in InitializeComponent. An unknown type returns null, and the caller then
		/// adds nothing. The empty second subitem becomes a separator in Details. For example, a
		/// lir915 at 9600 baud gives 9600 / 1000.0 = 9.6, shown as "Скорость: 9.6 Кбит/с".
		/// </summary>
		private ListViewItem MakeItemForList(IInterface ifc)
		{
			ListViewItem item = null;
			switch (ifc.Type)
			{
				case "lir941p": 
					item = new ListViewItem("ЛИР-941P PCI" + ifc.Address, 0, lstInterfaces.Groups[0]);
					item.SubItems.Add("");
					item.SubItems.Add("Номер: " + ifc.Address);
					break;
				case "lir940p": 
					item = new ListViewItem("ЛИР-940P PCI" + ifc.Address, 1, lstInterfaces.Groups[1]);
					item.SubItems.Add("");
					item.SubItems.Add("Номер: " + ifc.Address);
					break;
				case "lir530": 
					item = new ListViewItem("ЛИР-530, 520, 510 COM" + ifc.Address, 2, lstInterfaces.Groups[2]);
					item.SubItems.Add("");
					item.SubItems.Add("Порт: COM" + ifc.Address);
					item.SubItems.Add("Скорость: 9.6 Кбит/с");
					break;
				case "lir915": 
					Lir915Interface lir915 = ifc as Lir915Interface;
					item = new ListViewItem("ЛИР-916, 915 COM" + lir915.Address, 3, lstInterfaces.Groups[3]);
					item.SubItems.Add("");
					item.SubItems.Add("Порт: COM" + lir915.Address);
					item.SubItems.Add("Скорость: " + (lir915.BaudRate/1000.0).ToString("#.0") + " Кбит/с");
					item.SubItems.Add("Протокол: " + lir915.Protocol);
					break;
				case "lir917": 
					item = new ListViewItem("ЛИР-917/17И USB" + ifc.Address, 4, lstInterfaces.Groups[4]);
					item.SubItems.Add("");
					item.SubItems.Add("Номер: " + ifc.Address);
					break;
			}
			// The Tag is the only link from a list row back to its interface object.
			if (item != null)
				item.Tag = ifc;
			return item;
		}
		
		/// <summary>
		/// Removes nothing from the list itself; the row goes away in project_InterfaceRemoved.
		/// </summary>
		void OnRemoveInterface(ListViewItem item)
		{
			IInterface ifc = item.Tag as IInterface;
			project.RemoveInterface(ifc);
		}
		
		void	OnAddInterface()
		{
			project.AddInterface();
		}
		
		void OnOpenDeviceWindow(ListViewItem item)
		{
			IInterface ifc = item.Tag as IInterface;
			project.OpenInterfacePanel(ifc);
		}

		void project_InterfaceAdded(Project project, IInterface addedInterface)
		{
			ListViewItem item = MakeItemForList(addedInterface);
			if (item != null)
			{
				lstInterfaces.BeginUpdate();
				lstInterfaces.Items.Add(item);
				lstInterfaces.EndUpdate();
			}
		}
		void project_InterfaceRemoved(Project project, IInterface removedInterface)
		{
			ListViewItem deletingItem = null;
			// Matches by reference against the Tag set in MakeItemForList and stops at the first
			// match. If nothing matches, the list is left unchanged.
			foreach (ListViewItem item in lstInterfaces.Items)
				if (item.Tag == removedInterface)
				{
					deletingItem = item;
					break;
				}
			if (deletingItem != null) {
				lstInterfaces.BeginUpdate();
				lstInterfaces.Items.Remove(deletingItem);
				lstInterfaces.EndUpdate();
			}
		}
		/// <summary>
		/// Empties the list and hides the remove button, since no interface can be selected after
		/// the project closes.
		/// </summary>
		void project_ProjectClosed(object sender, EventArgs e)
		{
			lstInterfaces.Items.Clear();
			MakeOptionalItemsVisible(false);
		}
		
		/// <summary>
		/// SubItems[0] is the item's own label, so Details starts with the interface name, followed
		/// by its detail lines. Each empty subitem becomes a separator. A selection also opens the
		/// interface's panel.
		/// </summary>
		void lstInterfaces_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This is the same collection that is cleared below, so the adds land in the refilled
			// Details group.
			UltraExplorerBarItemsCollection items = projectBar.Groups["Details"].Items;
			
			projectBar.BeginUpdate();
			if (lstInterfaces.SelectedItems.Count > 0)
			{
				ListViewItem item = lstInterfaces.SelectedItems[0];
				projectBar.Groups["Details"].Items.Clear();
				foreach (ListViewItem.ListViewSubItem subI in item.SubItems) {
					if (subI.Text == String.Empty) {
						items.Add(UltraExplorerBarExtensions.Separator);
					} else {
						items.Add(subI.Name, subI.Text);
					}
				}
				MakeOptionalItemsVisible(true);
				OnOpenDeviceWindow(lstInterfaces.SelectedItems[0]);
			}
			else
			{
				RefreshProjectInfo();
				MakeOptionalItemsVisible(false);
			}
			projectBar.EndUpdate();
		}

		void projectBar_ItemClick(object sender, ItemEventArgs e)
		{
			// RemoveDevice can be clicked only while it is visible, which MakeOptionalItemsVisible
			// ties to having a selection.
			string cmdId = e.Item.Key;
			if (cmdId == "AddDevice")
				OnAddInterface();
			else
			if (cmdId == "RemoveDevice") {
				OnRemoveInterface(lstInterfaces.SelectedItems[0]);
			}
		}
		
		/// <summary>
		/// Hides the remove entry when nothing is selected, so the click handler always has a
		/// SelectedItems[0].
		/// </summary>
		void cmDeviceList_Opening(object sender, CancelEventArgs e)
		{
			bool visible = lstInterfaces.SelectedItems.Count != 0;
			cmRemoveDevItem.Visible = visible;
		}
		
		void cmAddDevItem_Click(object sender, EventArgs e)
		{
			OnAddInterface();
		}
		void cmRemoveDevItem_Click(object sender, EventArgs e)
		{
			OnRemoveInterface(lstInterfaces.SelectedItems[0]);
		}
		
		/// <summary>
		/// Clicking an item that is already selected does not change the selection, so the
		/// selection handler is rerun here to reopen its panel.
		/// </summary>
		void lstInterfaces_MouseClick(object sender, MouseEventArgs e)
		{
			if (lstInterfaces.SelectedItems.Count != 0)
			{
				lstInterfaces_SelectedIndexChanged(sender, null);
			}
		}

		void lstInterfaces_KeyDown(object sender, KeyEventArgs e)
		{
			// Both Delete and Backspace remove the selected interface.
			if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
			{
				if (lstInterfaces.SelectedItems.Count != 0)
				{
					OnRemoveInterface(lstInterfaces.SelectedItems[0]);
				}
			}
		}

		public void RefreshProjectInfo()
		{
			projectBar.Groups["Details"].Items.Clear();
			projectBar.Groups["Details"].Items.Add("Desc", "Проект " + project.ProductName);
			projectBar.Groups["Details"].Items.Add(UltraExplorerBarExtensions.Separator);
			projectBar.Groups["Details"].Items.Add("Name", "Название: " + project.ProjectName);
			// An empty location is shown as "нет".
			projectBar.Groups["Details"].Items.Add("Location", "Размещение: " + (project.ProjectLocation == string.Empty ? "нет" : project.ProjectLocation));
		}
		
		private void MakeOptionalItemsVisible(bool visible)
		{
			projectBar.Groups["Tasks"].Items["RemoveDevice"].Visible = visible;
		}
	}
}
