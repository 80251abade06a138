/*
 * A fixed-size, always-on-top tool window that hosts one EncoderLed filling its client area. The
 * constructor registers the LED with UserInterfaceController and Dispose removes it, each call
 * bracketed by suspending and resuming updates. An encoder view can be given to the constructor or
 * set later through View, which passes it to the LED. The window closes itself when told that the
 * encoder behind its view is being removed.
 */
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;
using System;
using System.Drawing;

namespace OBLEMEX.Skif
{
    public class EncoderOutput : Form, IEncoderRemoveListener
    {
        /// <summary>
        /// Unregistering happens only when disposing is true, matching the registration done in the
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UserInterfaceController.Current.SuspendUpdating();
                UserInterfaceController.Current.RemoveInterface(elMain);
                UserInterfaceController.Current.ResumeUpdating();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncoderOutput));
            this.elMain = new EncoderLed();
            this.SuspendLayout();
            // 
            // elMain
            // 
            this.elMain.BackgroundImage = (Image)resources.GetObject("elMain.BackgroundImage");
            this.elMain.BackgroundImageLayout = ImageLayout.Stretch;
            this.elMain.Dock = DockStyle.Fill;
            this.elMain.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.elMain.Location = new Point(0, 0);
            this.elMain.Margin = new Padding(4);
            this.elMain.MaximumSize = new Size(400, 140);
            this.elMain.MinimumSize = new Size(400, 140);
            this.elMain.Name = "elMain";
            this.elMain.Size = new Size(400, 140);
            this.elMain.TabIndex = 0;
            this.elMain.View = null;
            // 
            // EncoderOutput
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(400, 140);
            this.Controls.Add(this.elMain);
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(406, 164);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(406, 164);
            this.Name = "EncoderOutput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "EncoderWindow";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent must run first so that elMain exists before it is registered.
        /// </summary>
        public EncoderOutput()
        {
            InitializeComponent();
            UserInterfaceController.Current.SuspendUpdating();
            UserInterfaceController.Current.AddInterface(elMain);
            UserInterfaceController.Current.ResumeUpdating();
        }

        /// <summary>
        /// Chaining to the parameterless constructor registers the LED before its view is assigned.
        /// </summary>
        public EncoderOutput(IEncoderView view)
            : this()
        {
            elMain.View = view;
        }

        public EncoderLed EncoderLed { get{ return elMain; }}

        [System.ComponentModel.Browsable(false)]
        public IEncoderView View
        {
            get { return elMain.View; }
            set { elMain.View = value; }
        }

        protected void AddCoordinate(string label, int key)
        {
            elMain.AddCoordinate(label, key);
        }

        protected void SelectCoordinate(int key)
        {
            elMain.SelectCoordinate(key);
        }

        #region IEncoderRemoveListener Members

        /// <summary>
        /// Interface references cannot overload ==, so this is a reference identity check on the
        /// encoder.
        /// </summary>
        public void OnEncoderRemove(IEncoder encoderToBeRemoved)
        {
            if (this.View.Encoder == encoderToBeRemoved)
            {
                Close();
            }
        }

        #endregion

        /// <summary>
        /// Hover tint is orange; senders that are not controls are ignored.
        /// </summary>
        public void OnOutputButtonMouseEnter(object sender, EventArgs args)
        {
            Control control = sender as Control;
            if (control != null)
            {
                control.ForeColor = Color.FromArgb(0xFF, 0x99, 0x00);
            }
        }
        /// <summary>
        /// Restores the text colour to white when the mouse leaves.
        /// </summary>
        public void OnOutputButtonMouseLeave(object sender, EventArgs args)
        {
            Control control = sender as Control;
            if (control != null)
            {
                control.ForeColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
            }
        }

        private EncoderLed elMain;

        private System.ComponentModel.IContainer components = null;
    }
}
