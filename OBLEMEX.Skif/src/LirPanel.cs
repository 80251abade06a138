/*
 * Base panel for one interface: a task bar on the left and that interface's encoders on the right,
 * grouped as linear and angular. Subclasses supply creating, removing and opening encoders and the
 * default details. The task bar, the context menu, the Delete key and item activation all route to
 * those abstract methods, passing the first selected list item. Selecting a row copies its
 * subitems into the Details group, and disposing the panel raises EncoderRemoved for every encoder
 * of the interface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Панель интерфейса: список его преобразователей и панель задач и деталей слева, которая
	/// следует за выбором. Наследники создают, удаляют и открывают преобразователи.
	/// </summary>
	public abstract class LirPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		protected UltraExplorerBar ebPanel;
		protected System.Windows.Forms.ListView lstEncoders;
		protected System.Windows.Forms.ContextMenuStrip cmsEncoders;
		private System.Windows.Forms.ToolStripMenuItem mnuAddEncoder;
		private System.Windows.Forms.ToolStripMenuItem mnuRemoveEncoder;
		private System.Windows.Forms.ToolStripMenuItem mnuOpenEncoder;
		private System.Windows.Forms.ImageList imgEncoders;
		private System.Windows.Forms.TableLayoutPanel tlpMainAndPanel;

		/// <summary>
		/// Интерфейс, преобразователи которого показывает панель.
		/// </summary>
		public IInterface Interface { get; private set; }

		/// <summary>
		/// Происходит при удалении преобразователя; окна индикации закрываются по нему.
		/// </summary>
		public event EncoderRemoveHandler EncoderRemoved;

		protected LirPanel(IInterface ifc)
		{
			Interface = ifc;
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			System.Windows.Forms.ListViewGroup lsiLinearGroup = new System.Windows.Forms.ListViewGroup("Линейные преобразователи", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup lsiAngularGroup = new System.Windows.Forms.ListViewGroup("Угловые преобразователи", System.Windows.Forms.HorizontalAlignment.Left);
			this.ebPanel = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.lstEncoders = new System.Windows.Forms.ListView();
			this.cmsEncoders = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuAddEncoder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveEncoder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpenEncoder = new System.Windows.Forms.ToolStripMenuItem();
			this.imgEncoders = new System.Windows.Forms.ImageList(this.components);
			this.tlpMainAndPanel = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.ebPanel)).BeginInit();
			this.cmsEncoders.SuspendLayout();
			this.tlpMainAndPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ebPanel
			// 
			appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			appearance1.ForeColor = System.Drawing.Color.White;
			this.ebPanel.Appearance = appearance1;
			this.ebPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.ebPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ebPanel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			ultraExplorerBarItem1.Key = "AddEncoder";
			appearance2.Image = Properties.Resources.add_with_back;
			ultraExplorerBarItem1.Settings.AppearancesSmall.Appearance = appearance2;
			ultraExplorerBarItem1.Text = "Добавить преобразователь";
			ultraExplorerBarItem2.Key = "RemoveEncoder";
			appearance3.Image = Properties.Resources.remove_with_back;
			ultraExplorerBarItem2.Settings.AppearancesSmall.Appearance = appearance3;
			ultraExplorerBarItem2.Text = "Удалить преобразователь";
			ultraExplorerBarItem3.Key = "OpenEncoder";
			ultraExplorerBarItem3.Text = "Открыть окно индикации";
			ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
				ultraExplorerBarItem1,
				ultraExplorerBarItem2,
				ultraExplorerBarItem3
			});
			ultraExplorerBarGroup1.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarGroup1.ItemSettings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarGroup1.Key = "Tasks";
			ultraExplorerBarGroup1.Text = "Задачи для преобразователей";
			ultraExplorerBarGroup2.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarGroup2.ItemSettings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
			ultraExplorerBarGroup2.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
			ultraExplorerBarGroup2.Key = "Details";
			ultraExplorerBarGroup2.Text = "Детали";
			this.ebPanel.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
				ultraExplorerBarGroup1,
				ultraExplorerBarGroup2
			});
			this.ebPanel.GroupSpacing = 0;
			this.ebPanel.ImageSizeSmall = new System.Drawing.Size(32, 32);
			this.ebPanel.Margin = new System.Windows.Forms.Padding(0);
			this.ebPanel.Name = "ebPanel";
			this.ebPanel.Scrollbars = Infragistics.Win.UltraWinExplorerBar.ScrollbarStyle.Automatic;
			this.ebPanel.ShowDefaultContextMenu = false;
			this.ebPanel.Size = new System.Drawing.Size(282, 397);
			this.ebPanel.SupportThemes = false;
			this.ebPanel.TabIndex = 0;
			this.ebPanel.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.OnPanelItemClick);
			// 
			// lstEncoders
			// 
			this.lstEncoders.BackColor = System.Drawing.Color.White;
			this.lstEncoders.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstEncoders.ContextMenuStrip = this.cmsEncoders;
			this.lstEncoders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstEncoders.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			lsiLinearGroup.Name = "LinearEncoders";
			lsiAngularGroup.Name = "AngularEncoders";
			this.lstEncoders.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
				lsiLinearGroup,
				lsiAngularGroup
			});
			this.lstEncoders.LargeImageList = this.imgEncoders;
			this.lstEncoders.MultiSelect = false;
			this.lstEncoders.Name = "lstEncoders";
			this.lstEncoders.TabIndex = 1;
			this.lstEncoders.UseCompatibleStateImageBehavior = false;
			this.lstEncoders.SelectedIndexChanged += new System.EventHandler(this.lstEncoders_SelectedIndexChanged);
			this.lstEncoders.ItemActivate += new System.EventHandler(this.lstEncoders_ItemActivate);
			this.lstEncoders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstEncoders_KeyDown);
			// 
			// cmsEncoders
			// 
			this.cmsEncoders.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cmsEncoders.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuAddEncoder,
				this.mnuRemoveEncoder,
				this.mnuOpenEncoder
			});
			this.cmsEncoders.Name = "cmsEncoders";
			this.cmsEncoders.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.cmsEncoders.ShowImageMargin = false;
			this.cmsEncoders.Opening += new System.ComponentModel.CancelEventHandler(this.OnEncoderMenuOpening);
			// 
			// mnuAddEncoder
			// 
			this.mnuAddEncoder.Name = "mnuAddEncoder";
			this.mnuAddEncoder.Text = "Добавить преобразователь";
			this.mnuAddEncoder.Click += new System.EventHandler(this.mnuAddEncoder_Click);
			// 
			// mnuRemoveEncoder
			// 
			this.mnuRemoveEncoder.Name = "mnuRemoveEncoder";
			this.mnuRemoveEncoder.Text = "Удалить преобразователь";
			this.mnuRemoveEncoder.Click += new System.EventHandler(this.mnuRemoveEncoder_Click);
			// 
			// mnuOpenEncoder
			// 
			this.mnuOpenEncoder.Name = "mnuOpenEncoder";
			this.mnuOpenEncoder.Text = "Открыть окно индикации";
			this.mnuOpenEncoder.Click += new System.EventHandler(this.mnuOpenEncoder_Click);
			// 
			// imgEncoders: 0 - линейный, 1 - угловой
			// 
			this.imgEncoders.ImageSize = new System.Drawing.Size(32, 32);
			this.imgEncoders.Images.Add(new System.Drawing.Bitmap(32, 32));
			this.imgEncoders.Images.Add(new System.Drawing.Bitmap(32, 32));
			// 
			// tlpMainAndPanel
			// 
			this.tlpMainAndPanel.ColumnCount = 2;
			this.tlpMainAndPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpMainAndPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMainAndPanel.Controls.Add(this.ebPanel, 0, 0);
			this.tlpMainAndPanel.Controls.Add(this.lstEncoders, 1, 0);
			this.tlpMainAndPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMainAndPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tlpMainAndPanel.Name = "tlpMainAndPanel";
			this.tlpMainAndPanel.RowCount = 1;
			this.tlpMainAndPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMainAndPanel.TabIndex = 2;
			// 
			// LirPanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			this.Controls.Add(this.tlpMainAndPanel);
			((System.ComponentModel.ISupportInitialize)(this.ebPanel)).EndInit();
			this.cmsEncoders.ResumeLayout(false);
			this.tlpMainAndPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Панель закрывается вместе со своим интерфейсом: окна индикации его преобразователей
		/// закрываются тоже.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Raises EncoderRemoved for each encoder still on the interface, so subscribers
				// treat it as a removal before the panel goes away.
				foreach (IEncoder encoder in Interface)
					NotifyAboutRemove(encoder);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected void NotifyAboutRemove(IEncoder encoder)
		{
			if (EncoderRemoved != null)
				EncoderRemoved(encoder);
		}

		protected abstract void CreateEncoder();
		protected abstract void RemoveEncoder(ListViewItem item);
		protected abstract void OpenEncoderWindow(ListViewItem item);
		protected abstract void ShowDefaultInfo();

		/// <summary>
		/// Пункты, которым нужен выбранный преобразователь, видны только при выборе.
		/// </summary>
		protected virtual void MakeOptionalItemsVisible(bool visible)
		{
			// These keys must match the ones set in InitializeComponent and compared in
			// OnPanelItemClick.
			ebPanel.Groups["Tasks"].Items["RemoveEncoder"].Visible = visible;
			ebPanel.Groups["Tasks"].Items["OpenEncoder"].Visible = visible;
		}

		protected virtual void OnPanelItemClick(object sender, ItemEventArgs e)
		{
			string key = e.Item.Key;
			// Remove and Open read the first selected item without a check; they rely on
			// MakeOptionalItemsVisible hiding those items while nothing is selected.
			if (key == "AddEncoder")
				CreateEncoder();
			else if (key == "RemoveEncoder")
				RemoveEncoder(lstEncoders.SelectedItems[0]);
			else if (key == "OpenEncoder")
				OpenEncoderWindow(lstEncoders.SelectedItems[0]);
		}

		protected virtual void OnEncoderMenuOpening(object sender, CancelEventArgs e)
		{
			// Remove and Open are hidden when nothing is selected, because their handlers read
			// SelectedItems[0].
			bool visible = lstEncoders.SelectedItems.Count != 0;
			mnuRemoveEncoder.Visible = visible;
			mnuOpenEncoder.Visible = visible;
		}

		/// <summary>
		/// Детали показывают подпункты выбранной строки, пустой подпункт - разделитель.
		/// </summary>
		void lstEncoders_SelectedIndexChanged(object sender, EventArgs e)
		{
			UltraExplorerBarItemsCollection items = ebPanel.Groups["Details"].Items;

			// BeginUpdate and EndUpdate keep the bar from repainting after each added item; it
			// repaints once at the end.
			ebPanel.BeginUpdate();
			// With MultiSelect off, at most one item is selected.
			if (lstEncoders.SelectedItems.Count > 0)
			{
				items.Clear();
				// The first subitem is the item itself, so the row's own text heads the Details
				// group.
				foreach (ListViewItem.ListViewSubItem subI in lstEncoders.SelectedItems[0].SubItems)
				{
					if (subI.Text == String.Empty)
						items.Add(UltraExplorerBarExtensions.Separator);
					else
						items.Add(subI.Name, subI.Text);
				}
				MakeOptionalItemsVisible(true);
			}
			else
			{
				// With no selection, Details is not cleared here; ShowDefaultInfo decides what it
				// holds.
				ShowDefaultInfo();
				MakeOptionalItemsVisible(false);
			}
			ebPanel.EndUpdate();
		}

		void lstEncoders_ItemActivate(object sender, EventArgs e)
		{
			if (lstEncoders.SelectedItems.Count != 0)
				OpenEncoderWindow(lstEncoders.SelectedItems[0]);
		}

		void lstEncoders_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && lstEncoders.SelectedItems.Count != 0)
				RemoveEncoder(lstEncoders.SelectedItems[0]);
		}

		void mnuAddEncoder_Click(object sender, EventArgs e)
		{
			CreateEncoder();
		}

		void mnuRemoveEncoder_Click(object sender, EventArgs e)
		{
			RemoveEncoder(lstEncoders.SelectedItems[0]);
		}

		void mnuOpenEncoder_Click(object sender, EventArgs e)
		{
			OpenEncoderWindow(lstEncoders.SelectedItems[0]);
		}
	}
}
