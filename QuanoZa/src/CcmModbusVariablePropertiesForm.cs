/*
 * Lets the user pick a Modbus register type, a datatype, a start register number, a gain, an
 * offset and a substitution string for one variable, and reports them back through properties. The
 * constructor fills default type and datatype lists, and the caller should set
 * AssignedRegisterBits, IsNewVariable and the other values before the form is shown. On Load the
 * combo boxes are filled and, for a new variable, register numbers 1 to 2000 are scanned for the
 * first start whose span is free. Later edits to type, datatype or number re-run the occupancy
 * check, which toggles the OK button. Pressing OK validates the substitution string before the
 * form may close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using RainbowComponents;


namespace QuanoZa
{
  public sealed class CcmModbusVariablePropertiesForm : Form
  {
    #region members

    private IContainer components;
    private Button btnClose;
    private GroupBox gbVariable;
    private Button btnOK;

    /// <summary>
    /// Current selections. They are replaced by the RegisterType and RegisterDatatype setters and
    /// by committed combo box choices, and RegisterStartNumber and IsValidRegster read them.
    /// </summary>
    private ModbusRegisterTypeItem _selectedRegisterType;
    private ModbusRegisterDatatypeItem _selectedRegisterDatatype;

    /// <summary>
    /// Sources for the two combo boxes. The list setters replace them wholesale, and UpdateComboBox
    /// copies their items into the controls.
    /// </summary>
    private List<ModbusRegisterTypeItem> _registerTypeItems;
    private List<ModbusRegisterDatatypeItem> _registerDatatypeItems;

    private double _gain;
    private double _offset;
    private string _substitutionValue;
    private int _registerStartnumber;
    /// <summary>
    /// Keyed by a register type's RegisterType value; each BitArray marks occupied register numbers
    /// by index. IsValidRegster needs an entry for the selected type and a BitArray long enough to
    /// index RegisterEndNumber, because it uses the dictionary indexer and BitArray.Get.
    /// </summary>
    private Dictionary<int, System.Collections.BitArray> _assignedRegisterBits;

    /// <summary>
    /// Controls whether register placement can be edited and whether CheckRegister does any work.
    /// </summary>
    private bool _isNewVariable;

    /// <summary>
    /// True only while the Load handler runs, so the value changes made by its scan do not trigger
    /// CheckRegister.
    /// </summary>
    private bool _init;
    private Label lblSubst;
    private Label lblOffset;
    private Label lblGain;
    private Label lblRegNumber;
    private Label lblDatatype;
    private Label lblRegister;
    private NumericUpDown nudRegisterNumber;
    private TextBox txtSubstitutionValue;
    private TextBox txtOffset;
    private TextBox txtGain;
    private ComboBox cbxRegisterDatatype;
    private ComboBox cbxRegisterType;
    private TableLayoutPanel tableVariable;

    #endregion members


    #region dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnClose = new System.Windows.Forms.Button();
      this.gbVariable = new System.Windows.Forms.GroupBox();
      this.tableVariable = new System.Windows.Forms.TableLayoutPanel();
      this.cbxRegisterType = new System.Windows.Forms.ComboBox();
      this.cbxRegisterDatatype = new System.Windows.Forms.ComboBox();
      this.nudRegisterNumber = new System.Windows.Forms.NumericUpDown();
      this.lblRegister = new System.Windows.Forms.Label();
      this.txtGain = new System.Windows.Forms.TextBox();
      this.txtOffset = new System.Windows.Forms.TextBox();
      this.txtSubstitutionValue = new System.Windows.Forms.TextBox();
      this.lblDatatype = new System.Windows.Forms.Label();
      this.lblRegNumber = new System.Windows.Forms.Label();
      this.lblGain = new System.Windows.Forms.Label();
      this.lblOffset = new System.Windows.Forms.Label();
      this.lblSubst = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.gbVariable.SuspendLayout();
      this.tableVariable.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudRegisterNumber)).BeginInit();
      this.SuspendLayout();
      // 
      // btnClose
      //
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(243, 173); this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 0;
      this.btnClose.Text = "&Cancel";
      this.btnClose.UseVisualStyleBackColor = true;
      // 
      // gbVariable
      //
      this.gbVariable.BackColor = System.Drawing.Color.Transparent;
      this.gbVariable.Controls.Add(tableVariable); this.gbVariable.Dock = DockStyle.Fill;
      this.gbVariable.Location = new System.Drawing.Point(5, 5);
      this.gbVariable.Name = "gbVariable";
      this.gbVariable.Size = new System.Drawing.Size(332, 223);
      this.gbVariable.TabIndex = 1;
      this.gbVariable.TabStop = false;
      this.tableVariable.ColumnCount = 4; this.tableVariable.ColumnStyles.Add(new ColumnStyle());
      this.tableVariable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,100)); this.tableVariable.ColumnStyles.Add(new ColumnStyle());
      this.tableVariable.ColumnStyles.Add(new ColumnStyle()); this.tableVariable.Controls.Add(this.cbxRegisterType, 1, 0);
      this.tableVariable.Controls.Add(this.cbxRegisterDatatype, 1, 1); this.tableVariable.Controls.Add(this.nudRegisterNumber, 1, 2);
      this.tableVariable.Controls.Add(this.lblRegister, 0, 0); this.tableVariable.Controls.Add(this.txtGain, 1, 3);
      this.tableVariable.Controls.Add(this.txtOffset, 1, 4); this.tableVariable.Controls.Add(this.txtSubstitutionValue, 1, 5);
      this.tableVariable.Controls.Add(this.lblDatatype, 0, 1); this.tableVariable.Controls.Add(this.lblRegNumber, 0, 2);
      this.tableVariable.Controls.Add(this.lblGain, 0, 3); this.tableVariable.Controls.Add(this.lblOffset, 0, 4);
      this.tableVariable.Controls.Add(this.lblSubst, 0, 5); this.tableVariable.Controls.Add(this.btnClose, 3, 6);
      this.tableVariable.Controls.Add(this.btnOK, 2, 6); this.tableVariable.Dock = DockStyle.Fill;
      this.tableVariable.Location = new Point(3, 16); this.tableVariable.Name = "tableVariable";
      this.tableVariable.Padding = new Padding(5); this.tableVariable.RowCount = 7;
      this.tableVariable.RowStyles.Add(new RowStyle()); this.tableVariable.RowStyles.Add(new RowStyle());
      this.tableVariable.RowStyles.Add(new RowStyle()); this.tableVariable.RowStyles.Add(new RowStyle());
      this.tableVariable.RowStyles.Add(new RowStyle()); this.tableVariable.RowStyles.Add(new RowStyle());
      this.tableVariable.RowStyles.Add(new RowStyle(SizeType.Percent, 100)); this.tableVariable.Size = new Size(326, 204);
      this.tableVariable.TabIndex = 2; this.tableVariable.SetColumnSpan(this.cbxRegisterType, 3);
      this.cbxRegisterType.Dock = DockStyle.Fill; this.cbxRegisterType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbxRegisterType.FormattingEnabled = true; this.cbxRegisterType.Location = new Point(108, 8);
      this.cbxRegisterType.Name = "cbxRegisterType"; this.cbxRegisterType.Size = new Size(210, 21);
      this.cbxRegisterType.TabIndex = 8; this.cbxRegisterType.SelectionChangeCommitted += new EventHandler(this.cbxRegisterType_SelectionChangeCommitted);
      this.tableVariable.SetColumnSpan(this.cbxRegisterDatatype, 3); this.cbxRegisterDatatype.Dock = DockStyle.Fill;
      this.cbxRegisterDatatype.DropDownStyle = ComboBoxStyle.DropDownList; this.cbxRegisterDatatype.FormattingEnabled = true;
      this.cbxRegisterDatatype.Location = new Point(108, 35); this.cbxRegisterDatatype.Name = "cbxRegisterDatatype";
      this.cbxRegisterDatatype.Size = new Size(210, 21); this.cbxRegisterDatatype.TabIndex = 9;
      this.cbxRegisterDatatype.SelectionChangeCommitted += new EventHandler(this.cbxRegisterDatatype_SelectionChangeCommitted);
      this.tableVariable.SetColumnSpan(this.nudRegisterNumber, 3);
      this.nudRegisterNumber.Dock = DockStyle.Fill;
      this.nudRegisterNumber.Location = new Point(108, 62);
      this.nudRegisterNumber.Maximum = new decimal(new int[] { 2000, 0, 0, 0});
      this.nudRegisterNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0});
      this.nudRegisterNumber.Name = "nudRegisterNumber";
      this.nudRegisterNumber.Size = new Size(210, 20);
      this.nudRegisterNumber.TabIndex = 13; this.nudRegisterNumber.TextAlign = HorizontalAlignment.Right;
      this.nudRegisterNumber.Value = new decimal(new int[] { 1, 0, 0, 0});
      this.nudRegisterNumber.ValueChanged += new EventHandler(this.nudRegisterNumber_ValueChanged); this.lblRegister.AutoSize = true;
      this.lblRegister.Dock = DockStyle.Fill; this.lblRegister.Location = new Point(8, 5);
      this.lblRegister.Name = "lblRegister"; this.lblRegister.Size = new Size(94, 27);
      this.lblRegister.TabIndex = 2; this.lblRegister.Text = "Register type:"; this.lblRegister.TextAlign = ContentAlignment.MiddleLeft;
      this.tableVariable.SetColumnSpan(this.txtGain, 3); this.txtGain.Dock = DockStyle.Fill;
      this.txtGain.Location = new Point(108, 88); this.txtGain.Name = "txtGain";
      this.txtGain.Size = new Size(210, 20); this.txtGain.TabIndex = 10; this.txtGain.Text = "1.0";
      this.tableVariable.SetColumnSpan(this.txtOffset, 3); this.txtOffset.Dock = DockStyle.Fill; this.txtOffset.Location = new Point(108, 114);
      this.txtOffset.Name = "txtOffset"; this.txtOffset.Size = new Size(210, 20);
      this.txtOffset.TabIndex = 11; this.txtOffset.Text = "0.0";
      this.tableVariable.SetColumnSpan(this.txtSubstitutionValue, 3); this.txtSubstitutionValue.Dock = DockStyle.Fill;
      this.txtSubstitutionValue.Location = new Point(108, 140);
      this.txtSubstitutionValue.Name = "txtSubstitutionValue";
      this.txtSubstitutionValue.Size = new Size(210, 20);
      this.txtSubstitutionValue.TabIndex = 12; this.lblDatatype.AutoSize = true; this.lblDatatype.Dock = DockStyle.Fill;
      this.lblDatatype.Location = new Point(8, 32); this.lblDatatype.Name = "lblDatatype";
      this.lblDatatype.Size = new Size(94, 27); this.lblDatatype.TabIndex = 3; this.lblDatatype.Text = "Register datatype:";
      this.lblDatatype.TextAlign = ContentAlignment.MiddleLeft; this.lblRegNumber.AutoSize = true; this.lblRegNumber.Dock = DockStyle.Fill;
      this.lblRegNumber.Location = new Point(8, 59); this.lblRegNumber.Name = "lblRegNumber";
      this.lblRegNumber.Size = new Size(94, 26); this.lblRegNumber.TabIndex = 4; this.lblRegNumber.Text = "Register number:";
      this.lblRegNumber.TextAlign = ContentAlignment.MiddleLeft; this.lblGain.AutoSize = true; this.lblGain.Dock = DockStyle.Fill;
      this.lblGain.Location = new Point(8, 85); this.lblGain.Name = "lblGain"; this.lblGain.Size = new Size(94, 26);
      this.lblGain.TabIndex = 5; this.lblGain.Text = "Gain:"; this.lblGain.TextAlign = ContentAlignment.MiddleLeft;
      this.lblOffset.AutoSize = true; this.lblOffset.Dock = DockStyle.Fill; this.lblOffset.Location = new Point(8, 111);
      this.lblOffset.Name = "lblOffset"; this.lblOffset.Size = new Size(94, 26);
      this.lblOffset.TabIndex = 6; this.lblOffset.Text = "Offset:"; this.lblOffset.TextAlign = ContentAlignment.MiddleLeft;
      this.lblSubst.AutoSize = true; this.lblSubst.Dock = DockStyle.Fill;
      this.lblSubst.Location = new Point(8, 137); this.lblSubst.Name = "lblSubst";
      this.lblSubst.Size = new Size(94, 26); this.lblSubst.TabIndex = 7;
      this.lblSubst.Text = "Substitution value:"; this.lblSubst.TextAlign = ContentAlignment.MiddleLeft;
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK; this.btnOK.Location = new Point(162, 173);
      this.btnOK.Name = "btnOK"; this.btnOK.Size = new Size(75, 23);
      this.btnOK.TabIndex = 1; this.btnOK.Text = "OK"; this.btnOK.UseVisualStyleBackColor = true;
      // 
      // CcmModbusVariablePropertiesForm
      //
      this.AcceptButton = this.btnOK; 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; this.CancelButton = btnClose;
      this.ClientSize = new System.Drawing.Size(342, 233);
      this.Controls.Add(this.gbVariable); this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(300, 250);
      this.Name = "CcmModbusVariablePropertiesForm"; this.Padding = new System.Windows.Forms.Padding(5);
      this.ShowIcon = false;
      this.ShowInTaskbar = false; this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Select variable properties for Modbus slave"; TopMost = true;
      this.FormClosing += new FormClosingEventHandler(this.CCMModbusVariablePropertiesForm_FormClosing);
      this.Load += new System.EventHandler(this.CCMModbusVariablePropertiesForm_Load);
      this.gbVariable.ResumeLayout(false);
      this.tableVariable.ResumeLayout(false); this.tableVariable.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudRegisterNumber)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion Windows Form Designer generated code

    #endregion dispose


    #region public interface

    /// <summary>
    /// Initializes a new CCM Modbus register properties form with default settings.
    /// </summary>
    /// <param name="defaultRegisterType">Predefined register type</param>
    /// <param name="defaultRegisterDatatype">Predefined register datatype</param>
    public CcmModbusVariablePropertiesForm(ModbusRegisterTypeItem defaultRegisterType,
      ModbusRegisterDatatypeItem defaultRegisterDatatype)
    {
      InitializeComponent();

      _selectedRegisterType = defaultRegisterType;
      _selectedRegisterDatatype = defaultRegisterDatatype;

      // Default register types offered until RegisterTypeItems replaces the list.
      _registerTypeItems = new List<ModbusRegisterTypeItem>(1 * 4) {
        new ModbusRegisterTypeItem("C - One single Coil Register", 0, 1),
        new ModbusRegisterTypeItem("S - One single State Register", 10000, 1),
        new ModbusRegisterTypeItem("I - One Input Register", 30000, 16),
        new ModbusRegisterTypeItem("H - One Holding Register", 40000, 16)
      };

      // Default datatypes, each with the bit length that RegisterStartNumber divides by the
      // register's bit length.
      _registerDatatypeItems = new List<ModbusRegisterDatatypeItem>(2 * 4) {
        new ModbusRegisterDatatypeItem("0 = unsigned word", 0, 16),
        new ModbusRegisterDatatypeItem("1 = signed word", 1, 16),
        new ModbusRegisterDatatypeItem("2 = unsigned long", 2, 32),
        new ModbusRegisterDatatypeItem("3 = signed long", 3, 32),
        new ModbusRegisterDatatypeItem("4 = IEEE float", 4, 32),
        new ModbusRegisterDatatypeItem("5 = Bit", 5, 1),
        new ModbusRegisterDatatypeItem("6 = String 20", 6, 160),
        new ModbusRegisterDatatypeItem("7 = String 40", 7, 320)
      };

      // Starts empty. A new variable therefore needs AssignedRegisterBits set, with an entry for
      // its register type, before the form loads.
      _assignedRegisterBits = new Dictionary<int, System.Collections.BitArray>(1 * 4);
    }

    /// <summary>
    /// Initializes a new CCM Modbus register properties form with default settings.
    /// </summary>
    public CcmModbusVariablePropertiesForm()
      : this(new ModbusRegisterTypeItem("H - One Holding Register", 40000, 16),
        new ModbusRegisterDatatypeItem("1 = signed word", 1, 16))
    {
    }

    /// <summary>
    /// Returns or sets the selected register type.
    /// </summary>
    /// <value><see cref="ModbusRegisterTypeItem"/></value>
    public ModbusRegisterTypeItem RegisterType
    {
      get
      {
        return _selectedRegisterType;
      }
      set
      {
        // Resolves the value to the matching instance in the current list by its RegisterType key,
        // because the combo box holds those instances and selects by reference.
        _selectedRegisterType =
          _registerTypeItems.FirstOrDefault(elem => elem.RegisterType == value.RegisterType);
        UpdateComboBox();
      }
    }

    /// <summary>
    /// Sets the available list of register types.
    /// </summary>
    /// <value><see cref="List&lt;ModbusRegisterTypeItem&gt;"/></value>
    public List<ModbusRegisterTypeItem> RegisterTypeItems
    {
      set
      {
        // A null list is ignored, so the previous list and combo box contents stay.
        if (!ReferenceEquals(value, null))
        {
          _registerTypeItems = value;
          UpdateComboBox();
        }
      }
    }

    /// <summary>
    /// Returns or sets the selected register datatype.
    /// </summary>
    /// <value><see cref="ModbusRegisterDatatypeItem"/></value>
    public ModbusRegisterDatatypeItem RegisterDatatype
    {
      get
      {
        return _selectedRegisterDatatype;
      }
      set
      {
        if (!ReferenceEquals(null, value))
        {
          // Like RegisterType, this picks the list's own instance whose Datatype matches.
          _selectedRegisterDatatype =
            _registerDatatypeItems.FirstOrDefault(elem => elem.Datatype == value.Datatype);
          UpdateComboBox();
        }
      }
    }

    /// <summary>
    /// Sets the available list of register datatypes.
    /// </summary>
    /// <value><see cref="List&lt;ModbusRegisterDatatypeItem&gt;"/></value>
    public List<ModbusRegisterDatatypeItem> RegisterDatatypeItems
    {
      set
      {
        if (!ReferenceEquals(value, null))
        {
          _registerDatatypeItems = value;
          UpdateComboBox();
        }
      }
    }

    /// <summary>
    /// Returns or sets the first register number.
    /// </summary>
    /// <value>
    /// A value that is contained in the range from 1 to 2000.
    /// </value>
    public int RegisterStartNumber
    {
      get
      {
        // The getter has a side effect: it also recomputes RegisterEndNumber from the current
        // datatype and register bit lengths. Callers must read it before RegisterEndNumber to get
        // a current end value.
        _registerStartnumber = (int)nudRegisterNumber.Value;

        if (_selectedRegisterDatatype.DatatypeBitLength < _selectedRegisterType.RegisterBitLength)
        {
          // A datatype narrower than one register, such as a 1-bit datatype on a 16-bit register,
          // fits in the start register, so start and end are equal.
          RegisterEndNumber = _registerStartnumber;
        }
        else
        {
          // Integer division gives how many registers the value spans. For example, with
          // DatatypeBitLength 32 and RegisterBitLength 16 at start 5, the end is 5 + 2 - 1 = 6.
          // With 160 bits on 16-bit registers, the end is start + 9.
          RegisterEndNumber = _registerStartnumber +
                                _selectedRegisterDatatype.DatatypeBitLength /
                                  _selectedRegisterType.RegisterBitLength - 1;
        }

        return _registerStartnumber;
      }

      set
      {
        _registerStartnumber = value;
        // Assigning the control raises ValueChanged, which runs CheckRegister unless _init is set.
        nudRegisterNumber.Value = _registerStartnumber;
      }
    }

    /// <summary>
    /// Returns or sets the last register number.
    /// </summary>
    /// <value>
    /// A value that is contained in the range from 1 to 2000.
    /// </value>
    public int RegisterEndNumber
    {
      get;
      set;
    }

    /// <summary>
    /// Returns or sets gain.
    /// </summary>
    public double Gain
    {
      get
      {
        // Parses the text box through EvveDex.ConvertString and writes the converted value back,
        // so the box shows exactly the number that is returned.
        _gain = EvveDex.ConvertString.ToDouble(txtGain.Text, 1.0);
        txtGain.Text = EvveDex.ConvertString.ToString(_gain);
        return _gain;
      }

      set
      {
        _gain = value;
        txtGain.Text = EvveDex.ConvertString.ToString(_gain);
      }
    }

    /// <summary>
    /// Returns or sets offset.
    /// </summary>
    public double Offset
    {
      get
      {
        // Same parse-and-rewrite round trip as Gain, with 0.0 passed instead of 1.0.
        _offset = EvveDex.ConvertString.ToDouble(txtOffset.Text, 0.0);
        txtOffset.Text = EvveDex.ConvertString.ToString(_offset);
        return _offset;
      }

      set
      {
        _offset = value;
        txtOffset.Text = EvveDex.ConvertString.ToString(_offset);
      }
    }

    /// <summary>
    /// Returns or sets raw value, engineering value mapping (raw(1)=value(1);raw(2)=value(2))
    /// </summary>
    public string SubstitutionValue
    {
      get
      {
        _substitutionValue = txtSubstitutionValue.Text;
        return _substitutionValue;
      }

      set
      {
        // Null is stored as an empty string, so the getter never returns null from an unset value.
        _substitutionValue = !ReferenceEquals(null, value) ? value : string.Empty;
        txtSubstitutionValue.Text = _substitutionValue;
      }
    }

    /// <summary>
    /// Represents all already occupied register bits
    /// </summary>
    public Dictionary<int, System.Collections.BitArray> AssignedRegisterBits
    {
      get
      {
        return _assignedRegisterBits;
      }

      set
      {
        // A null assignment is ignored and the existing map is kept.
        if (!ReferenceEquals(null, value))
        {
          _assignedRegisterBits = value;
        }
      }
    }

    /// <summary>
    /// Returns or sets if it's a new or existing variable.
    /// </summary>
    public bool IsNewVariable
    {
      get
      {
        return _isNewVariable;
      }
      set
      {
        _isNewVariable = value;
        // An existing variable cannot move its register placement. Only gain, offset and
        // substitution stay editable, and CheckRegister skips its check.
        cbxRegisterType.Enabled = _isNewVariable;
        cbxRegisterDatatype.Enabled = _isNewVariable;
        nudRegisterNumber.Enabled = _isNewVariable;
      }
    }
    #endregion public interface

    #region private methods

    /// <summary>
    /// Updates user dialog: All comboboxes with according items.
    /// </summary>
    private void UpdateComboBox()
    {
      if (!ReferenceEquals(_registerTypeItems, null))
      {
        // The controls are rebuilt from the lists on every call and then reselected by key.
        // Setting SelectedItem in code does not raise SelectionChangeCommitted, so no check runs
        // here.
        cbxRegisterType.Items.Clear();
        _registerTypeItems.ForEach(elem => cbxRegisterType.Items.Add(elem));

        if (cbxRegisterType.Items.Count > 0)
        {
          cbxRegisterType.SelectedItem =
            _registerTypeItems.FirstOrDefault(elem => elem.RegisterType == _selectedRegisterType.RegisterType);
        }
      }

      if (!ReferenceEquals(_registerDatatypeItems, null))
      {
        cbxRegisterDatatype.Items.Clear();
        _registerDatatypeItems.ForEach(elem => cbxRegisterDatatype.Items.Add(elem));

        if (cbxRegisterDatatype.Items.Count > 0)
        {
          cbxRegisterDatatype.SelectedItem =
            _registerDatatypeItems.FirstOrDefault(elem => elem.Datatype == _selectedRegisterDatatype.Datatype);
        }
      }
    }

    /// <summary>
    /// Makes sure that substitution value contains only numeric values or NULL.
    /// </summary>
    private void IsSubstitutationValueValid()
    {
      string substitution = txtSubstitutionValue.Text.Trim();
      // The text is expected as pairs separated by semicolons, for example "1=10;2=null".
      string[] keyValuePairs = substitution.Split(';');

      // More than 27 segments is rejected. A trailing semicolon adds an empty segment, and that
      // segment counts toward the limit.
      if (keyValuePairs.Length > 27)
      {
        throw new Exception("Substitution value must contain only 25 pairs.");
      }

      foreach (var pair in keyValuePairs)
      {
        string[] keyValue = pair.Split('=');
        bool valid = true;
        // A single part must be "null" (trimmed, any case) or all digits. An empty segment passes
        // because All is true for an empty string.
        if (keyValue.Length == 1)
        {
          if (string.CompareOrdinal(keyValue[0].Trim().ToLowerInvariant(), "null") != 0)
          {
            // The digit test runs on untrimmed text, so " 1", "-5" and "1.5" are rejected.
            valid = keyValue[0].All(char.IsDigit);
          }
        }
        else if (keyValue.Length >= 2)
        {
          // Only the first two parts are checked, so anything after a second '=' is ignored.
          bool keyValid = true;
          bool valueValid = true;
          if (string.CompareOrdinal(keyValue[0].Trim().ToLowerInvariant(), "null") != 0)
          {
            keyValid = keyValue[0].All(char.IsDigit);
          }

          if (string.CompareOrdinal(keyValue[1].Trim().ToLowerInvariant(), "null") != 0)
          {
            valueValid = keyValue[1].All(char.IsDigit);
          }

          if (keyValid == false || valueValid == false)
          {
            valid = false;
          }
        }

        if (valid == false)
        {
          // The exception is caught by the FormClosing handler, which shows its message to the
          // user.
          throw new Exception("Substitution value must contain only numeric values or NULL.");
        }
      }
    }

    /// <summary>
    /// "cbxRegisterType" SelectionChangeCommitted event handler. Calls CheckRegister.
    /// </summary>
    /// <param name="sender"><see cref="object"/></param>
    /// <param name="e"><see cref="EventArgs"/></param>
    private void cbxRegisterType_SelectionChangeCommitted(object sender, EventArgs e)
    {
      // The user's choice is stored even when no check runs, so later reads of RegisterStartNumber
      // use the new type.
      _selectedRegisterType = (ModbusRegisterTypeItem)cbxRegisterType.SelectedItem;
      if (!_init)
      {
        CheckRegister();
      }
    }

    /// <summary>
    /// "cbxRegisterDatatype" SelectionChangeCommitted event handler. Calls CheckRegister.
    /// </summary>
    /// <param name="sender"><see cref="object"/></param>
    /// <param name="e"><see cref="EventArgs"/></param>
    private void cbxRegisterDatatype_SelectionChangeCommitted(object sender, EventArgs e)
    {
      // The same flow as the register type handler, applied to the datatype.
      _selectedRegisterDatatype = (ModbusRegisterDatatypeItem)cbxRegisterDatatype.SelectedItem;
      if (!_init)
      {
        CheckRegister();
      }
    }

    /// <summary>
    /// "nudRegisterNumber.ValueChanged" event method. Calls CheckRegister.
    /// </summary>
    /// <param name="sender"><see cref="object"/></param>
    /// <param name="e"><see cref="EventArgs"/></param>
    private void nudRegisterNumber_ValueChanged(object sender, EventArgs e)
    {
      // Fires for user edits and for code assignments to the control, so the Load scan depends on
      // _init to stay silent.
      if (!_init)
      {
        CheckRegister();
      }
    }

    /// <summary>
    /// If the variable is new, checks if the register and datatype combination is valid and enables/disables
    /// the ok button and highlights the register number as error.
    /// </summary>
    private void CheckRegister()
    {
      // An existing variable keeps its placement, so the OK button and text color are left
      // unchanged.
      if (!IsNewVariable) return;

      bool isValid = IsValidRegster();
      // A conflict shows the register number in Definitions.NotFoundColor and disables OK, so the
      // dialog cannot be accepted with overlapping registers.
      nudRegisterNumber.ForeColor = isValid ? SystemColors.WindowText : Definitions.NotFoundColor;
      btnOK.Enabled = isValid;
    }

    /// <summary>
    /// Checks if the register and datatype combination is valid.
    /// </summary>
    /// <returns>Valid true/false</returns>
    private bool IsValidRegster()
    {
      bool isValid = true;

      // Each register type has its own occupancy map, chosen by the selected type's key.
      System.Collections.BitArray registerVariables = _assignedRegisterBits[_selectedRegisterType.RegisterType];


      // The initializer reads RegisterStartNumber once, and that read updates RegisterEndNumber
      // before the loop condition first reads it.
      for (int i = RegisterStartNumber; i <= RegisterEndNumber; i++)
      {
        // The loop does not stop early: if any bit in the span from start to end is set, the
        // result is false.
        if (registerVariables.Get(i))
        {
          isValid = false;
        }
      }

      return isValid;
    }

    /// <summary>
    /// "CCMModbusVariablePropertiesForm" Load event handler. 
    /// Inits combo boxes and, for a new variable, selects the first free register number
    /// or shows "no free register number anymore" and closes the dialog.
    /// </summary>
    /// <param name="sender"><see cref="object"/></param>
    /// <param name="e"><see cref="EventArgs"/></param>
    private void CCMModbusVariablePropertiesForm_Load(object sender, EventArgs e)
    {
      // Suppresses CheckRegister while the combo boxes are filled and nudRegisterNumber is
      // stepped.
      _init = true;

      UpdateComboBox();

      if (IsNewVariable)
      {
        bool freeRegisterFound = false;
        // The search runs from Minimum to Maximum (1 to 2000), so the first free start number
        // found is the lowest one.
        for (decimal i = nudRegisterNumber.Minimum; i <= nudRegisterNumber.Maximum; i++)
        {
          // The control value must be set before IsValidRegster, because that method reads the
          // start number from the control.
          nudRegisterNumber.Value = i;
          if (IsValidRegster())
          {
            freeRegisterFound = true;
            break;
          }
        }

        // If no start number in the range fits, the dialog is cancelled right away. The
        // FormClosing check does not run for a cancelled result.
        if (!freeRegisterFound)
        {
          MessageBox.Show("no free register number anymore", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          DialogResult = DialogResult.Cancel;
          Close();
        }
      }

      _init = false;
    }
    #endregion private methods

    private void CCMModbusVariablePropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only an OK close is validated, so Cancel, Escape or the close box always close without
      // checking.
      if (this.DialogResult == DialogResult.OK)
      {
        try
        {
          this.IsSubstitutationValueValid();
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          // Cancelling the close keeps the dialog open, so the user can correct the substitution
          // text.
          e.Cancel = true;
        }
      }
    }
  }
}
