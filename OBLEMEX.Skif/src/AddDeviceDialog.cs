/*
 * Builds the configuration string for one new measuring device that the user picks by tab. When
 * the form is shown, it fills each page's port or address list with entries that SystemResources
 * does not report as locked. It disables a page's selectors when nothing is free, then sets the
 * accept button from the current tab. Switching tabs re-runs that button check. Accept turns the
 * current page's selections into a semicolon-separated key=value string and sets DialogResult to
 * OK, and callers read it through InitializationString.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.IO.Ports;
using OBLEMEX.Interfaces.Lir915;
using OBLEMEX.Interfaces.Lir917;

namespace OBLEMEX.Skif
{
	public class AddDeviceDialog : System.Windows.Forms.Form
  {
    /// <summary>
    /// Stays null until the accept button succeeds on a recognised page, so it is meaningful only
    /// after an OK result.
    /// </summary>
    private string initStr;
    
    #region Form Controls
    private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabDeviceType;
		private System.Windows.Forms.TabPage tabLIR941PPage;
		private System.Windows.Forms.TabPage tabLIR940PPage;
		private System.Windows.Forms.TabPage tabLIR530Page;
		private System.Windows.Forms.ComboBox cmbLIR941PAddress;
		private System.Windows.Forms.Label lblLIR941PAddress;
		private System.Windows.Forms.ComboBox cmbLIR940PAddress;
		private System.Windows.Forms.Label lblLIR940PAddress;
		private System.Windows.Forms.ComboBox cmbLIR530Port;
		private System.Windows.Forms.Label lblLIR530Port;
		private System.Windows.Forms.TabPage tabLIR915Page;
		private System.Windows.Forms.ComboBox cmbLIR915BaudRate;
		private System.Windows.Forms.Label lblLIR915BaudRate;
		private System.Windows.Forms.ComboBox cmbLIR915Port;
		private System.Windows.Forms.Label lblLIR915Port;
    private Label lblLIR941PDesc;
    private Label lblLIR940PDesc;
    private Label lblLIR530Desc;
    private Label lblLIR915Desc;
    private ComboBox cmbLIR915Protocol;
    private Label lblLIR915Protocol;
    private TabPage tabLIR917Page;
    private Label lblLIR917Desc;
    private ComboBox cmbLIR917Address;
    private Label lblLIR917Address;
    private ImageList ilInterfaces;
    private SkifButton sbtnCancel;
    private SkifButton sbtnAccept;
    private Panel plMain;
    #endregion

    public AddDeviceDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // The lists are built on Shown rather than in the constructor, so the lock checks reflect
      // resource state when the form appears.
      this.Shown += new EventHandler(AddDeviceDialog_Shown);
		}
    #region Form Events

    private void AddDeviceDialog_Shown(object sender, EventArgs e)
    {
      // default values
      cmbLIR915BaudRate.SelectedIndex = 0;
      cmbLIR915Protocol.SelectedIndex = 0;
      List<String> ports = new List<String>();
      // Mono names ports by /dev paths; the COM<n> ports the code works with lie in the working folder there.
      String[] portNames = Environment.OSVersion.Platform == PlatformID.Unix
        ? Array.FindAll(Array.ConvertAll(System.IO.Directory.GetFiles("."), System.IO.Path.GetFileName), name => System.Text.RegularExpressions.Regex.IsMatch(name, "^COM[0-9]+$"))
        : SerialPort.GetPortNames();
      foreach (String s in portNames)
      {
        if (!SystemResources.IsCOMLocked(s))
        {
          ports.Add(s);
        }
      }

      // Sorts by the number after the three-character "COM" prefix, so COM2 comes before COM10 (2
      // - 10 < 0), which a plain string sort would reverse.
      ports.Sort( delegate( String that, String other )
      {
        return int.Parse(that.Substring(3)) - int.Parse(other.Substring(3));
      });

      cmbLIR530Port.Items.Clear();
      cmbLIR915Port.Items.Clear();
      // Both serial pages offer the same list, and disabling their controls when it is empty is
      // what makes SwitchAddButton turn off the accept button.
      if (ports.Count != 0)
      {
        cmbLIR530Port.Items.AddRange(ports.ToArray());
        cmbLIR915Port.Items.AddRange(ports.ToArray());
        cmbLIR915Port.SelectedIndex = 0;
        cmbLIR530Port.SelectedIndex = 0;
        cmbLIR915Port.Enabled = true;
        cmbLIR915Protocol.Enabled = true;
        cmbLIR915BaudRate.Enabled = true;
        cmbLIR530Port.Enabled = true;
      }
      else
      {
        cmbLIR915Port.Enabled = false;
        cmbLIR915Protocol.Enabled = false;
        cmbLIR915BaudRate.Enabled = false;
        cmbLIR530Port.Enabled = false;
      }

      int maxLir917Address = Lir917Interface.MaxAddress;
      cmbLIR917Address.Items.Clear();
      // Candidate addresses run from 0 to MaxAddress - 1, and locked ones are skipped.
      for (int i = 0; i < maxLir917Address; i++)
      {
        if (!SystemResources.IsUSBLocked(i))
        {
          cmbLIR917Address.Items.Add(i);
        }
      }

      if (cmbLIR917Address.Items.Count != 0)
      {
        cmbLIR917Address.SelectedIndex = 0;
        cmbLIR917Address.Enabled = true;
      }
      else
      {
        cmbLIR917Address.Enabled = false;
      }
      
      cmbLIR940PAddress.Items.Clear();
      cmbLIR941PAddress.Items.Clear();
      // The 940P and 941P pages get identical slot lists, so their Enabled states always match.
      for (int i = 0; i < SystemResources.SupportedPCISlots; i++)
      {
        if (!SystemResources.IsPCILocked(i))
        {
          cmbLIR940PAddress.Items.Add(i);
          cmbLIR941PAddress.Items.Add(i);
          
        }
      }

      if (cmbLIR940PAddress.Items.Count != 0)
      {
        cmbLIR940PAddress.SelectedIndex = 0;
        cmbLIR941PAddress.SelectedIndex = 0;
        cmbLIR940PAddress.Enabled = true;
        cmbLIR941PAddress.Enabled = true;
      }
      else
      {
        cmbLIR940PAddress.Enabled = false;
        cmbLIR941PAddress.Enabled = false;
      }

      // Must run after every Enabled flag above is set, because it reads those flags.
      this.SwitchAddButton();
    }

    public string InitializationString
    {
      get
      {
         return this.initStr;
      }
    }

    /// <summary>
    /// The accept button is enabled only when the selected page's primary selector is enabled,
    /// meaning it has at least one free entry; any other page leaves it disabled.
    /// </summary>
    private void SwitchAddButton()
    {
      Boolean enabled = false;
      TabPage page = this.tabDeviceType.SelectedTab;
      if (page == this.tabLIR941PPage)
      {
        enabled = this.cmbLIR941PAddress.Enabled;
      }
      else if (page == this.tabLIR940PPage)
      {
        enabled = this.cmbLIR940PAddress.Enabled;
      }
      else if (page == this.tabLIR530Page)
      {
        enabled = this.cmbLIR530Port.Enabled;
      }
      else if (page == this.tabLIR915Page)
      {
        enabled = this.cmbLIR915Port.Enabled;
      }
      else if (page == this.tabLIR917Page)
      {
        enabled = this.cmbLIR917Address.Enabled;
      }
      sbtnAccept.Enabled = enabled;
    }

    /// <summary>
    /// Each branch reads the current page's selection and formats it, e.g. the 940P page with slot
    /// 1 gives "type=lir940p;address=1". If no branch matches, initStr and DialogResult stay
    /// unchanged.
    /// </summary>
    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      TabPage page = this.tabDeviceType.SelectedTab;
      if (page == this.tabLIR941PPage)
      {
        int address = int.Parse(this.cmbLIR941PAddress.SelectedItem.ToString());
        this.initStr = String.Format("type={0};address={1}", "lir941p", address);
        this.DialogResult = DialogResult.OK;
      }
      else if (page == this.tabLIR940PPage)
      {
        int address = int.Parse(this.cmbLIR940PAddress.SelectedItem.ToString());
        this.initStr = String.Format("type={0};address={1}", "lir940p", address);
        this.DialogResult = DialogResult.OK;
      }
      else if (page == this.tabLIR530Page)
      {
        string port = this.cmbLIR530Port.SelectedItem.ToString();
        this.initStr = String.Format("type={0};port={1}", "lir530", port);
        this.DialogResult = DialogResult.OK;
      }
      else if (page == this.tabLIR915Page)
      {
        string port = this.cmbLIR915Port.SelectedItem.ToString();
        // The combo lists rates in kbit/s with a dot, so invariant culture parsing works under any
        // locale; "115.2" becomes 115200 and "500.0" becomes 500000.
        int baudRate = (int)(double.Parse(this.cmbLIR915BaudRate.SelectedItem.ToString(), CultureInfo.InvariantCulture) * 1000d);
        // The protocol comes from the item position, so the combo's order (ASCII, BCD) must stay
        // aligned with the enum's values.
        Lir915Protocol protocol = (Lir915Protocol)this.cmbLIR915Protocol.SelectedIndex;
        this.initStr = String.Format("type={0};port={1};baud_rate={2};protocol={3}",
          "lir915", port, baudRate, protocol);
        this.DialogResult = DialogResult.OK;
      }
      else if (page == this.tabLIR917Page)
      {
        int address = int.Parse(this.cmbLIR917Address.SelectedItem.ToString());
        this.initStr = String.Format("type={0};address={1}", "lir917", address);
        this.DialogResult = DialogResult.OK;
      }
    }

    private void tabDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.SwitchAddButton();
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      // Leaves initStr as it was, so callers should read InitializationString only after an OK
      // result.
      this.DialogResult = DialogResult.Cancel;
    }

    #endregion
    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // components owns the ImageList created in InitializeComponent, so disposing it releases
        // the tab icons.
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDeviceDialog));
      this.tabDeviceType = new System.Windows.Forms.TabControl();
      this.tabLIR941PPage = new System.Windows.Forms.TabPage();
      this.lblLIR941PDesc = new System.Windows.Forms.Label();
      this.cmbLIR941PAddress = new System.Windows.Forms.ComboBox();
      this.lblLIR941PAddress = new System.Windows.Forms.Label();
      this.tabLIR940PPage = new System.Windows.Forms.TabPage();
      this.lblLIR940PDesc = new System.Windows.Forms.Label();
      this.cmbLIR940PAddress = new System.Windows.Forms.ComboBox();
      this.lblLIR940PAddress = new System.Windows.Forms.Label();
      this.tabLIR530Page = new System.Windows.Forms.TabPage();
      this.lblLIR530Desc = new System.Windows.Forms.Label();
      this.cmbLIR530Port = new System.Windows.Forms.ComboBox();
      this.lblLIR530Port = new System.Windows.Forms.Label();
      this.tabLIR915Page = new System.Windows.Forms.TabPage();
      this.cmbLIR915Protocol = new System.Windows.Forms.ComboBox();
      this.lblLIR915Protocol = new System.Windows.Forms.Label();
      this.lblLIR915Desc = new System.Windows.Forms.Label();
      this.cmbLIR915BaudRate = new System.Windows.Forms.ComboBox();
      this.lblLIR915BaudRate = new System.Windows.Forms.Label();
      this.cmbLIR915Port = new System.Windows.Forms.ComboBox();
      this.lblLIR915Port = new System.Windows.Forms.Label();
      this.tabLIR917Page = new System.Windows.Forms.TabPage();
      this.cmbLIR917Address = new System.Windows.Forms.ComboBox();
      this.lblLIR917Address = new System.Windows.Forms.Label();
      this.lblLIR917Desc = new System.Windows.Forms.Label();
      this.ilInterfaces = new System.Windows.Forms.ImageList(this.components);
      this.plMain = new System.Windows.Forms.Panel();
      this.sbtnAccept = new OBLEMEX.Skif.SkifButton();
      this.sbtnCancel = new OBLEMEX.Skif.SkifButton();
      this.tabDeviceType.SuspendLayout();
      this.tabLIR941PPage.SuspendLayout();
      this.tabLIR940PPage.SuspendLayout();
      this.tabLIR530Page.SuspendLayout();
      this.tabLIR915Page.SuspendLayout();
      this.tabLIR917Page.SuspendLayout();
      this.plMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabDeviceType
      // 
      this.tabDeviceType.Controls.Add(this.tabLIR941PPage);
      this.tabDeviceType.Controls.Add(this.tabLIR940PPage);
      this.tabDeviceType.Controls.Add(this.tabLIR530Page);
      this.tabDeviceType.Controls.Add(this.tabLIR915Page);
      this.tabDeviceType.Controls.Add(this.tabLIR917Page);
      this.tabDeviceType.Dock = System.Windows.Forms.DockStyle.Top;
      this.tabDeviceType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tabDeviceType.ImageList = this.ilInterfaces;
      this.tabDeviceType.Location = new System.Drawing.Point(0, 0);
      this.tabDeviceType.Margin = new System.Windows.Forms.Padding(4);
      this.tabDeviceType.Multiline = true;
      this.tabDeviceType.Name = "tabDeviceType";
      this.tabDeviceType.SelectedIndex = 0;
      this.tabDeviceType.Size = new System.Drawing.Size(431, 248);
      this.tabDeviceType.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
      this.tabDeviceType.TabIndex = 0;
      this.tabDeviceType.SelectedIndexChanged += new System.EventHandler(this.tabDeviceType_SelectedIndexChanged);
      // 
      // tabLIR941PPage
      // 
      this.tabLIR941PPage.BackColor = System.Drawing.Color.Transparent;
      this.tabLIR941PPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.tabLIR941PPage.Controls.Add(this.lblLIR941PDesc);
      this.tabLIR941PPage.Controls.Add(this.cmbLIR941PAddress);
      this.tabLIR941PPage.Controls.Add(this.lblLIR941PAddress);
      this.tabLIR941PPage.ImageIndex = 3;
      this.tabLIR941PPage.Location = new System.Drawing.Point(4, 74);
      this.tabLIR941PPage.Margin = new System.Windows.Forms.Padding(4);
      this.tabLIR941PPage.Name = "tabLIR941PPage";
      this.tabLIR941PPage.Padding = new System.Windows.Forms.Padding(4);
      this.tabLIR941PPage.Size = new System.Drawing.Size(423, 170);
      this.tabLIR941PPage.TabIndex = 0;
      this.tabLIR941PPage.Text = "ЛИР-941P";
      this.tabLIR941PPage.UseVisualStyleBackColor = true;
      // 
      // lblLIR941PDesc
      // 
      this.lblLIR941PDesc.BackColor = System.Drawing.Color.Transparent;
      this.lblLIR941PDesc.CausesValidation = false;
      this.lblLIR941PDesc.Location = new System.Drawing.Point(69, 27);
      this.lblLIR941PDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR941PDesc.Name = "lblLIR941PDesc";
      this.lblLIR941PDesc.Size = new System.Drawing.Size(284, 55);
      this.lblLIR941PDesc.TabIndex = 3;
      this.lblLIR941PDesc.Text = "PCI-плата 941P предназначена для сбора информации с абсолютных преобразователей " +
          "линейного/углового перемещения.";
      // 
      // cmbLIR941PAddress
      // 
      this.cmbLIR941PAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLIR941PAddress.FormattingEnabled = true;
      this.cmbLIR941PAddress.Location = new System.Drawing.Point(240, 105);
      this.cmbLIR941PAddress.Margin = new System.Windows.Forms.Padding(4);
      this.cmbLIR941PAddress.Name = "cmbLIR941PAddress";
      this.cmbLIR941PAddress.Size = new System.Drawing.Size(65, 24);
      this.cmbLIR941PAddress.TabIndex = 1;
      // 
      // lblLIR941PAddress
      // 
      this.lblLIR941PAddress.AutoSize = true;
      this.lblLIR941PAddress.CausesValidation = false;
      this.lblLIR941PAddress.Location = new System.Drawing.Point(117, 108);
      this.lblLIR941PAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR941PAddress.Name = "lblLIR941PAddress";
      this.lblLIR941PAddress.Size = new System.Drawing.Size(115, 16);
      this.lblLIR941PAddress.TabIndex = 0;
      this.lblLIR941PAddress.Text = "Номер PCI-платы:";
      // 
      // tabLIR940PPage
      // 
      this.tabLIR940PPage.BackColor = System.Drawing.Color.Transparent;
      this.tabLIR940PPage.Controls.Add(this.lblLIR940PDesc);
      this.tabLIR940PPage.Controls.Add(this.cmbLIR940PAddress);
      this.tabLIR940PPage.Controls.Add(this.lblLIR940PAddress);
      this.tabLIR940PPage.ImageIndex = 3;
      this.tabLIR940PPage.Location = new System.Drawing.Point(4, 39);
      this.tabLIR940PPage.Margin = new System.Windows.Forms.Padding(4);
      this.tabLIR940PPage.Name = "tabLIR940PPage";
      this.tabLIR940PPage.Padding = new System.Windows.Forms.Padding(4);
      this.tabLIR940PPage.Size = new System.Drawing.Size(423, 205);
      this.tabLIR940PPage.TabIndex = 1;
      this.tabLIR940PPage.Text = "ЛИР-940P";
      this.tabLIR940PPage.UseVisualStyleBackColor = true;
      // 
      // lblLIR940PDesc
      // 
      this.lblLIR940PDesc.CausesValidation = false;
      this.lblLIR940PDesc.Location = new System.Drawing.Point(75, 27);
      this.lblLIR940PDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR940PDesc.Name = "lblLIR940PDesc";
      this.lblLIR940PDesc.Size = new System.Drawing.Size(273, 51);
      this.lblLIR940PDesc.TabIndex = 6;
      this.lblLIR940PDesc.Text = "PCI-плата 940P предназначена для сбора информации с растровых преобразователей л" +
          "инейного/углового перемещения.";
      // 
      // cmbLIR940PAddress
      // 
      this.cmbLIR940PAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLIR940PAddress.FormattingEnabled = true;
      this.cmbLIR940PAddress.Location = new System.Drawing.Point(240, 105);
      this.cmbLIR940PAddress.Margin = new System.Windows.Forms.Padding(4);
      this.cmbLIR940PAddress.Name = "cmbLIR940PAddress";
      this.cmbLIR940PAddress.Size = new System.Drawing.Size(65, 24);
      this.cmbLIR940PAddress.TabIndex = 4;
      // 
      // lblLIR940PAddress
      // 
      this.lblLIR940PAddress.AutoSize = true;
      this.lblLIR940PAddress.Location = new System.Drawing.Point(117, 108);
      this.lblLIR940PAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR940PAddress.Name = "lblLIR940PAddress";
      this.lblLIR940PAddress.Size = new System.Drawing.Size(115, 16);
      this.lblLIR940PAddress.TabIndex = 3;
      this.lblLIR940PAddress.Text = "Номер PCI-платы:";
      // 
      // tabLIR530Page
      // 
      this.tabLIR530Page.BackColor = System.Drawing.Color.Transparent;
      this.tabLIR530Page.Controls.Add(this.lblLIR530Desc);
      this.tabLIR530Page.Controls.Add(this.cmbLIR530Port);
      this.tabLIR530Page.Controls.Add(this.lblLIR530Port);
      this.tabLIR530Page.ImageIndex = 0;
      this.tabLIR530Page.Location = new System.Drawing.Point(4, 39);
      this.tabLIR530Page.Margin = new System.Windows.Forms.Padding(4);
      this.tabLIR530Page.Name = "tabLIR530Page";
      this.tabLIR530Page.Padding = new System.Windows.Forms.Padding(4);
      this.tabLIR530Page.Size = new System.Drawing.Size(423, 205);
      this.tabLIR530Page.TabIndex = 2;
      this.tabLIR530Page.Text = "ЛИР-530, 520, 510";
      this.tabLIR530Page.UseVisualStyleBackColor = true;
      // 
      // lblLIR530Desc
      // 
      this.lblLIR530Desc.CausesValidation = false;
      this.lblLIR530Desc.Location = new System.Drawing.Point(53, 27);
      this.lblLIR530Desc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR530Desc.Name = "lblLIR530Desc";
      this.lblLIR530Desc.Size = new System.Drawing.Size(316, 55);
      this.lblLIR530Desc.TabIndex = 6;
      this.lblLIR530Desc.Text = "Устройство цифровой индикации предназначено для отображения информации с линейны" +
          "х/угловых преобразвателей перемещения.";
      // 
      // cmbLIR530Port
      // 
      this.cmbLIR530Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLIR530Port.FormattingEnabled = true;
      this.cmbLIR530Port.Location = new System.Drawing.Point(212, 105);
      this.cmbLIR530Port.Margin = new System.Windows.Forms.Padding(4);
      this.cmbLIR530Port.Name = "cmbLIR530Port";
      this.cmbLIR530Port.Size = new System.Drawing.Size(79, 24);
      this.cmbLIR530Port.TabIndex = 4;
      // 
      // lblLIR530Port
      // 
      this.lblLIR530Port.AutoSize = true;
      this.lblLIR530Port.Location = new System.Drawing.Point(132, 108);
      this.lblLIR530Port.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR530Port.Name = "lblLIR530Port";
      this.lblLIR530Port.Size = new System.Drawing.Size(72, 16);
      this.lblLIR530Port.TabIndex = 3;
      this.lblLIR530Port.Text = "COM-порт:";
      // 
      // tabLIR915Page
      // 
      this.tabLIR915Page.BackColor = System.Drawing.Color.Transparent;
      this.tabLIR915Page.Controls.Add(this.cmbLIR915Protocol);
      this.tabLIR915Page.Controls.Add(this.lblLIR915Protocol);
      this.tabLIR915Page.Controls.Add(this.lblLIR915Desc);
      this.tabLIR915Page.Controls.Add(this.cmbLIR915BaudRate);
      this.tabLIR915Page.Controls.Add(this.lblLIR915BaudRate);
      this.tabLIR915Page.Controls.Add(this.cmbLIR915Port);
      this.tabLIR915Page.Controls.Add(this.lblLIR915Port);
      this.tabLIR915Page.ImageIndex = 1;
      this.tabLIR915Page.Location = new System.Drawing.Point(4, 74);
      this.tabLIR915Page.Margin = new System.Windows.Forms.Padding(4);
      this.tabLIR915Page.Name = "tabLIR915Page";
      this.tabLIR915Page.Padding = new System.Windows.Forms.Padding(4);
      this.tabLIR915Page.Size = new System.Drawing.Size(423, 170);
      this.tabLIR915Page.TabIndex = 3;
      this.tabLIR915Page.Text = "ЛИР-916, 915";
      this.tabLIR915Page.UseVisualStyleBackColor = true;
      // 
      // cmbLIR915Protocol
      // 
      this.cmbLIR915Protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLIR915Protocol.FormattingEnabled = true;
      this.cmbLIR915Protocol.Items.AddRange(new object[] {
            "ASCII",
            "BCD"});
      this.cmbLIR915Protocol.Location = new System.Drawing.Point(240, 97);
      this.cmbLIR915Protocol.Margin = new System.Windows.Forms.Padding(4);
      this.cmbLIR915Protocol.Name = "cmbLIR915Protocol";
      this.cmbLIR915Protocol.Size = new System.Drawing.Size(79, 24);
      this.cmbLIR915Protocol.TabIndex = 12;
      // 
      // lblLIR915Protocol
      // 
      this.lblLIR915Protocol.AutoSize = true;
      this.lblLIR915Protocol.Location = new System.Drawing.Point(104, 100);
      this.lblLIR915Protocol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR915Protocol.Name = "lblLIR915Protocol";
      this.lblLIR915Protocol.Size = new System.Drawing.Size(128, 16);
      this.lblLIR915Protocol.TabIndex = 11;
      this.lblLIR915Protocol.Text = "Протокол передачи:";
      // 
      // lblLIR915Desc
      // 
      this.lblLIR915Desc.CausesValidation = false;
      this.lblLIR915Desc.Location = new System.Drawing.Point(17, 6);
      this.lblLIR915Desc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR915Desc.Name = "lblLIR915Desc";
      this.lblLIR915Desc.Size = new System.Drawing.Size(388, 55);
      this.lblLIR915Desc.TabIndex = 10;
      this.lblLIR915Desc.Text = "Сеть COM-интерфейсов предназначена для создания простых систем сбора и обработки " +
          "информации о перемещениях объекта на базе ПК.";
      // 
      // cmbLIR915BaudRate
      // 
      this.cmbLIR915BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLIR915BaudRate.FormattingEnabled = true;
      this.cmbLIR915BaudRate.Items.AddRange(new object[] {
            "19.2",
            "28.8",
            "38.4",
            "57.6",
            "76.8",
            "115.2",
            "230.4",
            "500.0"});
      this.cmbLIR915BaudRate.Location = new System.Drawing.Point(240, 129);
      this.cmbLIR915BaudRate.Margin = new System.Windows.Forms.Padding(4);
      this.cmbLIR915BaudRate.Name = "cmbLIR915BaudRate";
      this.cmbLIR915BaudRate.Size = new System.Drawing.Size(79, 24);
      this.cmbLIR915BaudRate.TabIndex = 8;
      // 
      // lblLIR915BaudRate
      // 
      this.lblLIR915BaudRate.AutoSize = true;
      this.lblLIR915BaudRate.Location = new System.Drawing.Point(115, 132);
      this.lblLIR915BaudRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR915BaudRate.Name = "lblLIR915BaudRate";
      this.lblLIR915BaudRate.Size = new System.Drawing.Size(117, 16);
      this.lblLIR915BaudRate.TabIndex = 7;
      this.lblLIR915BaudRate.Text = "Скорость (Кбит/c):";
      // 
      // cmbLIR915Port
      // 
      this.cmbLIR915Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLIR915Port.FormattingEnabled = true;
      this.cmbLIR915Port.Location = new System.Drawing.Point(240, 65);
      this.cmbLIR915Port.Margin = new System.Windows.Forms.Padding(4);
      this.cmbLIR915Port.Name = "cmbLIR915Port";
      this.cmbLIR915Port.Size = new System.Drawing.Size(79, 24);
      this.cmbLIR915Port.TabIndex = 6;
      // 
      // lblLIR915Port
      // 
      this.lblLIR915Port.AutoSize = true;
      this.lblLIR915Port.Location = new System.Drawing.Point(160, 68);
      this.lblLIR915Port.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR915Port.Name = "lblLIR915Port";
      this.lblLIR915Port.Size = new System.Drawing.Size(72, 16);
      this.lblLIR915Port.TabIndex = 5;
      this.lblLIR915Port.Text = "COM-порт:";
      // 
      // tabLIR917Page
      // 
      this.tabLIR917Page.BackColor = System.Drawing.Color.Transparent;
      this.tabLIR917Page.Controls.Add(this.cmbLIR917Address);
      this.tabLIR917Page.Controls.Add(this.lblLIR917Address);
      this.tabLIR917Page.Controls.Add(this.lblLIR917Desc);
      this.tabLIR917Page.ImageIndex = 2;
      this.tabLIR917Page.Location = new System.Drawing.Point(4, 74);
      this.tabLIR917Page.Margin = new System.Windows.Forms.Padding(4);
      this.tabLIR917Page.Name = "tabLIR917Page";
      this.tabLIR917Page.Padding = new System.Windows.Forms.Padding(4);
      this.tabLIR917Page.Size = new System.Drawing.Size(423, 170);
      this.tabLIR917Page.TabIndex = 4;
      this.tabLIR917Page.Text = "ЛИР-917, 17И";
      this.tabLIR917Page.UseVisualStyleBackColor = true;
      // 
      // cmbLIR917Address
      // 
      this.cmbLIR917Address.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLIR917Address.FormattingEnabled = true;
      this.cmbLIR917Address.Location = new System.Drawing.Point(240, 97);
      this.cmbLIR917Address.Margin = new System.Windows.Forms.Padding(4);
      this.cmbLIR917Address.Name = "cmbLIR917Address";
      this.cmbLIR917Address.Size = new System.Drawing.Size(65, 24);
      this.cmbLIR917Address.TabIndex = 14;
      // 
      // lblLIR917Address
      // 
      this.lblLIR917Address.AutoSize = true;
      this.lblLIR917Address.Location = new System.Drawing.Point(111, 100);
      this.lblLIR917Address.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR917Address.Name = "lblLIR917Address";
      this.lblLIR917Address.Size = new System.Drawing.Size(121, 16);
      this.lblLIR917Address.TabIndex = 13;
      this.lblLIR917Address.Text = "Номер устройства:";
      // 
      // lblLIR917Desc
      // 
      this.lblLIR917Desc.CausesValidation = false;
      this.lblLIR917Desc.Location = new System.Drawing.Point(17, 26);
      this.lblLIR917Desc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLIR917Desc.Name = "lblLIR917Desc";
      this.lblLIR917Desc.Size = new System.Drawing.Size(388, 48);
      this.lblLIR917Desc.TabIndex = 12;
      this.lblLIR917Desc.Text = "Преобразователь ПИ - USB ЛИР-917 предназначен для сбора данных с последовательног" +
          "о порта USB.";
      // 
      // ilInterfaces
      // 
      this.ilInterfaces.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilInterfaces.ImageStream")));
      this.ilInterfaces.TransparentColor = System.Drawing.Color.Black;
      this.ilInterfaces.Images.SetKeyName(0, "output_interface1.png");
      this.ilInterfaces.Images.SetKeyName(1, "com_interface1.png");
      this.ilInterfaces.Images.SetKeyName(2, "usb_interface1.png");
      this.ilInterfaces.Images.SetKeyName(3, "pci_interface1.png");
      // 
      // plMain
      // 
      this.plMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.plMain.Controls.Add(this.sbtnAccept);
      this.plMain.Controls.Add(this.tabDeviceType);
      this.plMain.Controls.Add(this.sbtnCancel);
      this.plMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.plMain.Location = new System.Drawing.Point(0, 0);
      this.plMain.Margin = new System.Windows.Forms.Padding(0);
      this.plMain.Name = "plMain";
      this.plMain.Size = new System.Drawing.Size(433, 277);
      this.plMain.TabIndex = 5;
      // 
      // sbtnAccept
      // 
      this.sbtnAccept.AutoSize = true;
      this.sbtnAccept.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.sbtnAccept.ForeColor = System.Drawing.Color.Black;
      this.sbtnAccept.Location = new System.Drawing.Point(12, 252);
      this.sbtnAccept.Name = "sbtnAccept";
      this.sbtnAccept.OffColor = System.Drawing.Color.Black;
      this.sbtnAccept.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      this.sbtnAccept.Size = new System.Drawing.Size(79, 18);
      this.sbtnAccept.TabIndex = 4;
      this.sbtnAccept.Text = "Добавить";
      this.sbtnAccept.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // sbtnCancel
      // 
      this.sbtnCancel.AutoSize = true;
      this.sbtnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.sbtnCancel.ForeColor = System.Drawing.Color.Black;
      this.sbtnCancel.Location = new System.Drawing.Point(357, 252);
      this.sbtnCancel.Name = "sbtnCancel";
      this.sbtnCancel.OffColor = System.Drawing.Color.Black;
      this.sbtnCancel.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
      this.sbtnCancel.Size = new System.Drawing.Size(64, 18);
      this.sbtnCancel.TabIndex = 3;
      this.sbtnCancel.Text = "Отмена";
      this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // AddDeviceDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(433, 277);
      this.Controls.Add(this.plMain);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Margin = new System.Windows.Forms.Padding(4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddDeviceDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Добавить новое устройство";
      this.tabDeviceType.ResumeLayout(false);
      this.tabLIR941PPage.ResumeLayout(false);
      this.tabLIR941PPage.PerformLayout();
      this.tabLIR940PPage.ResumeLayout(false);
      this.tabLIR940PPage.PerformLayout();
      this.tabLIR530Page.ResumeLayout(false);
      this.tabLIR530Page.PerformLayout();
      this.tabLIR915Page.ResumeLayout(false);
      this.tabLIR915Page.PerformLayout();
      this.tabLIR917Page.ResumeLayout(false);
      this.tabLIR917Page.PerformLayout();
      this.plMain.ResumeLayout(false);
      this.plMain.PerformLayout();
      this.ResumeLayout(false);

		}
		#endregion
	}
}
