/*
 * Shows a modal picker for a hardware event: the tree lists the ЛИР-941Р and ЛИР-940Р boards that
 * LirFramework.Current.FindAll returns, and choosing a board fills the signal-type and address
 * boxes for it. OnShown rebuilds the tree, the AfterSelect handler stores the chosen board and
 * calls SetupSignalProperties, and the accept and cancel buttons set DialogResult. After an OK
 * result the caller reads SelectedInterface, SignalType and SignalAddress, which take their values
 * from the stored board and from the two combo boxes as they stand when read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using OBLEMEX.Interfaces.Common;
using OBLEMEX.Framework;

namespace OBLEMEX.Skif
{
    /// <summary>
    /// Класс, представляющий окно выбора события.
    /// </summary>
    public class EventSelectDialog : Form
    {
        /// <summary>
        /// Класс, представляющий элемент выбора типа сигнала.
        /// </summary>
        private class SignalTypeItem
        {
            /// <summary>
            /// Возвращает или устанавливает тип сигнала.
            /// </summary>
            public int Type { get; set; }
            /// <summary>
            /// Возвращает или устанавливает описание типа сигнала.
            /// </summary>
            public string Description { get; set; }
            /// <summary>
            /// Возвращает строковое представление класса.
            /// </summary>
            /// <returns>Описание типа сигнала.</returns>
            public override string ToString()
            {
                // The combo box displays items through ToString, so the user sees the description
                // while SignalType reads back the numeric Type of the same object.
                return Description;
            }
        }
        
        /// <summary>
        /// Создает объект класса.
        /// </summary>
        public EventSelectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Возникает при отображении окна диалога.
        /// </summary>
        /// <param name="e">Параметры события.</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FillEventTree();
            // The signal box and the accept button stay disabled until a board node is chosen in
            // the tree.
            gbSignalProperties.Enabled = false;
            sbtnAccept.Enabled = false;
        }

        /// <summary>
        /// Заполняет дерево интерфейсов, поддерживающих события.
        /// </summary>
        private void FillEventTree()
        {
            // Cleared first so a dialog shown again does not list boards twice; BeginUpdate and
            // EndUpdate bracket the adds to hold off repainting.
            tvInterfaces.Nodes.Clear();
            tvInterfaces.BeginUpdate();
            // A group node is added only when its list is non-empty, so each level-1 node is a
            // board whose Tag holds its IInterface; two boards at addresses 1 and 2 give one group
            // with children "Плата номер 1" and "Плата номер 2".
            List<IInterface> lir941p = LirFramework.Current.FindAll("lir941p");
            if (lir941p.Count != 0)
            {
                tvInterfaces.Nodes.Add("lir941p", "PCI-платы ЛИР-941Р");
                foreach (IInterface ifc in lir941p)
                {
                    string text = "Плата номер " + ifc.Address;
                    TreeNode interfaceNode = new TreeNode(text);
                    interfaceNode.Tag = ifc;
                    // The child goes under the group looked up by the key given to Nodes.Add, the
                    // same type string used for the search.
                    tvInterfaces.Nodes["lir941p"].Nodes.Add(interfaceNode);
                }
            }

            List<IInterface> lir940p = LirFramework.Current.FindAll("lir940p");
            if (lir940p.Count != 0)
            {
                tvInterfaces.Nodes.Add("lir940p", "PCI-платы ЛИР-940Р");
                foreach (IInterface ifc in lir940p)
                {
                    string text = "Плата номер " + ifc.Address;
                    TreeNode interfaceNode = new TreeNode(text);
                    interfaceNode.Tag = ifc;
                    tvInterfaces.Nodes["lir940p"].Nodes.Add(interfaceNode);
                }
            }
            tvInterfaces.EndUpdate();
            // Expanded so the boards are visible without opening the groups.
            tvInterfaces.ExpandAll();
        }

        /// <summary>
        /// Обрабатывает событие AfterSelect элемента управления TreeView.
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Параметры события.</param>
        private void tvInterfaces_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Level 0 nodes are the board-type groups; only level 1 nodes carry an interface, so
            // only they enable the signal box and accept.
            bool canInputSignal = e.Node.Level == 1;
            if (canInputSignal)
            {
                IInterface ifc = e.Node.Tag as IInterface;
                // Kept because the public properties are read after the dialog closes; choosing a
                // group node afterwards disables accept but leaves the last board stored.
                selectedInterface = ifc;
                SetupSignalProperties(ifc);
            }
            gbSignalProperties.Enabled = canInputSignal;
            sbtnAccept.Enabled = canInputSignal;
        }

        /// <summary>
        /// Настраивает пользовательский интерфейс в соответствии с типом интерфейса.
        /// </summary>
        /// <param name="ifc">Интерфейс, с которым работает пользователь.</param>
        private void SetupSignalProperties(IInterface ifc)
        {
            // Both boxes are emptied so entries from a previously chosen board do not stay.
            cmbSignalType.Items.Clear();
            cmbSignalAddress.Items.Clear();
            // Signal codes depend on the interface type: a 940 board offers codes 5 and 3, a 941
            // board codes 1 to 4, and any other type leaves the list empty.
            if (ifc.Type == "lir940p")
            {
                cmbSignalType.Items.AddRange(new SignalTypeItem[] { 
                    new SignalTypeItem { Type = 5, Description = "Референтная метка" }, 
                    new SignalTypeItem { Type = 3, Description = "Внешний" } });
            }
            else if (ifc.Type == "lir941p")
            {
                cmbSignalType.Items.AddRange(new SignalTypeItem[] {
                    new SignalTypeItem { Type = 1, Description = "Первый внешний"},
                    new SignalTypeItem { Type = 2, Description = "Второй внешний"},
                    new SignalTypeItem { Type = 3, Description = "Третий внешний"},
                    new SignalTypeItem { Type = 4, Description = "Четвертый внешний"} });
            }
            // The interface is enumerated for its encoders, and each encoder's address becomes one
            // entry of the address box.
            foreach (IEncoder enc in ifc)
            {
                cmbSignalAddress.Items.Add(enc.Address);
            }
            // The first entries are preselected so SignalType and SignalAddress have a value even
            // if the user changes nothing; this needs both lists to hold at least one entry, since
            // index 0 of an empty combo box is out of range.
            cmbSignalType.SelectedIndex = 0;
            cmbSignalAddress.SelectedIndex = 0;
        }

        /// <summary>
        /// Null until a board node is selected in the tree.
        /// </summary>
        private IInterface selectedInterface;

        /// <summary>
        /// Возвращает выбранный интерфейс.
        /// </summary>
        public IInterface SelectedInterface
        {
            // Valid only after a level-1 node was selected; accept stays disabled until then. Kept
            // from the selection, since Mono clears SelectedNode when the dialog closes.
            get { return selectedInterface; }
        }

        /// <summary>
        /// Возвращает тип события, сигнала для выбранного интерфейса.
        /// </summary>
        public int SignalType
        {
            get
            {
                // Cast back to SignalTypeItem to reach its code; picking "Внешний" on a 940 board
                // returns 3.
                SignalTypeItem item = cmbSignalType.SelectedItem as SignalTypeItem;
                return item.Type;
            }
        }

        /// <summary>
        /// Возвращает адрес события для выбранного интерфейса.
        /// </summary>
        public int SignalAddress
        {
            get
            {
                // The box holds the encoder address values themselves, so the selected one is
                // turned back into an int by parsing its text.
                return int.Parse(cmbSignalAddress.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Обработчик события Click элемента принятия выбора.
        /// Закрывает окно диалога с результатом DialogResult.OK.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void sbtnAccept_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, assigning DialogResult closes it and becomes
            // the value ShowDialog returns.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Обработчик события Click элемента отмены выбора.
        /// Закрывает окно диалога с результатом DialogResult.Cancel.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }


        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so it is disposed only if other
            // code sets it.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires tvInterfaces.AfterSelect and both button Click events to
        /// the handlers above; the accept button is left enabled here and is disabled in OnShown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventSelectDialog));
            this.tvInterfaces = new System.Windows.Forms.TreeView();
            this.cmbSignalType = new System.Windows.Forms.ComboBox();
            this.cmbSignalAddress = new System.Windows.Forms.ComboBox();
            this.lblSignalAddressHeader = new System.Windows.Forms.Label();
            this.lblSignalTypeHeader = new System.Windows.Forms.Label();
            this.gbInterfaces = new System.Windows.Forms.GroupBox();
            this.gbSignalProperties = new System.Windows.Forms.GroupBox();
            this.sbtnAccept = new SkifButton();
            this.sbtnCancel = new SkifButton();
            this.gbInterfaces.SuspendLayout();
            this.gbSignalProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvInterfaces
            // 
            this.tvInterfaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvInterfaces.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvInterfaces.Location = new System.Drawing.Point(3, 18);
            this.tvInterfaces.Margin = new System.Windows.Forms.Padding(4);
            this.tvInterfaces.Name = "tvInterfaces";
            this.tvInterfaces.Size = new System.Drawing.Size(239, 159);
            this.tvInterfaces.TabIndex = 0;
            this.tvInterfaces.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvInterfaces_AfterSelect);
            // 
            // cmbSignalType
            // 
            this.cmbSignalType.FormattingEnabled = true;
            this.cmbSignalType.Location = new System.Drawing.Point(6, 38);
            this.cmbSignalType.Name = "cmbSignalType";
            this.cmbSignalType.Size = new System.Drawing.Size(174, 24);
            this.cmbSignalType.TabIndex = 4;
            // 
            // cmbSignalAddress
            // 
            this.cmbSignalAddress.FormattingEnabled = true;
            this.cmbSignalAddress.Location = new System.Drawing.Point(186, 38);
            this.cmbSignalAddress.Name = "cmbSignalAddress";
            this.cmbSignalAddress.Size = new System.Drawing.Size(53, 24);
            this.cmbSignalAddress.TabIndex = 5;
            // 
            // lblSignalAddressHeader
            // 
            this.lblSignalAddressHeader.AutoSize = true;
            this.lblSignalAddressHeader.Location = new System.Drawing.Point(183, 19);
            this.lblSignalAddressHeader.Name = "lblSignalAddressHeader";
            this.lblSignalAddressHeader.Size = new System.Drawing.Size(50, 16);
            this.lblSignalAddressHeader.TabIndex = 6;
            this.lblSignalAddressHeader.Text = "Адрес:";
            // 
            // lblSignalTypeHeader
            // 
            this.lblSignalTypeHeader.AutoSize = true;
            this.lblSignalTypeHeader.Location = new System.Drawing.Point(3, 19);
            this.lblSignalTypeHeader.Name = "lblSignalTypeHeader";
            this.lblSignalTypeHeader.Size = new System.Drawing.Size(33, 16);
            this.lblSignalTypeHeader.TabIndex = 7;
            this.lblSignalTypeHeader.Text = "Тип:";
            // 
            // gbInterfaces
            // 
            this.gbInterfaces.Controls.Add(this.tvInterfaces);
            this.gbInterfaces.ForeColor = System.Drawing.Color.White;
            this.gbInterfaces.Location = new System.Drawing.Point(12, 12);
            this.gbInterfaces.Name = "gbInterfaces";
            this.gbInterfaces.Size = new System.Drawing.Size(245, 180);
            this.gbInterfaces.TabIndex = 8;
            this.gbInterfaces.TabStop = false;
            this.gbInterfaces.Text = "Интерфейс:";
            // 
            // gbSignalProperties
            // 
            this.gbSignalProperties.Controls.Add(this.cmbSignalType);
            this.gbSignalProperties.Controls.Add(this.cmbSignalAddress);
            this.gbSignalProperties.Controls.Add(this.lblSignalTypeHeader);
            this.gbSignalProperties.Controls.Add(this.lblSignalAddressHeader);
            this.gbSignalProperties.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbSignalProperties.ForeColor = System.Drawing.Color.White;
            this.gbSignalProperties.Location = new System.Drawing.Point(12, 198);
            this.gbSignalProperties.Name = "gbSignalProperties";
            this.gbSignalProperties.Size = new System.Drawing.Size(245, 78);
            this.gbSignalProperties.TabIndex = 9;
            this.gbSignalProperties.TabStop = false;
            this.gbSignalProperties.Text = "Событие:";
            // 
            // sbtnAccept
            // 
            this.sbtnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbtnAccept.AutoSize = true;
            this.sbtnAccept.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnAccept.ForeColor = System.Drawing.Color.White;
            this.sbtnAccept.Location = new System.Drawing.Point(12, 286);
            this.sbtnAccept.Name = "sbtnAccept";
            this.sbtnAccept.OffColor = System.Drawing.Color.White;
            this.sbtnAccept.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnAccept.Size = new System.Drawing.Size(69, 18);
            this.sbtnAccept.TabIndex = 31;
            this.sbtnAccept.Text = "Принять";
            this.sbtnAccept.Click += new System.EventHandler(this.sbtnAccept_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnCancel.AutoSize = true;
            this.sbtnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnCancel.ForeColor = System.Drawing.Color.White;
            this.sbtnCancel.Location = new System.Drawing.Point(193, 286);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.OffColor = System.Drawing.Color.White;
            this.sbtnCancel.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnCancel.Size = new System.Drawing.Size(64, 18);
            this.sbtnCancel.TabIndex = 30;
            this.sbtnCancel.Text = "Отмена";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // EventSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(269, 313);
            this.Controls.Add(this.sbtnAccept);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.gbSignalProperties);
            this.Controls.Add(this.gbInterfaces);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выбор события";
            this.gbInterfaces.ResumeLayout(false);
            this.gbSignalProperties.ResumeLayout(false);
            this.gbSignalProperties.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private IContainer components;
        private TreeView tvInterfaces;
        private ComboBox cmbSignalType;
        private ComboBox cmbSignalAddress;
        private Label lblSignalAddressHeader;
        private Label lblSignalTypeHeader;
        private GroupBox gbSignalProperties;
        private GroupBox gbInterfaces;
        private SkifButton sbtnAccept;
        private SkifButton sbtnCancel;
    }
}
