/*
 * Provides a LirPanel for one ЛИР-941P interface board that lists its encoders, adds new ones and
 * removes them, and opens a reading window for each. Every encoder, whether loaded at construction
 * or created through the shared add dialog, goes through AddEncoder. AddEncoder runs the board's
 * setup command and lists the encoder only if that succeeds. Each list item carries its IEncoder
 * in Tag, which RemoveEncoder and OpenEncoderWindow read back. Removal notifies subscribers
 * through EncoderRemoved, so open reading windows can react.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir941P;
using Infragistics.Win.UltraWinExplorerBar;

namespace OBLEMEX.Skif
{

    public class Lir941PPanel : LirPanel
    {
        private IContainer components;
        /// <summary>
        /// One dialog instance is created by the static constructor and shared by every panel of
        /// this type, so its state carries over between uses.
        /// </summary>
        private static AddLir941PEncoderDialog addDialog;

        static Lir941PPanel()
        {
            addDialog = new AddLir941PEncoderDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lir941PPanel));
            this.SuspendLayout();
            // 
            // LIR941PWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 450);
            this.MinimumSize = new System.Drawing.Size(450, 450);
            this.Name = "LIR941PWindow";
            this.Text = "Абсолютная плата";
            this.ResumeLayout(false);

        }

        public Lir941PPanel(IInterface ifc)
            : base(ifc)
        {
            InitializeComponent();
            // An interface with no encoders skips loading entirely, and the panel starts with an
            // empty list.
            if( ifc.Count != 0 )
            {
                LoadEncoders();
            }
            
            MakeOptionalItemsVisible(false);
            ShowDefaultInfo();
        }

        private void LoadEncoders()
        {
            foreach( IEncoder enc in Interface )
            {
                // Each existing encoder gets the setup command again, and one that fails shows a
                // message and is left out of the list.
                AddEncoder(enc);
            }
        }
            

        private ListViewItem MakeItemForList(OBLEMEX.Interfaces.Common.IEncoder encoder)
        {
            OBLEMEX.Interfaces.Lir941P.Lir941PEncoder lirEncoder = encoder as Lir941PEncoder;

            // Worked example: PauseRate 66 gives 66 / 33 = 2.00, shown with the microsecond label.
            decimal pauseInMks = Math.Round((decimal) lirEncoder.PauseRate / 33, 2);
            // Worked example: ClockRate 15 gives 16500 / 16 = 1031.25, and decimal Math.Round
            // rounds half to even, giving 1031.2.
            decimal clockRate = Math.Round(16500m / (lirEncoder.ClockRate + 1), 1);
            string controlLetter;

            string externalSource = "нет";
            string transmissionMode = "обычный";
            // Control is read as a bit set: bit 2 selects continuous or single polling, and bit
            // 128 switches the SSI mode text.
            if ((((int)lirEncoder.Control) & 2) != 0)
            {
                controlLetter = "непрерывный";
            }
            else
            {
                controlLetter = "однократный";
            }

            if ((((int)lirEncoder.Control) & 128) != 0)
            {
                transmissionMode = "16-ти разрядный абс. датчик";
            }

            // Only the first set bit among 4, 8, 16 and 32 is reported, checked in that order. For
            // example, Control = 12 (4 | 8) shows "1". With none of them set, the text stays
            // "нет".
            if ((((int)lirEncoder.Control) & 4) != 0)
            {
                externalSource = "1";
            }
            else if ((((int)lirEncoder.Control) & 8) != 0)
            {
                externalSource = "2";
            }
            else if ((((int)lirEncoder.Control) & 16) != 0)
            {
                externalSource = "3";
            }
            else if ((((int)lirEncoder.Control) & 32) != 0)
            {
                externalSource = "4";
            }

            ListViewItem encItem;
            if (encoder.EncoderType == EncoderType.Angular)
            {
                // The image index and group follow the encoder type: 1 and the angular group,
                // otherwise 0 and the linear group.
                encItem = new ListViewItem( "Угловой преобразователь " + encoder.Address, 1, lstEncoders.Groups["AngularEncoders"]);
            }
            else
            {
                encItem = new ListViewItem( "Линейный преобразователь " + encoder.Address, 0, lstEncoders.Groups["LinearEncoders"]);
            }
            // The empty and single-space sub-items act as spacers, so the detail lines keep fixed
            // positions (numbered in the trailing comments).
            encItem.SubItems.Add(""); // 1
            encItem.SubItems.Add("Дискретность: " + encoder.Discontinuity); // 2
            encItem.SubItems.Add("Разъем платы: " + encoder.Address); // 3
            encItem.SubItems.Add("Тип преобразователя: " + ((encoder.EncoderType == OBLEMEX.Interfaces.Common.EncoderType.Angular) ? "угловой" : "линейный")); // 4
            encItem.SubItems.Add(" "); // 5
            encItem.SubItems.Add("Скорость: " + clockRate + " кГц" ); // 6
            encItem.SubItems.Add("Разрядность: " + lirEncoder.Capacity); // 7
            encItem.SubItems.Add("Пауза: " + pauseInMks + " мкс"); // 8
            encItem.SubItems.Add(" "); // 9
            encItem.SubItems.Add("Режим SSI: " + transmissionMode); // 10
            encItem.SubItems.Add("Внешний сигнал: " + externalSource);
            encItem.SubItems.Add("Опрос: " + controlLetter);

            // Tag is the link back to the encoder for removal and for opening its window.
            encItem.Tag = encoder;
            return encItem;
        }

        private bool AddEncoder( IEncoder encoder )
        {
            bool result = false;
            // The item is added only when the board accepts the setup for this address (result OK);
            // otherwise the user is told and nothing is listed.
            int ret = Interface.ExecuteCommand(Lir941PInterface.SetupCommandKey, encoder.Address);
            if( ret == Status.OK  )
            {
                var encItem = MakeItemForList( encoder );
                lstEncoders.BeginUpdate();
                lstEncoders.Items.Add(encItem);                
                lstEncoders.EndUpdate();
                result = true;
            }
            else
            {
                MessageBox.Show(this, "Не удалось настроить PCI-плату. Попробуйте снова.",
                                this.ProductName + " - Сбой при настройке", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            // CreateEncoder uses a false result to reopen the add dialog.
            return result;
        }

        protected override void CreateEncoder()
        {
            if (addDialog.ShowDialog(this) == DialogResult.OK)
            {
                string encoderType = addDialog.EncoderToAdd;
                try
                {
                    IEncoder encoder = Interface.CreateEncoder(encoderType);
                    if(!AddEncoder( encoder ))
                    {
                        // Each failed setup reopens the dialog, and this repeats until the user
                        // cancels or an encoder is set up.
                        CreateEncoder();
                    }
                }
                catch (InitializationException ex)
                {
                    MessageBox.Show(this, ex.Message,
                                this.ProductName + " - Сбой при инициализации", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                }
            }
        }

        protected override void RemoveEncoder(ListViewItem item)
        {
            if (MessageBox.Show(this, "Удаление преобразователя приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить данный преобразователь?", this.ProductName + " - Удаление преобразователя", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                IEncoder encoder = item.Tag as IEncoder;
                // The encoder is removed from the interface and subscribers are notified before
                // the row is dropped, so linked windows close while the item still exists.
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
            var ledWindow = new Lir941PLed(encoder.CreateView(Lir941PEncoder.AbsolutePointKey));
            // The window listens for encoder removal while open. Unsubscribing on close keeps
            // closed windows from being referenced or called by later removals.
            EncoderRemoved += ledWindow.OnEncoderRemove;
            ledWindow.FormClosed += delegate { EncoderRemoved -= ledWindow.OnEncoderRemove; };
            ledWindow.Show();
        }

        protected override void ShowDefaultInfo()
        {
            // The group is cleared first, so repeated calls do not stack duplicate detail items.
            ebPanel.Groups["Details"].Items.Clear();
            ebPanel.Groups["Details"].Items.Add("Name", "ЛИР-941P");
            ebPanel.Groups["Details"].Items.Add(UltraExplorerBarExtensions.Separator);
            ebPanel.Groups["Details"].Items.Add("Details", "Номер: " + Interface.Address);
        }
    }
}
