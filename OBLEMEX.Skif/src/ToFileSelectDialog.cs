/*
 * Lets the user pick which open encoder windows to record: the left tree lists the EncoderOutput
 * forms open when the dialog is shown, grouped under five fixed interface-type nodes, and the
 * arrow buttons move single windows or whole groups between the two trees. Both trees get the same
 * group nodes, keyed by type string, so a node moved either way lands under the group of the same
 * name. Accept turns the right tree into a dictionary from window title to IEncoderView, which the
 * caller reads through ToRecord after an OK result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Framework;

namespace OBLEMEX.Skif
{
    /// <summary>
    /// Group nodes are created once in the constructor and kept; ClearSubNodes and RefreshTree only
    /// replace the window nodes beneath them.
    /// </summary>
    public class ToFileSelectDialog : Form
    {
        /// <summary>
        /// Null until accept is clicked; cancel leaves whatever it held before.
        /// </summary>
        private Dictionary<string, IEncoderView> toRecord;
        private IContainer components;
        private TreeView tvEncoders;
        private TreeView tvToReadEncoders;
        private GroupBox gbEncodersForRecord;
        private GroupBox gbAvailableEncoders;
        private SkifButton sbtnAccept;
        private SkifButton sbtnCancel;
        private SkifButton sbtnToRead;
        private SkifButton sbtnNotToRead;

        /// <summary>
        /// Создает объект класса.
        /// </summary>
        public ToFileSelectDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the trees, and precede any refresh,
            // since ClearSubNodes and RefreshTree look the groups up by key.
            InitializeTopNodes();
        }

        /// <summary>
        /// Возникает при показе окна диалога.
        /// </summary>
        /// <param name="e">Параметры события.</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Filled on show rather than in the constructor so it reflects the encoder windows
            // open at that moment; the record list is cleared too, so earlier choices do not carry
            // over, and the accept button follows the emptied list.
            RefreshTree();
            SetAcceptButton();
        }

        /// <summary>
        /// Создает структуру дочерних узлов для деревьев выбора координат.
        /// </summary>
        private void InitializeTopNodes()
        {
            // The keys are the interface type strings RefreshTree uses for lookup, so every open
            // encoder window's interface Type must be one of these five to find a group.
            tvEncoders.Nodes.Add("lir941p", "ЛИР-941P");
            tvEncoders.Nodes.Add("lir940p", "ЛИР-940P");
            tvEncoders.Nodes.Add("lir915", "ЛИР-915");
            tvEncoders.Nodes.Add("lir917", "ЛИР-917");
            tvEncoders.Nodes.Add("lir530", "ЛИР-530");

            // The right tree gets identical keys so a moved node can be placed under the matching
            // group by its old parent's Name.
            tvToReadEncoders.Nodes.Add("lir941p", "ЛИР-941P");
            tvToReadEncoders.Nodes.Add("lir940p", "ЛИР-940P");
            tvToReadEncoders.Nodes.Add("lir915", "ЛИР-915");
            tvToReadEncoders.Nodes.Add("lir917", "ЛИР-917");
            tvToReadEncoders.Nodes.Add("lir530", "ЛИР-530");
        }

        /// <summary>
        /// Очищает дочерние узлы дерева.
        /// </summary>
        private void ClearSubNodes()
        {
            tvEncoders.Nodes["lir941p"].Nodes.Clear();
            tvEncoders.Nodes["lir940p"].Nodes.Clear();
            tvEncoders.Nodes["lir915"].Nodes.Clear();
            tvEncoders.Nodes["lir917"].Nodes.Clear();
            tvEncoders.Nodes["lir530"].Nodes.Clear();

            tvToReadEncoders.Nodes["lir941p"].Nodes.Clear();
            tvToReadEncoders.Nodes["lir940p"].Nodes.Clear();
            tvToReadEncoders.Nodes["lir915"].Nodes.Clear();
            tvToReadEncoders.Nodes["lir917"].Nodes.Clear();
            tvToReadEncoders.Nodes["lir530"].Nodes.Clear();
        }

        /// <summary>
        /// Добавляет форму кодового датчика в дерево.
        /// </summary>
        /// <param name="tree">Коллекция узлов, в которую добавляется форма.</param>
        /// <param name="output">Форма кодового датчика.</param>
        private void AddEncoderOutput(TreeNodeCollection tree, EncoderOutput output)
        {
            if (!tree.ContainsKey(output.Text))   // одна и та же форма добавляется только один раз
            {
                // Nodes are keyed by window title, so two windows with the same title show as one
                // node; the Tag holds the window's view, which becomes the dictionary value on
                // accept.
                tree.Add(output.Text, output.Text);
                tree[output.Text].Tag = output.View;
            }
        }

        /// <summary>
        /// Обновляет дерево открытых форм кодовых датчиков.
        /// </summary>
        private void RefreshTree()
        {
            // Clearing both trees first means the right tree starts empty on each show and only
            // windows still open are offered.
            ClearSubNodes();
            foreach (Form form in Application.OpenForms)
            {
                // Other open forms are skipped; each encoder window is filed under the group named
                // by its interface's Type.
                EncoderOutput encoderForm = form as EncoderOutput;
                if (encoderForm != null)
                {
                    IInterface ifc = encoderForm.View.Encoder.Interface;
                    AddEncoderOutput(tvEncoders.Nodes[ifc.Type].Nodes, encoderForm);
                }
            }
            tvEncoders.ExpandAll();
        }

        /// <summary>
        /// Перемещает выделенный элемент с одного дерева в другое.
        /// </summary>
        /// <param name="from">Дерево, с которого будет перемещен выделенный элемент.</param>
        /// <param name="to">Дерево, в которое будет перемещен выделенный элемент.</param>
        private void MoveSelectedItem(TreeView from, TreeView to)
        {
            // Nothing moves when no node is selected.
            if (from.SelectedNode != null)
            {
                if (from.SelectedNode.Level == 0)
                {
                    TreeNode parent = from.SelectedNode;
                    // Children are taken from the end so removing one does not shift those still
                    // to visit; with children A, B, C the loop moves C, B, A, and the destination
                    // receives them in that reversed order.
                    for (int i = parent.Nodes.Count - 1; i >= 0; i--)
                    {
                        TreeNode child = parent.Nodes[i];
                        // A TreeNode can belong to only one collection, so it is removed from the
                        // source before being added to the destination.
                        from.Nodes[parent.Name].Nodes.RemoveAt(i);
                        to.Nodes[parent.Name].Nodes.Add(child);
                    }
                }
                else
                {
                    // A single window node moves under the destination group whose Name equals its
                    // current parent's.
                    TreeNode child = from.SelectedNode;
                    TreeNode parent = child.Parent;
                    from.Nodes[parent.Name].Nodes.Remove(child);
                    to.Nodes[parent.Name].Nodes.Add(child);
                }
                // SetAcceptButton runs after each move so accept follows whether the right tree
                // holds any window.
                to.ExpandAll();
                SetAcceptButton();
            }
        }

        /// <summary>
        /// Обработчик события Click элемента выбора координат для записи.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Объект с данными события.</param>
        private void btnToRead_Click(object sender, EventArgs e)
        {
            MoveSelectedItem(tvEncoders, tvToReadEncoders);
        }

        /// <summary>
        /// Обработчик события Click элемента отказа от выбора координат для записи.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Объект с данными события.</param>
        private void btnNotToRead_Click(object sender, EventArgs e)
        {
            MoveSelectedItem(tvToReadEncoders, tvEncoders);
        }
        
        /// <summary>
        /// Включает элемент принятия выбора, когда хотя бы одна координата для записи выбрана.
        /// </summary>
        private void SetAcceptButton()
        {
            // Accept is enabled as soon as one group has a child; empty group nodes do not count.
            bool anySelected = false;
            foreach (TreeNode parent in tvToReadEncoders.Nodes)
            {
                if (parent.Nodes.Count != 0)
                {
                    anySelected = true;
                    break;
                }
            }
            sbtnAccept.Enabled = anySelected;
        }

        /// <summary>
        /// Обработчик события Click элемента отмены выбора.
        /// Закрывает окно диалога с результатом DialogResult.Cancel.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Объект с данными события.</param>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // When shown with ShowDialog, assigning DialogResult closes the form and becomes its
            // return value.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Обработчик события Click элемента принятия выбора координат.
        /// Закрывает окно диалога с результатом DialogResult.OK.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Объект с данными события.</param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // A new dictionary is built on each accept from all window nodes in the right tree,
            // keyed by node text with the window's view as value.
            toRecord = new Dictionary<string, IEncoderView>();
            for (int i = 0; i < tvToReadEncoders.Nodes.Count; i++)
            {
                for (int j = 0; j < tvToReadEncoders.Nodes[i].Nodes.Count; j++)
                {
                    TreeNode node = tvToReadEncoders.Nodes[i].Nodes[j];
                    toRecord.Add(node.Text, node.Tag as IEncoderView);
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Возвращает список выбранных для записи кодовых датчиков.
        /// </summary>
        public Dictionary<string, IEncoderView> ToRecord
        {
            get { return toRecord; }
        }

        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so this call is skipped unless
            // other code sets it.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: accept starts disabled, the "&gt;" and "&lt;" buttons call
        /// btnToRead_Click and btnNotToRead_Click, and the trees get no event handlers, so all
        /// moves go through those buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvEncoders = new System.Windows.Forms.TreeView();
            this.tvToReadEncoders = new System.Windows.Forms.TreeView();
            this.gbEncodersForRecord = new System.Windows.Forms.GroupBox();
            this.gbAvailableEncoders = new System.Windows.Forms.GroupBox();
            this.sbtnAccept = new SkifButton();
            this.sbtnCancel = new SkifButton();
            this.sbtnToRead = new SkifButton();
            this.sbtnNotToRead = new SkifButton();
            this.gbEncodersForRecord.SuspendLayout();
            this.gbAvailableEncoders.SuspendLayout();
            this.SuspendLayout();   
            // 
            // tvEncoders
            // 
            this.tvEncoders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvEncoders.Location = new System.Drawing.Point(3, 18);
            this.tvEncoders.Margin = new System.Windows.Forms.Padding(4);
            this.tvEncoders.Name = "tvEncoders";
            this.tvEncoders.Size = new System.Drawing.Size(191, 283);
            this.tvEncoders.TabIndex = 4;
            // 
            // tvToReadEncoders
            // 
            this.tvToReadEncoders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvToReadEncoders.Location = new System.Drawing.Point(3, 18);
            this.tvToReadEncoders.Margin = new System.Windows.Forms.Padding(4);
            this.tvToReadEncoders.Name = "tvToReadEncoders";
            this.tvToReadEncoders.Size = new System.Drawing.Size(189, 283);
            this.tvToReadEncoders.TabIndex = 5;
            // 
            // gbEncodersForRecord
            // 
            this.gbEncodersForRecord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEncodersForRecord.Controls.Add(this.tvToReadEncoders);
            this.gbEncodersForRecord.ForeColor = System.Drawing.Color.White;
            this.gbEncodersForRecord.Location = new System.Drawing.Point(242, 12);
            this.gbEncodersForRecord.Name = "gbEncodersForRecord";
            this.gbEncodersForRecord.Size = new System.Drawing.Size(195, 304);
            this.gbEncodersForRecord.TabIndex = 6;
            this.gbEncodersForRecord.TabStop = false;
            this.gbEncodersForRecord.Text = "Координаты для записи:";
            // 
            // gbAvailableEncoders
            // 
            this.gbAvailableEncoders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gbAvailableEncoders.Controls.Add(this.tvEncoders);
            this.gbAvailableEncoders.ForeColor = System.Drawing.Color.White;
            this.gbAvailableEncoders.Location = new System.Drawing.Point(10, 12);
            this.gbAvailableEncoders.Name = "gbAvailableEncoders";
            this.gbAvailableEncoders.Size = new System.Drawing.Size(197, 304);
            this.gbAvailableEncoders.TabIndex = 7;
            this.gbAvailableEncoders.TabStop = false;
            this.gbAvailableEncoders.Text = "Координаты в проекте:";
            // 
            // sbtnAccept
            // 
            this.sbtnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbtnAccept.AutoSize = true;
            this.sbtnAccept.Enabled = false;
            this.sbtnAccept.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnAccept.ForeColor = System.Drawing.Color.White;
            this.sbtnAccept.Location = new System.Drawing.Point(7, 319);
            this.sbtnAccept.Name = "sbtnAccept";
            this.sbtnAccept.OffColor = System.Drawing.Color.White;
            this.sbtnAccept.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnAccept.Size = new System.Drawing.Size(69, 18);
            this.sbtnAccept.TabIndex = 33;
            this.sbtnAccept.Text = "Принять";
            this.sbtnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnCancel.AutoSize = true;
            this.sbtnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnCancel.ForeColor = System.Drawing.Color.White;
            this.sbtnCancel.Location = new System.Drawing.Point(373, 319);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.OffColor = System.Drawing.Color.White;
            this.sbtnCancel.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnCancel.Size = new System.Drawing.Size(64, 18);
            this.sbtnCancel.TabIndex = 32;
            this.sbtnCancel.Text = "Отмена";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnToRead
            // 
            this.sbtnToRead.AutoSize = true;
            this.sbtnToRead.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnToRead.ForeColor = System.Drawing.Color.White;
            this.sbtnToRead.Location = new System.Drawing.Point(210, 144);
            this.sbtnToRead.Name = "sbtnToRead";
            this.sbtnToRead.OffColor = System.Drawing.Color.White;
            this.sbtnToRead.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnToRead.Size = new System.Drawing.Size(27, 29);
            this.sbtnToRead.TabIndex = 34;
            this.sbtnToRead.Text = ">";
            this.sbtnToRead.Click += new System.EventHandler(this.btnToRead_Click);
            // 
            // sbtnNotToRead
            // 
            this.sbtnNotToRead.AutoSize = true;
            this.sbtnNotToRead.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnNotToRead.ForeColor = System.Drawing.Color.White;
            this.sbtnNotToRead.Location = new System.Drawing.Point(210, 173);
            this.sbtnNotToRead.Name = "sbtnNotToRead";
            this.sbtnNotToRead.OffColor = System.Drawing.Color.White;
            this.sbtnNotToRead.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnNotToRead.Size = new System.Drawing.Size(27, 29);
            this.sbtnNotToRead.TabIndex = 35;
            this.sbtnNotToRead.Text = "<";
            this.sbtnNotToRead.Click += new System.EventHandler(this.btnNotToRead_Click);
            // 
            // ToFileSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(447, 346);
            this.Controls.Add(this.sbtnNotToRead);
            this.Controls.Add(this.sbtnToRead);
            this.Controls.Add(this.sbtnAccept);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.gbAvailableEncoders);
            this.Controls.Add(this.gbEncodersForRecord);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToFileSelectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выбор координат для записи";
            this.gbEncodersForRecord.ResumeLayout(false);
            this.gbAvailableEncoders.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
