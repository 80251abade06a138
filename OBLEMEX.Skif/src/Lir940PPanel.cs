/*
 * Lists the encoders attached to one ЛИР-940P board and fills in the LirPanel hooks to create,
 * remove and open them. Each list row stores its IEncoder in Tag, and the remove and open handlers
 * read the encoder back from there. Creating an encoder goes through one add dialog shared by
 * every panel; an initialisation failure shows an error and opens the dialog again. Removing an
 * encoder asks for confirmation, takes it off the interface and raises the removal notice before
 * the row is deleted. Encoder windows opened from here subscribe to that notice for as long as
 * they stay open.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinExplorerBar;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir940P;

namespace OBLEMEX.Skif
{
    public sealed class Lir940PPanel : LirPanel
    {
        #region Fields

        /// <summary>
        /// A static field, so one dialog instance serves every panel and every call to
        /// CreateEncoder.
        /// </summary>
        private static AddLir940PEncoderDialog addDialog;
        private IContainer components;

        #endregion

        static Lir940PPanel()
        {
            addDialog = new AddLir940PEncoderDialog();
        }

        public Lir940PPanel(IInterface ifc)
            : base(ifc)
        {
            InitializeComponent();

            // Loading is skipped when the interface holds no encoders.
            if (ifc.Count != 0)
                LoadEncoders();

            MakeOptionalItemsVisible(false);
            ShowDefaultInfo();
        }

        private void AddEncoder(IEncoder encoder)
        {
            ListViewItem item = MakeItemForList(encoder);

            // BeginUpdate/EndUpdate stop the list from redrawing while the row is inserted.
            lstEncoders.BeginUpdate();
            lstEncoders.Items.Add(item);
            lstEncoders.EndUpdate();
        }

        private void LoadEncoders()
        {
            foreach (IEncoder device in Interface)
                AddEncoder(device);
        }

        #region LirPanel Implementation

        private ListViewItem MakeItemForList(IEncoder encoder)
        {
            ListViewItem item = null;

            // Angular encoders get image 1 and the "AngularEncoders" group; all others get image 0
            // and "LinearEncoders". Example: a linear encoder at address 3 becomes "Линейный
            // преобразователь 3" with image 0.
            if (encoder.EncoderType == EncoderType.Angular)
                item = new ListViewItem("Угловой преобразователь " + encoder.Address, 1, lstEncoders.Groups["AngularEncoders"]);
            else
                item = new ListViewItem("Линейный преобразователь " + encoder.Address, 0, lstEncoders.Groups["LinearEncoders"]);

            // This blank subitem leaves the second column empty, so the details begin in the
            // third.
            item.SubItems.Add("");
            item.SubItems.Add("Дискретность: " + encoder.Discontinuity);
            item.SubItems.Add("Разъем платы: " + encoder.Address);
            item.SubItems.Add("Тип преобразователя: " + (encoder.EncoderType == EncoderType.Angular ? "угловой" : "линейный"));

            // RemoveEncoder and OpenEncoderWindow read the encoder back from Tag.
            item.Tag = encoder;

            return item;
        }

        protected override void CreateEncoder()
        {
            // On InitializationException the method calls itself and shows the dialog again, so it
            // repeats until creation succeeds or the user leaves the dialog without OK.
            if (addDialog.ShowDialog(this) == DialogResult.OK)
            {
                string encoderToAdd = addDialog.EncoderToAdd;

                try
                {
                    IEncoder encoder = Interface.CreateEncoder(encoderToAdd);
                    AddEncoder(encoder);
                }
                catch (InitializationException e)
                {
                    MessageBox.Show(this, e.Message, ProductName + " - Сбой при инициализации",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    CreateEncoder();
                }
            }
        }

        protected override void RemoveEncoder(ListViewItem item)
        {
            DialogResult result = MessageBox.Show(this,
                "Удаление преобразователя приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить данный преобразователь?",
                ProductName + " - Удаление преобразователя", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                // Order: the encoder is removed from the interface first, then subscribers such as
                // open encoder windows are notified, and only then is the row deleted.
                var deviceToRemove = item.Tag as IEncoder;
                Interface.RemoveEncoder(deviceToRemove);
                NotifyAboutRemove(deviceToRemove);

                // Mono keeps a grouped list's focus as a display position: unfocus the row first.
                item.Focused = false;
                lstEncoders.BeginUpdate();
                lstEncoders.Items.Remove(item);
                lstEncoders.EndUpdate();
            }
        }

        protected override void OpenEncoderWindow(ListViewItem item)
        {
            var deviceToOpen = item.Tag as IEncoder;

            // The new window starts on the absolute coordinate.
            var window = new Lir940PLed(deviceToOpen.CreateView(Lir940PEncoder.AbsolutePointKey));
            EncoderRemoved += window.OnEncoderRemove;
            // The handler is removed when the window closes, so the panel's event stops pointing
            // at a closed window.
            window.FormClosed += delegate { EncoderRemoved -= window.OnEncoderRemove; };
            window.Show();
        }

        protected override void ShowDefaultInfo()
        {
            // The group is cleared first so that repeated calls do not stack duplicate entries.
            ebPanel.Groups["Details"].Items.Clear();

            ebPanel.Groups["Details"].Items.Add("Name", "ЛИР-940P");
            ebPanel.Groups["Details"].Items.Add(UltraExplorerBarExtensions.Separator);
            ebPanel.Groups["Details"].Items.Add("Details", $"Номер: {Interface.Address}");
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Lir940PPanel));

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 450);
            this.MinimumSize = new System.Drawing.Size(450, 450);
            this.Name = "LIR940PWindow";
            this.Text = "Плата";

            cmsEncoders.ResumeLayout(false);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
