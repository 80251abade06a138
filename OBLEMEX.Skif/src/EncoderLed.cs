/*
 * A fixed-size 400x140 readout control that shows the text of an encoder view in a large label and
 * lets the user pick a display format, an integer offset and a coordinate from a context menu.
 * Setting a view picks the angular or linear menu from the encoder type and applies that type's
 * default format. Menu clicks and offset edits write straight back to the view's Format, Offset
 * and CoordinateKey. Refreshes arrive through UpdateUserInterface, which may be called off the UI
 * thread: it only posts a private window message, and WndProc copies view.View into the label on
 * the control's own thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace OBLEMEX.Skif
{
    public interface IEncoderRemoveListener
    {
        void OnEncoderRemove(Interfaces.Common.IEncoder encoderToBeRemoved);
    }

    public class EncoderLed : UserControl, IUserInterface
    {
        /// <summary>
        /// Private message id that UpdateUserInterface posts to this control's own window; WndProc
        /// reacts only to this value.
        /// </summary>
        const int UPDATE_MSG = 0x7C2;
        private Label lblOutput;
        private ContextMenuStrip cmsAngular;
        private ContextMenuStrip cmsLinear;
        private ToolStripMenuItem tsmiLinearOffsetHeader;
        private ToolStripSeparator tsmiLinearOffsetSeparator;
        private ToolStripTextBox tstxtLinearOffset;
        private ToolStripMenuItem tsmiLinearFormatHeader;
        private ToolStripSeparator tsmiLinearFormatSeparator;
        private ToolStripMenuItem tsmiLinearNoFormat;
        private ToolStripMenuItem tsmiLinearMicrometersFormat;
        private ToolStripMenuItem tsmiLinearMillimetersFormat;
        private ToolStripMenuItem tsmiLinearCentimetersFormat;
        private ToolStripMenuItem tsmiLinearMetersFormat;
        private ToolStripMenuItem tsmiAngularOffsetHeader;
        private ToolStripSeparator tsmiAngularOffsetSeparator;
        private ToolStripTextBox tstxtAngularOffset;
        private ToolStripMenuItem tsmiAngularFormatHeader;
        private ToolStripSeparator tsmiAngularFormatSeparator;
        private ToolStripMenuItem tsmiAngularDMSFormat;
        private ToolStripMenuItem tsmiAngularNoFormat;
        private ToolStripMenuItem tsmiAngularRDMSFormat;
        private Label lblMenu;
        private Label lblTopMost;

        /// <summary>
        /// Handle of this control's window, captured once in the parameterless constructor and used
        /// for every PostMessage call.
        /// </summary>
        private HandleRef wnd;

        /// <summary>
        /// Backing delegate for the public CoordinateNameChanged event; raised from the
        /// CoordinateName setter.
        /// </summary>
        private event EventHandler coordinateNameChanged;
        /// <summary>
        /// Win32 PostMessage queues the message and returns without waiting, so the calling thread
        /// never runs the label update itself.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        static extern int PostMessage(HandleRef hwnd, int msg, int wparam, int lparam);

        /// <summary>
        /// Disposing the components container also disposes the two context menus, which
        /// InitializeComponent created inside it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncoderLed));
            this.lblOutput = new System.Windows.Forms.Label();
            this.cmsAngular = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAngularOffsetHeader = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAngularOffsetSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tstxtAngularOffset = new System.Windows.Forms.ToolStripTextBox();
            this.tsmiAngularFormatHeader = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAngularFormatSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAngularNoFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAngularDMSFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAngularRDMSFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLinear = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLinearOffsetHeader = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearOffsetSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tstxtLinearOffset = new System.Windows.Forms.ToolStripTextBox();
            this.tsmiLinearFormatHeader = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearFormatSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLinearNoFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearMicrometersFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearMillimetersFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearCentimetersFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearMetersFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTopMost = new System.Windows.Forms.Label();
            this.lblMenu = new System.Windows.Forms.Label();
            this.cmsAngular.SuspendLayout();
            this.cmsLinear.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOutput
            // 
            this.lblOutput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.lblOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOutput.ForeColor = System.Drawing.Color.White;
            this.lblOutput.Location = new System.Drawing.Point(24, 41);
            this.lblOutput.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(322, 60);
            this.lblOutput.TabIndex = 0;
            this.lblOutput.Text = "Error";
            this.lblOutput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmsAngular
            // 
            this.cmsAngular.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmsAngular.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAngularOffsetHeader,
            this.tsmiAngularOffsetSeparator,
            this.tstxtAngularOffset,
            this.tsmiAngularFormatHeader,
            this.tsmiAngularFormatSeparator,
            this.tsmiAngularNoFormat,
            this.tsmiAngularDMSFormat,
            this.tsmiAngularRDMSFormat});
            this.cmsAngular.Name = "cmsAngular";
            this.cmsAngular.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsAngular.ShowCheckMargin = true;
            this.cmsAngular.ShowImageMargin = false;
            this.cmsAngular.Size = new System.Drawing.Size(168, 150);
            // 
            // tsmiAngularOffsetHeader
            // 
            this.tsmiAngularOffsetHeader.Enabled = false;
            this.tsmiAngularOffsetHeader.ForeColor = System.Drawing.Color.White;
            this.tsmiAngularOffsetHeader.Name = "tsmiAngularOffsetHeader";
            this.tsmiAngularOffsetHeader.Size = new System.Drawing.Size(167, 22);
            this.tsmiAngularOffsetHeader.Text = "Смещение (сек):";
            // 
            // tsmiAngularOffsetSeparator
            // 
            this.tsmiAngularOffsetSeparator.Name = "tsmiAngularOffsetSeparator";
            this.tsmiAngularOffsetSeparator.Size = new System.Drawing.Size(164, 6);
            // 
            // tstxtAngularOffset
            // 
            this.tstxtAngularOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstxtAngularOffset.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tstxtAngularOffset.Name = "tstxtAngularOffset";
            this.tstxtAngularOffset.Size = new System.Drawing.Size(100, 22);
            this.tstxtAngularOffset.Text = "0";
            this.tstxtAngularOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstxtAngularOffset_KeyPress);
            this.tstxtAngularOffset.TextChanged += new System.EventHandler(this.tstxtAngularOffset_TextChanged);
            // 
            // tsmiAngularFormatHeader
            // 
            this.tsmiAngularFormatHeader.Enabled = false;
            this.tsmiAngularFormatHeader.Name = "tsmiAngularFormatHeader";
            this.tsmiAngularFormatHeader.Size = new System.Drawing.Size(167, 22);
            this.tsmiAngularFormatHeader.Text = "Формат:";
            // 
            // tsmiAngularFormatSeparator
            // 
            this.tsmiAngularFormatSeparator.Name = "tsmiAngularFormatSeparator";
            this.tsmiAngularFormatSeparator.Size = new System.Drawing.Size(164, 6);
            // 
            // tsmiAngularNoFormat
            // 
            this.tsmiAngularNoFormat.Name = "tsmiAngularNoFormat";
            this.tsmiAngularNoFormat.Size = new System.Drawing.Size(167, 22);
            this.tsmiAngularNoFormat.Text = "Без формата";
            this.tsmiAngularNoFormat.Click += new System.EventHandler(this.tsmiNoFormat_Click);
            // 
            // tsmiAngularDMSFormat
            // 
            this.tsmiAngularDMSFormat.Name = "tsmiAngularDMSFormat";
            this.tsmiAngularDMSFormat.Size = new System.Drawing.Size(167, 22);
            this.tsmiAngularDMSFormat.Text = "Град.мин.сек.";
            this.tsmiAngularDMSFormat.Click += new System.EventHandler(this.tsmiAngularDMSFormat_Click);
            // 
            // tsmiAngularRDMSFormat
            // 
            this.tsmiAngularRDMSFormat.Name = "tsmiAngularRDMSFormat";
            this.tsmiAngularRDMSFormat.Size = new System.Drawing.Size(167, 22);
            this.tsmiAngularRDMSFormat.Text = "Об.град.мин.сек.";
            this.tsmiAngularRDMSFormat.Click += new System.EventHandler(this.tsmiAngularRDMSFormat_Click);
            // 
            // cmsLinear
            // 
            this.cmsLinear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmsLinear.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLinearOffsetHeader,
            this.tsmiLinearOffsetSeparator,
            this.tstxtLinearOffset,
            this.tsmiLinearFormatHeader,
            this.tsmiLinearFormatSeparator,
            this.tsmiLinearNoFormat,
            this.tsmiLinearMicrometersFormat,
            this.tsmiLinearMillimetersFormat,
            this.tsmiLinearCentimetersFormat,
            this.tsmiLinearMetersFormat});
            this.cmsLinear.Name = "cmsLinear";
            this.cmsLinear.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsLinear.ShowCheckMargin = true;
            this.cmsLinear.ShowImageMargin = false;
            this.cmsLinear.Size = new System.Drawing.Size(171, 194);
            // 
            // tsmiLinearOffsetHeader
            // 
            this.tsmiLinearOffsetHeader.Enabled = false;
            this.tsmiLinearOffsetHeader.Name = "tsmiLinearOffsetHeader";
            this.tsmiLinearOffsetHeader.Size = new System.Drawing.Size(170, 22);
            this.tsmiLinearOffsetHeader.Text = "Смещение (мкм):";
            // 
            // tsmiLinearOffsetSeparator
            // 
            this.tsmiLinearOffsetSeparator.Name = "tsmiLinearOffsetSeparator";
            this.tsmiLinearOffsetSeparator.Size = new System.Drawing.Size(167, 6);
            // 
            // tstxtLinearOffset
            // 
            this.tstxtLinearOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstxtLinearOffset.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tstxtLinearOffset.Name = "tstxtLinearOffset";
            this.tstxtLinearOffset.Size = new System.Drawing.Size(100, 22);
            this.tstxtLinearOffset.Text = "0";
            this.tstxtLinearOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstxtLinearOffset_KeyPress);
            this.tstxtLinearOffset.TextChanged += new System.EventHandler(this.tstxtLinearOffset_TextChanged);
            // 
            // tsmiLinearFormatHeader
            // 
            this.tsmiLinearFormatHeader.Enabled = false;
            this.tsmiLinearFormatHeader.Name = "tsmiLinearFormatHeader";
            this.tsmiLinearFormatHeader.Size = new System.Drawing.Size(170, 22);
            this.tsmiLinearFormatHeader.Text = "Формат:";
            // 
            // tsmiLinearFormatSeparator
            // 
            this.tsmiLinearFormatSeparator.Name = "tsmiLinearFormatSeparator";
            this.tsmiLinearFormatSeparator.Size = new System.Drawing.Size(167, 6);
            // 
            // tsmiLinearNoFormat
            // 
            this.tsmiLinearNoFormat.Name = "tsmiLinearNoFormat";
            this.tsmiLinearNoFormat.Size = new System.Drawing.Size(170, 22);
            this.tsmiLinearNoFormat.Text = "Без формата";
            this.tsmiLinearNoFormat.Click += new System.EventHandler(this.tsmiNoFormat_Click);
            // 
            // tsmiLinearMicrometersFormat
            // 
            this.tsmiLinearMicrometersFormat.Name = "tsmiLinearMicrometersFormat";
            this.tsmiLinearMicrometersFormat.Size = new System.Drawing.Size(170, 22);
            this.tsmiLinearMicrometersFormat.Text = "Микрометры";
            this.tsmiLinearMicrometersFormat.Click += new System.EventHandler(this.tsmiLinearMicrometersFormat_Click);
            // 
            // tsmiLinearMillimetersFormat
            // 
            this.tsmiLinearMillimetersFormat.Name = "tsmiLinearMillimetersFormat";
            this.tsmiLinearMillimetersFormat.Size = new System.Drawing.Size(170, 22);
            this.tsmiLinearMillimetersFormat.Text = "Миллиметры";
            this.tsmiLinearMillimetersFormat.Click += new System.EventHandler(this.tsmiLinearMillimetersFormat_Click);
            // 
            // tsmiLinearCentimetersFormat
            // 
            this.tsmiLinearCentimetersFormat.Name = "tsmiLinearCentimetersFormat";
            this.tsmiLinearCentimetersFormat.Size = new System.Drawing.Size(170, 22);
            this.tsmiLinearCentimetersFormat.Text = "Сантиметры";
            this.tsmiLinearCentimetersFormat.Click += new System.EventHandler(this.tsmiLinearCentimetersFormat_Click);
            // 
            // tsmiLinearMetersFormat
            // 
            this.tsmiLinearMetersFormat.Name = "tsmiLinearMetersFormat";
            this.tsmiLinearMetersFormat.Size = new System.Drawing.Size(170, 22);
            this.tsmiLinearMetersFormat.Text = "Метры";
            this.tsmiLinearMetersFormat.Click += new System.EventHandler(this.tsmiLinearMetersFormat_Click);
            // 
            // lblTopMost
            // 
            this.lblTopMost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.lblTopMost.Image = global::OBLEMEX.Skif.Properties.Resources.DisableTopMost;
            this.lblTopMost.Location = new System.Drawing.Point(338, 9);
            this.lblTopMost.Name = "lblTopMost";
            this.lblTopMost.Size = new System.Drawing.Size(20, 20);
            this.lblTopMost.TabIndex = 4;
            this.lblTopMost.MouseLeave += new System.EventHandler(this.OnButtonMouseLeave);
            this.lblTopMost.Click += new System.EventHandler(this.btnTopMost_Click);
            this.lblTopMost.MouseEnter += new System.EventHandler(this.OnButtonMouseEnter);
            // 
            // lblMenu
            // 
            this.lblMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.lblMenu.Image = global::OBLEMEX.Skif.Properties.Resources.Menu;
            this.lblMenu.Location = new System.Drawing.Point(338, 112);
            this.lblMenu.Name = "lblMenu";
            this.lblMenu.Size = new System.Drawing.Size(20, 20);
            this.lblMenu.TabIndex = 3;
            this.lblMenu.MouseLeave += new System.EventHandler(this.OnButtonMouseLeave);
            this.lblMenu.Click += new System.EventHandler(this.btnMenu_Click);
            this.lblMenu.MouseEnter += new System.EventHandler(this.OnButtonMouseEnter);
            // 
            // EncoderLed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lblMenu);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.lblTopMost);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(400, 140);
            this.MinimumSize = new System.Drawing.Size(400, 140);
            this.Name = "EncoderLed";
            this.Size = new System.Drawing.Size(400, 140);
            this.cmsAngular.ResumeLayout(false);
            this.cmsAngular.PerformLayout();
            this.cmsLinear.ResumeLayout(false);
            this.cmsLinear.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region Construction & Destruction
        /// <summary>
        /// Encoder view being displayed; null until SetupView receives a non-null view, and the
        /// menu handlers and SetNewFormat use it directly, so they expect a view to have been set.
        /// </summary>
        private Interfaces.Common.IEncoderView view;
        private System.ComponentModel.IContainer components = null;

        public EncoderLed()
        {
            InitializeComponent();
            // Reading Handle forces the window to be created now, so wnd holds a real handle
            // before any update can be posted; the HandleRef also keeps this control reachable
            // during the native call.
            wnd = new HandleRef(this, this.Handle);
        }

        public EncoderLed(Interfaces.Common.IEncoderView encoderView)
            : this()
        {
            // Runs after the parameterless constructor, so the menus already exist when SetupView
            // picks one.
            SetupView(encoderView);
        }
        #endregion

        #region Coordinate keys
        /// <summary>
        /// Submenu that collects coordinate entries; created by the first AddCoordinate call that
        /// finds a context menu, and null before it.
        /// </summary>
        ToolStripMenuItem coordBase = null;

        /// <summary>
        /// Adds one coordinate entry whose Tag holds the key. It does nothing while no context menu
        /// has been chosen, that is, before a view is set. Each call adds a new entry, even for a
        /// key already present.
        /// </summary>
        public void AddCoordinate(string label, int coordinateKey)
        {
            if (this.ContextMenuStrip != null)
            {
                if (null == coordBase)
                {
                    // The submenu is appended to whichever strip is current at the first call,
                    // angular or linear.
                    coordBase = this.ContextMenuStrip.Items.Add("Координата") as ToolStripMenuItem;
                    coordBase.Font = new Font("Arial", 8F);
                }

                ToolStripItem item = coordBase.DropDownItems.Add(label);
                item.Tag = coordinateKey;
                item.Click += new EventHandler(OnCoordinateItem_Click);
            }
        }

        /// <summary>
        /// Finds the first entry whose Tag equals the key, checks it alone, pushes the key to the
        /// view and updates CoordinateName, which raises CoordinateNameChanged. An unknown key, or
        /// no entries yet, leaves everything unchanged.
        /// </summary>
        public void SelectCoordinate(int coordinateKey)
        {
            if (coordBase != null)
            {
                foreach (ToolStripItem subItem in coordBase.DropDownItems)
                {
                    if (subItem is ToolStripMenuItem)
                    {
                        if (coordinateKey == (int)(subItem as ToolStripMenuItem).Tag)
                        {
                            ComboCheck(subItem as ToolStripMenuItem, coordBase.DropDownItems);
                            view.CoordinateKey = coordinateKey;
                            CoordinateName = subItem.Text;
                            break;
                        }
                    }
                }
            }
        }

        string coordinateName = String.Empty;
        /// <summary>
        /// Text of the selected coordinate entry; empty until one is chosen. Every set raises
        /// CoordinateNameChanged, even when the text is the same.
        /// </summary>
        public string CoordinateName
        {
            get
            {
                return coordinateName;
            }
            private set
            {
                coordinateName = value;
                NotifyCoordinateNameChanged();
            }
        }
        #endregion

        #region Events & Properties

        [Browsable(false)]
        public Interfaces.Common.IEncoderView View
        {
            get
            {
                return view;
            }
            set
            {
                SetupView(value);
            }
        }

        /// <summary>
        /// A null view is ignored and the previous one kept. Angular encoders get the angular menu
        /// and degrees.minutes.seconds; every other type gets the linear menu and micrometers.
        /// </summary>
        private void SetupView(Interfaces.Common.IEncoderView newView)
        {
            if (null != newView)
            {
                view = newView;
                Interfaces.Common.IEncoder enc = newView.Encoder;
                if (enc.EncoderType == Interfaces.Common.EncoderType.Angular)
                {
                    this.ContextMenuStrip = cmsAngular;
                    SetNewFormat("A{degrees.minutes.seconds}");
                }
                else
                {
                    this.ContextMenuStrip = cmsLinear;
                    SetNewFormat("L{micrometers}");
                }
            }
        }

        public event EventHandler CoordinateNameChanged
        {
            add
            {
                coordinateNameChanged += value;
            }
            remove
            {
                coordinateNameChanged -= value;
            }
        }

        /// <summary>
        /// Raises the event synchronously on the calling thread with empty arguments; with no
        /// subscribers nothing is called.
        /// </summary>
        private void NotifyCoordinateNameChanged()
        {
            if (null != coordinateNameChanged)
            {
                coordinateNameChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region EncoderLed menu actions

        /// <summary>
        /// Radio-style check: marks trueItem and clears every other menu item in the set;
        /// separators and other non-menu items are skipped.
        /// </summary>
        private void ComboCheck(ToolStripMenuItem trueItem, ToolStripItemCollection set)
        {
            trueItem.Checked = true;
            foreach (ToolStripItem subItem in set)
            {
                if (subItem is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = subItem as ToolStripMenuItem;
                    if (item != trueItem)
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on each text change. Text that parses as Int32 becomes the view's offset. Anything
        /// else, such as an empty box or a lone '-', is replaced by the current offset: with offset
        /// 5, a cleared box shows 5 again. That replacement fires TextChanged once more, and the
        /// restored text parses.
        /// </summary>
        private void ReadLinearOffset()
        {
            int value;
            if (Int32.TryParse(tstxtLinearOffset.Text, out value))
            {
                view.Offset = value;
            }
            else
            {
                tstxtLinearOffset.Text = view.Offset.ToString();
            }
        }

        /// <summary>
        /// Same as ReadLinearOffset but for the angular box; both write the same view.Offset.
        /// </summary>
        private void ReadAngularOffset()
        {
            int value;
            if (Int32.TryParse(tstxtAngularOffset.Text, out value))
            {
                view.Offset = value;
            }
            else
            {
                tstxtAngularOffset.Text = view.Offset.ToString();
            }
        }

        /// <summary>
        /// Handler for every entry added by AddCoordinate; the Tag cast relies on the int stored
        /// there.
        /// </summary>
        private void OnCoordinateItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            ComboCheck(item, coordBase.DropDownItems);
            int key = (int)item.Tag;
            view.CoordinateKey = key;
            CoordinateName = item.Text;
        }

        private void tsmiLinearMicrometersFormat_Click(object sender, EventArgs e)
        {
            SetNewFormat("L{micrometers}");
        }

        private void tsmiLinearMillimetersFormat_Click(object sender, EventArgs e)
        {
            SetNewFormat("L{millimeters}");
        }

        private void tsmiLinearCentimetersFormat_Click(object sender, EventArgs e)
        {
            SetNewFormat("L{centimeters}");
        }

        private void tsmiLinearMetersFormat_Click(object sender, EventArgs e)
        {
            SetNewFormat("L{meters}");
        }

        /// <summary>
        /// Shared by the linear and angular no-format items.
        /// </summary>
        private void tsmiNoFormat_Click(object sender, EventArgs e)
        {
            SetNewFormat("{simple}");
        }

        private void tsmiAngularDMSFormat_Click(object sender, EventArgs e)
        {
            SetNewFormat("A{degrees.minutes.seconds}");
        }

        private void tsmiAngularRDMSFormat_Click(object sender, EventArgs e)
        {
            SetNewFormat("A{rotations.degrees.minutes.seconds}");
        }

        /// <summary>
        /// Filters typing: backspace passes and Enter closes the menu. A '-' is refused once the
        /// text already holds one, and any other non-digit is refused by setting Handled.
        /// </summary>
        private void tstxtLinearOffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Back)
            {
                if (e.KeyChar != (char)Keys.Enter)
                {
                    if (e.KeyChar == '-')
                    {
                        if (tstxtLinearOffset.Text.IndexOf('-') != -1)
                        {
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyChar < '0' || e.KeyChar > '9')
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    cmsLinear.Close();
                }
            }
        }

        /// <summary>
        /// Same filter as the linear box, closing the angular menu on Enter.
        /// </summary>
        private void tstxtAngularOffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Back)
            {
                if (e.KeyChar != (char)Keys.Enter)
                {
                    if (e.KeyChar == '-')
                    {
                        if (tstxtAngularOffset.Text.IndexOf('-') != -1)
                        {
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyChar < '0' || e.KeyChar > '9')
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    cmsAngular.Close();
                }
            }
        }

        private void tstxtAngularOffset_TextChanged(object sender, EventArgs e)
        {
            ReadAngularOffset();
        }

        private void tstxtLinearOffset_TextChanged(object sender, EventArgs e)
        {
            ReadLinearOffset();
        }

        #endregion

        /// <summary>
        /// Opens the current context menu just under the menu label. With the label at (338,112)
        /// and 20 pixels high, the menu appears at (338,132) in this control's coordinates.
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            this.ContextMenuStrip.Show(this, new Point(lblMenu.Location.X, lblMenu.Location.Y + lblMenu.Size.Height));
        }

        /// <summary>
        /// Toggles the parent form's TopMost and swaps the icon: DisableTopMost while on top,
        /// EnableTopMost otherwise, matching the designer's initial DisableTopMost image.
        /// </summary>
        private void btnTopMost_Click(object sender, EventArgs e)
        {
            this.ParentForm.TopMost = !this.ParentForm.TopMost;
            if (this.ParentForm.TopMost)
            {
                lblTopMost.Image = global::OBLEMEX.Skif.Properties.Resources.DisableTopMost;
            }
            else
            {
                lblTopMost.Image = global::OBLEMEX.Skif.Properties.Resources.EnableTopMost;
            }
        }

        /// <summary>
        /// Hover highlight shared by both image labels.
        /// </summary>
        private void OnButtonMouseEnter(object sender, EventArgs args)
        {
            Control control = sender as Control;
            if (control != null)
            {
                control.BackColor = Color.FromArgb(0xFF, 0x99, 0x00);
            }
        }

        private void OnButtonMouseLeave(object sender, EventArgs args)
        {
            Control control = sender as Control;
            if (control != null)
            {
                // Restores the designer's label background, 50,141,204.
                control.BackColor = Color.FromArgb(0x32, 0x8D, 0xCC);
            }
        }

        /// <summary>
        /// The old format is read from the view before it is overwritten, so its menu item can be
        /// unchecked first; then the new item is checked and the view updated.
        /// </summary>
        private void SetNewFormat(string format)
        {
            SetFormatCheckState(view.Format, false);
            SetFormatCheckState(format, true);
            view.Format = format;
        }

        /// <summary>
        /// Maps a format string to its menu item. Unknown strings fall to the default branch with
        /// "{simple}", which sets both no-format items, one per menu.
        /// </summary>
        private void SetFormatCheckState(string format, bool state)
        {
            switch (format)
            {
                case "L{meters}":
                    tsmiLinearMetersFormat.Checked = state;
                    break;

                case "L{micrometers}":
                    tsmiLinearMicrometersFormat.Checked = state;
                    break;

                case "L{millimeters}":
                    tsmiLinearMillimetersFormat.Checked = state;
                    break;

                case "L{centimeters}":
                    tsmiLinearCentimetersFormat.Checked = state;
                    break;

                case "A{degrees.minutes.seconds}":
                    tsmiAngularDMSFormat.Checked = state;
                    break;

                case "A{rotations.degrees.minutes.seconds}":
                    tsmiAngularRDMSFormat.Checked = state;
                    break;

                case "{simple}":
                default:
                    tsmiLinearNoFormat.Checked = state;
                    tsmiAngularNoFormat.Checked = state;
                    break;
            }
        }

        #region Interface Operations

        /// <summary>
        /// Called by UserInterfaceController from its worker thread; posting instead of touching
        /// the label keeps all control access on the UI thread.
        /// </summary>
        public void UpdateUserInterface()
        {
            PostMessage(wnd, UPDATE_MSG, 0, 0);
        }
        /// <summary>
        /// The private message is handled and then still passed to the base procedure.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WindowProcedure
            if (m.Msg == UPDATE_MSG)
            {
                UpdateInterfaceUnsafe();
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Copies the view's text into the label; before a view is set the label keeps its designer
        /// text.
        /// </summary>
        private void UpdateInterfaceUnsafe()
        {
            if (null != view)
            {
                lblOutput.Text = view.View;
            }
        }
       #endregion
    }
}
