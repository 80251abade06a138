/*
 * Lists the encoders of one LIR-915/916 interface and adds an interface-programming task to the
 * inherited panel. Each list row carries its encoder in Tag, which the remove, LED-window and
 * programming handlers read back. New encoders come from one static add dialog whose result string
 * goes to Interface.CreateEncoder, and an initialization failure reports the error and reopens the
 * dialog. The constructor order matters: it builds the controls, attaches the task and menu items,
 * loads existing encoders, and only then hides optional items, which looks the new task item up by
 * key.
 */
namespace OBLEMEX.Skif
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using ProgramInterfaceTool;
    using OBLEMEX.Framework;
    using OBLEMEX.Interfaces.Common;
    using OBLEMEX.Interfaces.Lir915;
    using OBLEMEX.Skif.Properties;

    public sealed class Lir915Panel : LirPanel
    {
        /// <summary>
        /// One dialog instance serves every panel of this type and is reused on each CreateEncoder
        /// call rather than disposed.
        /// </summary>
        static Lir915Panel()
        {
            addDialog = new AddLir915EncoderDialog();
        }

        /// <summary>
        /// Needs mnuProgramInterface from InitializeComponent. The "ProgramInterface" key it gives
        /// the task item must match the lookups in MakeOptionalItemsVisible and OnPanelItemClick.
        /// </summary>
        private void InitializeAppearance()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Lir915Panel));

            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem programInterfaceItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            programInterfaceItem.Key = "ProgramInterface";
            programInterfaceItem.Text = "Программировать интерфейс";
            appearance1.Image = Properties.Resources.program_interface_with_back;
            programInterfaceItem.Settings.AppearancesSmall.Appearance = appearance1;
            this.ebPanel.Groups["Tasks"].Items.Add(programInterfaceItem);
            this.cmsEncoders.Items.Add(this.mnuProgramInterface);
        }

        public Lir915Panel(IInterface ifc)
            : base(ifc)
        {
            InitializeComponent();
            InitializeAppearance();

            if (ifc.Count > 0)
            {
                LoadEncoders();
            }

            MakeOptionalItemsVisible(false);
            ShowDefaultInfo();
        }

        private void LoadEncoders()
        {
            foreach (IEncoder encoder in Interface)
            {
                AddEncoder(encoder);
            }
        }

        protected override void MakeOptionalItemsVisible(bool value)
        {
            base.MakeOptionalItemsVisible(value);

            this.ebPanel.Groups["Tasks"].Items["ProgramInterface"].Visible = value;
        }

        protected override void ShowDefaultInfo()
        {
            this.ebPanel.Groups["Details"].Items.Clear();

            Lir915Interface lir915Ifc = Interface as Lir915Interface;
            // Shows the baud rate in kbit/s with one decimal in the current culture, so 19200
            // gives 19.2 and 115200 gives 115.2. The as-cast above assumes the interface is a
            // Lir915Interface.
            string ticks = (lir915Ifc.BaudRate / 1000.0).ToString("#.0");

            this.ebPanel.Groups["Details"].Items.Add("Desc", "ЛИР-916, 915");
            this.ebPanel.Groups["Details"].Items.Add(UltraExplorerBarExtensions.Separator);
            this.ebPanel.Groups["Details"].Items.Add("Port", string.Format("Порт: COM{0}", lir915Ifc.Address));
            this.ebPanel.Groups["Details"].Items.Add("Speed", "Скорость: " + ticks + " Кбит/с");
            this.ebPanel.Groups["Details"].Items.Add("Protocol", "Протокол: " + lir915Ifc.Protocol);
        }

        #region Методы работы со списком

        private ListViewItem MakeItemForList(IEncoder encoder)
        {
            ListViewItem item;
            // Lir915Enc is read below without a null check, so encoders passed here must be
            // Lir915Encoder instances.
            Lir915Encoder Lir915Enc = encoder as Lir915Encoder;

            if (encoder.EncoderType == EncoderType.Angular)
            {
                item = new ListViewItem("Угловой преобразователь " + encoder.Address, 1, this.lstEncoders.Groups["AngularEncoders"]);
            }
            else
            {
                item = new ListViewItem("Линейный преобразователь " + encoder.Address, 0, this.lstEncoders.Groups["LinearEncoders"]);
            }

            item.SubItems.Add("");
            item.SubItems.Add("Дискретность: " + encoder.Discontinuity);
            item.SubItems.Add("Сетевой адрес: " + encoder.Address);
            item.SubItems.Add("Тип преобразователя: " + (encoder.EncoderType == EncoderType.Angular ? "угловой" : "линейный"));

            // A capacity of 0 is treated as not set and its line is left out; the extended
            // capacity below follows the same rule.
            if (Lir915Enc.Capacity != 0)
            {
                item.SubItems.Add("Разрядов на оборот: " + Lir915Enc.Capacity);
            }

            if (Lir915Enc.ExtendedCapacity != 0)
            {
                item.SubItems.Add("Разрядов на кол. об.: " + Lir915Enc.ExtendedCapacity);
            }

            // RemoveEncoder, OpenEncoderWindow and ProgramInterface all get the encoder back from
            // this Tag.
            item.Tag = encoder;
            return item;
        }

        private void AddEncoder(IEncoder encoder)
        {
            ListViewItem item = MakeItemForList(encoder);

            lstEncoders.BeginUpdate();
            lstEncoders.Items.Add(item);
            lstEncoders.EndUpdate();
        }

        #endregion

        #region Методы пользовательского интерфейса

        protected override void CreateEncoder()
        {
            if (addDialog.ShowDialog(this) == DialogResult.OK)
            {
                string encoderXml = addDialog.EncoderToAdd;
                try
                {
                    IEncoder encoder = Interface.CreateEncoder(encoderXml);
                    AddEncoder(encoder);
                }
                catch (InitializationException ex)
                {
                    MessageBox.Show(this, ex.Message, this.ProductName + " - Сбой при инициализации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Reopens the dialog so the input can be corrected. Each failure nests one
                    // more call, and the chain ends when the user cancels or an encoder is
                    // created.
                    CreateEncoder();
                }
            }
        }

        protected override void RemoveEncoder(ListViewItem item)
        {
            if (MessageBox.Show(this, "Удаление преобразователя приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить данный преобразователь?", this.ProductName + " - Удаление преобразователя", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                IEncoder encoder = item.Tag as IEncoder;

                Interface.RemoveEncoder(encoder);
                NotifyAboutRemove(encoder);

                // Mono keeps a grouped list's focus as a display position: unfocus the row first.
                item.Focused = false;
                lstEncoders.BeginUpdate();
                lstEncoders.Items.Remove(item);
                lstEncoders.EndUpdate();
            }
        }

        protected override void OpenEncoderWindow(ListViewItem item)
        {
            IEncoder encoder = item.Tag as IEncoder;

            // Each call opens a new LED window on a view created with
            // Lir915Encoder.AbsolutePointKey; nothing stops several windows for one encoder.
            Lir915Led ledTool = new Lir915Led(encoder.CreateView(Lir915Encoder.AbsolutePointKey));

            EncoderRemoved += ledTool.OnEncoderRemove;
            // Unsubscribing on close keeps EncoderRemoved from holding and calling a window that
            // is already closed.
            ledTool.FormClosed += delegate { EncoderRemoved -= ledTool.OnEncoderRemove; };

            ledTool.Show();
        }

        private void ProgramInterface(ListViewItem item)
        {
            Lir915Encoder encoder = item.Tag as Lir915Encoder;
            ProgramInterface progIfc = new ProgramInterface(encoder);
            try
            {
                // Framework updating is suspended for the whole modal session. The finally block
                // resumes it and disposes the form even if the dialog throws, since a form shown
                // with ShowDialog is not disposed on close.
                LirFramework.Current.SuspendUpdating();
                progIfc.ShowDialog(this);
            }
            finally
            {
                LirFramework.Current.ResumeUpdating();
                progIfc.Dispose();
            }
        }

        #endregion

        #region Обработчики событий интерфейса

        protected override void OnPanelItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            base.OnPanelItemClick(sender, e);
            string key = e.Item.Key;

            if (key == "ProgramInterface")
            {
                // Takes the first selected row, so this path requires a selection; with none,
                // SelectedItems[0] throws.
                ProgramInterface(this.lstEncoders.SelectedItems[0]);
            }
        }

        protected override void OnEncoderMenuOpening(object sender, CancelEventArgs e)
        {
            base.OnEncoderMenuOpening(sender, e);

            // Hiding the item without a selection keeps the SelectedItems[0] lookup in
            // mnuProgramInterface_Click valid.
            this.mnuProgramInterface.Visible = this.lstEncoders.SelectedItems.Count != 0;
        }

        #endregion

        #region Обработчики событий меню

        private void mnuProgramInterface_Click(object sender, EventArgs e)
        {
            ProgramInterface(this.lstEncoders.SelectedItems[0]);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates only the extra context-menu item and sets form sizes. The list, explorer bar and
        /// encoder menu it works with come from the base panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Lir915Panel));

            this.mnuProgramInterface = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();

            this.mnuProgramInterface.Name = "mnuProgramInterface";
            this.mnuProgramInterface.Size = new System.Drawing.Size(262, 22);
            this.mnuProgramInterface.Text = "Программировать интерфейс";
            this.mnuProgramInterface.Click += new System.EventHandler(this.mnuProgramInterface_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 450);
            this.MinimumSize = new System.Drawing.Size(450, 450);
            this.Name = "LIR915Window";
            this.Text = "Сеть интерфейсов";
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStripMenuItem mnuProgramInterface;

        private static AddLir915EncoderDialog addDialog;
    }
}
