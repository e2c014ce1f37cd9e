/*
 * Lets the user edit a list of speed and torque points in a two-column grid and plots them as a
 * dotted curve on a graphic panel. The grid holds the data: SetCurve fills both the grid and the
 * curve, GetCurve reads the grid back, and each finished cell edit rebuilds the curve from the
 * grid. The File menu loads and stores the points as a binary file made of a 32-bit count followed
 * by that many pairs of single-precision floats. Save closes the dialog with OK and Cancel closes
 * it with Cancel, without writing to disk.
 */
using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using RaltaLia.Localization;
using RaltaLia.Windows.Forms;
using RaltaLia.Windows.GuiComponents;
using RaltaLia.Instruments.LVDataTable;

using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.RalneVan
{
    public class RalneVanTNDlg : LVFileModuleForm, ITranslatableContainer
    {
        /// <summary>
        /// Both axes are configured in OnLoad and are symmetric about zero (-100 to 100), with
        /// their numbers hidden.
        /// </summary>
        private LVGraphicCenterLinAxis graphicVAxis = new LVGraphicCenterLinAxis();
        private LVGraphicCenterLinAxis graphicHAxis = new LVGraphicCenterLinAxis();
        /// <summary>
        /// Mirrors the grid rows; it is cleared and refilled in SetCurve and OnCellEndEdit, never
        /// appended to alone.
        /// </summary>
        private LVGraphicPointCurve curveTN = new LVGraphicPointCurve();
        /// <summary>
        /// Written by OnCellValidating and read by OnCellEndEdit for the same cell edit, so it only
        /// holds a meaningful value between those two events.
        /// </summary>
        private float lastValue;

        // The components members
        private System.ComponentModel.IContainer components;
        private RaltaLia.Windows.Forms.LVButton btnSave;
        private RaltaLia.Windows.Forms.LVButton btnCancel;
        private RaltaLia.Windows.Forms.LVGraphicPanel graphicPanel;
        private RaltaLia.Instruments.LVDataTable.LVDataGridViewClickable dataGridView;
        private RaltaLia.Windows.Forms.LVLabel labelTDesc;
        private RaltaLia.Windows.Forms.LVLabel labelNDesc;
        private RaltaLia.Windows.Forms.LVLabel labelYAxis;
        private RaltaLia.Windows.Forms.LVLabel labelXAxis;
        private System.Windows.Forms.DataGridViewTextBoxColumn Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn Torque;
        private RaltaLia.Windows.Forms.LVLanguagePropertyProvider languageProvider;
        private RaltaLia.Windows.Forms.LVIdPropertyProvider idProvider;
        private RaltaLia.Windows.Forms.LVModuleMenu mainMenu;
        private MenuItem menuFile;
        private MenuItem menuOpen;
        private MenuItem menuSaveAs;

        /// <summary>
        /// InitializeComponent must run first because every control and menu field used below is
        /// created there; the designer's English texts are then replaced by translated ones.
        /// </summary>
        public RalneVanTNDlg(LVEmsGlobal.UnitsEnum units)
        {
            InitializeComponent();

            menuFile.Text = Resources.Translation.Strings.MenuFile;
            menuOpen.Text = Resources.Translation.Strings.MenuOpen;
            menuSaveAs.Text = Resources.Translation.Strings.MenuSaveAs;
			
            LVThreadSafe.SetText(this, Resources.Translation.Strings.TorqueSpeedDlgTitle);
            LVThreadSafe.SetText(btnSave, Resources.Translation.Strings.TorqueSpeedDlgBtnSave);
            LVThreadSafe.SetText(btnCancel, Resources.Translation.Strings.TorqueSpeedDlgBtnCancel);

            // Metric and SI show torque in N·m. Every other unit setting uses
            // TorqueSpeedDlgTorqueImpDesc.
            if(units == LVEmsGlobal.UnitsEnum.SI || units == LVEmsGlobal.UnitsEnum.Metric)
                LVThreadSafe.SetText(labelTDesc, Resources.Translation.Strings.TorqueSpeedDlgTorqueDesc);
            else
                LVThreadSafe.SetText(labelTDesc, Resources.Translation.Strings.TorqueSpeedDlgTorqueImpDesc);

            LVThreadSafe.SetText(labelNDesc, Resources.Translation.Strings.TorqueSpeedDlgSpeedDesc);
            LVThreadSafe.SetText(labelXAxis, Resources.Translation.Strings.TorqueSpeedDlgXAxis);
            LVThreadSafe.SetText(labelYAxis, Resources.Translation.Strings.TorqueSpeedDlgYAxis);

            // Column 0 is Speed and column 1 is Torque, in the order the designer adds them;
            // GetCurve, SetCurve and SaveFile rely on the same indexes.
            dataGridView.Columns[0].HeaderText = Resources.Translation.Strings.TorqueSpeedDlgXAxis;
            dataGridView.Columns[1].HeaderText = Resources.Translation.Strings.TorqueSpeedDlgYAxis;

            mainMenu.EnableItemEvents();
            Initialize();

            // Filter pairs are "description|pattern", and the default extension is given without a
            // dot.
            this.BrowserFilter = "Mechanical Load Files (*.mld)|*.mld|All files (*.*)|*.*";
            this.BrowserDefaultExt = "mld";
        }

        public ResourceManager GetRessMgr()
        {
            return LVLanguage.GetTranslateResManager(Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// The grid ends up with exactly ptList.GetLength(0) rows; a 3x2 array gives three rows,
        /// and a 0x2 array leaves both the grid and the curve empty.
        /// </summary>
        public void SetCurve(float[,] ptList)
        {
            // Allows to add rows.
            dataGridView.AllowUserToAddRows = true;
            dataGridView.AllowUserToDeleteRows = true;
            dataGridView.Rows.Clear();
            dataGridView.Rows.Add(ptList.GetLength(0));
            // Turning adding off again removes the editable new-row placeholder, which would
            // otherwise be counted in Rows.Count and read by GetCurve as an extra point.
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;

            curveTN.ClearData();
            for (int i = 0; i < ptList.GetLength(0); i++)
            {
                curveTN.AddData(ptList[i, 0], ptList[i, 1]);
                dataGridView.Rows[i].Cells[0].Value = ptList[i, 0];
                dataGridView.Rows[i].Cells[1].Value = ptList[i, 1];
            }
        }

        /// <summary>
        /// Each cell is converted with Convert.ToSingle, so an empty (null) cell reads as 0, and a
        /// string that does not parse throws, which OnCellEndEdit relies on.
        /// </summary>
        public float[,] GetCurve()
        {
            float[,] ptList = new float[dataGridView.Rows.Count, 2];

            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                ptList[i, 0] = Convert.ToSingle(dataGridView.Rows[i].Cells[0].Value);
                ptList[i, 1] = Convert.ToSingle(dataGridView.Rows[i].Cells[1].Value);
            }

            return ptList;
        }

        /// <summary>
        /// Attaching both axes to the curve before the first DisplayGraphTN lets the points be
        /// placed in axis coordinates when the panel draws.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // Initialize graphic Panel.
            graphicHAxis.Min = -100;
            graphicHAxis.Max = 100;
            graphicHAxis.Spacing = 50;
            graphicHAxis.Orientation = RaltaLia.Windows.Forms.Orientation.Horizontal;
            graphicHAxis.ShowNumbers = false;
            graphicHAxis.ShowFirstNumber = false;
            graphicHAxis.ShowLastNumber = false;
            graphicHAxis.DivInOtherAxis = 100;
            graphicHAxis.NoOtherDiv = 1;
            graphicHAxis.NbrSubDivision = 0;
            graphicPanel.AddDrawableToPanel(graphicHAxis, GraphicPanel.PanelsEnum.Mainpanel);

            graphicVAxis.Min = -100;
            graphicVAxis.Max = 100;
            graphicVAxis.Spacing = 50;
            graphicVAxis.Orientation = RaltaLia.Windows.Forms.Orientation.Vertical;
            graphicVAxis.ShowNumbers = false;
            graphicVAxis.ShowFirstNumber = false;
            graphicVAxis.ShowLastNumber = false;
            graphicVAxis.DivInOtherAxis = 100;
            graphicVAxis.NoOtherDiv = 1;
            graphicVAxis.NbrSubDivision = 0;
            graphicPanel.AddDrawableToPanel(graphicVAxis, GraphicPanel.PanelsEnum.Mainpanel);

            curveTN.HorizontalAxis = graphicHAxis;
            curveTN.VerticalAxis = graphicVAxis;
            curveTN.DotRadius = 1.5f;

            DisplayGraphTN();
            graphicPanel.AddDrawableToPanel(curveTN, GraphicPanel.PanelsEnum.Mainpanel);
        }

        /// <summary>
        /// Only sets the result; nothing is written to a file, unlike the Save As menu entry.
        /// </summary>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// btnCancel already carries DialogResult.Cancel from the designer, so this repeats it for
        /// the explicit click.
        /// </summary>
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            Close();
        }

        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The "as" cast yields null for any cell that is not a text cell, and such cells are
            // skipped.
            DataGridViewTextBoxCell textBoxCell = dataGridView[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            if (textBoxCell != null)
            {
                try
                {
                    // The converted value is discarded and e.Cancel is never set, so invalid text
                    // still ends the edit and reaches OnCellEndEdit.
                    Convert.ToSingle(e.FormattedValue);
                }
                catch
                {
                    // This is kept only when the typed text does not convert. OnCellEndEdit
                    // writes it back if rebuilding the curve then fails.
                    lastValue = Convert.ToSingle(dataGridView[e.ColumnIndex, e.RowIndex].Value);
                }
            }
        }

        /// <summary>
        /// Triggered when the edit of a cell ends, its value committed.
        /// </summary>
        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // GetCurve runs before ClearData, so an unparsable cell throws while the old curve is
            // still intact and only the edited cell is restored.
            try
            {
                float[,] ptList = GetCurve();

                curveTN.ClearData();
                for (int i = 0; i < ptList.GetLength(0); i++)
                {
                    curveTN.AddData(ptList[i, 0], ptList[i, 1]);
                    // Writing the parsed floats back turns typed strings into numbers, so the "N2"
                    // cell format applies to them.
                    dataGridView.Rows[i].Cells[0].Value = ptList[i, 0];
                    dataGridView.Rows[i].Cells[1].Value = ptList[i, 1];
                }

                DisplayGraphTN();
            }
            catch
            {
                // Restore previous value.
                dataGridView[e.ColumnIndex, e.RowIndex].Value = lastValue;
            }
        }

        /// <summary>
        /// Keeps the axis labels beside the zero axes at the panel centre; with the designer panel
        /// (left -1, width 510) the Y label lands at -1 + 255 + 10 = 264.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            labelYAxis.Left = graphicPanel.Left + graphicPanel.Width/2 + 10;
            labelXAxis.Top = graphicPanel.Top + graphicPanel.Height/2 + 10;
        }

        private void DisplayGraphTN()
        {
            // Refresh repaints the form and its children at once instead of waiting for a later
            // paint message.
            curveTN.DoDraw = true;
            this.Refresh();
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            // The Id strings match those assigned to the menu items with idProvider.SetId in
            // InitializeComponent.
            switch (((LVModuleMenuEventArgs)e).Id)
            {
                case "File.Open":
                    if (openFileDialog.ShowDialog() != DialogResult.OK)
                        return;
                    try
                    {
                        OpenFile(openFileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be read (truncated, malformed) is reported, not loaded.
                        MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    SetCurve(GetCurve());
                    DisplayGraphTN();
                    break;
                case "File.SaveAs":
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                        return;
                    SaveFile(saveFileDialog.FileName);
                    break;
            }
        }

        /// <summary>
        /// The grid is only touched after every pair has been read, so a short file throws
        /// EndOfStreamException with the current curve unchanged. The finally block closes the
        /// reader, which also closes the file stream. A file with a count of 2 is 4 + 2 × 8 = 20
        /// bytes, read in BinaryReader's little-endian order.
        /// </summary>
        private void OpenFile(string fileName)
        {
            BinaryReader br = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read));
            float[,] ptList;
            
            try
            {
                int length = br.ReadInt32();
                // A negative count read from the file makes this allocation throw, and the menu
                // handler reports it.
                ptList = new float[length, 2];
                for(int i = 0;i < length;i++)
                {
                    ptList[i, 0] = br.ReadSingle();
                    ptList[i, 1] = br.ReadSingle();
                }

                SetCurve(ptList);
            }
            finally
            {
                br.Close();
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing file; the layout written here is the one OpenFile
        /// reads back.
        /// </summary>
        private void SaveFile(string fileName)
        {
            BinaryWriter bw = new BinaryWriter(new FileStream(fileName, FileMode.Create));

            // Rows.Count is an int, so the count is written as a 32-bit integer, matching
            // ReadInt32.
            bw.Write(dataGridView.Rows.Count);
            for(int i = 0;i < dataGridView.Rows.Count;i++)
            {
                bw.Write(Convert.ToSingle(dataGridView.Rows[i].Cells[0].Value));
                bw.Write(Convert.ToSingle(dataGridView.Rows[i].Cells[1].Value));
            }

            bw.Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the property providers created with it in
            // InitializeComponent.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSave = new RaltaLia.Windows.Forms.LVButton();
            this.btnCancel = new RaltaLia.Windows.Forms.LVButton();
            this.graphicPanel = new RaltaLia.Windows.Forms.LVGraphicPanel();
            this.dataGridView = new RaltaLia.Instruments.LVDataTable.LVDataGridViewClickable();
            this.Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Torque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelTDesc = new RaltaLia.Windows.Forms.LVLabel();
            this.labelNDesc = new RaltaLia.Windows.Forms.LVLabel();
            this.labelYAxis = new RaltaLia.Windows.Forms.LVLabel();
            this.labelXAxis = new RaltaLia.Windows.Forms.LVLabel();
            this.languageProvider = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuOpen = new System.Windows.Forms.MenuItem();
            this.menuSaveAs = new System.Windows.Forms.MenuItem();
            this.idProvider = new RaltaLia.Windows.Forms.LVIdPropertyProvider(this.components);
            this.mainMenu = new RaltaLia.Windows.Forms.LVModuleMenu();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AutoSize = true;
            this.btnSave.Location = new System.Drawing.Point(353, 495);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(434, 495);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
            // 
            // graphicPanel
            // 
            this.graphicPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.graphicPanel.EastPanelcolor = System.Drawing.SystemColors.Control;
            this.graphicPanel.EastPanelWidth = 40;
            this.graphicPanel.Location = new System.Drawing.Point(-1, 0);
            this.graphicPanel.MainPanelcolor = System.Drawing.SystemColors.Control;
            this.graphicPanel.Name = "graphicPanel";
            this.graphicPanel.NorthPanelcolor = System.Drawing.SystemColors.Control;
            this.graphicPanel.NorthPanelWidth = 24;
            this.graphicPanel.ScalePanel = RaltaLia.Windows.Forms.GraphicPanel.ScalePanelEnum.ScaleMainpanel;
            this.graphicPanel.ScrollablePanel = false;
            this.graphicPanel.SelectableCurve = false;
            this.graphicPanel.Size = new System.Drawing.Size(510, 489);
            this.graphicPanel.SouthPanelcolor = System.Drawing.SystemColors.Control;
            this.graphicPanel.SouthPanelWidth = 24;
            this.graphicPanel.TabIndex = 2;
            this.graphicPanel.WestPanelcolor = System.Drawing.SystemColors.Control;
            this.graphicPanel.WestPanelWidth = 40;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Speed,
            this.Torque});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Right;
            this.dataGridView.IsClickable = true;
            this.dataGridView.Location = new System.Drawing.Point(515, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(163, 524);
            this.dataGridView.TabIndex = 3;
            // CellEndEdit, not CellValidated: Mono raises CellValidated before the typed value is
            // committed, so the curve would be rebuilt from the old value.
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEndEdit);
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.OnCellValidating);
            // 
            // Speed
            // 
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.Speed.DefaultCellStyle = dataGridViewCellStyle3;
            this.Speed.HeaderText = "Speed";
            this.Speed.Name = "Speed";
            this.Speed.Width = 80;
            // 
            // Torque
            // 
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.Torque.DefaultCellStyle = dataGridViewCellStyle5;
            this.Torque.HeaderText = "Torque";
            this.Torque.Name = "Torque";
            this.Torque.Width = 80;
            // 
            // labelTDesc
            // 
            this.labelTDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTDesc.AutoSize = true;
            this.labelTDesc.Location = new System.Drawing.Point(12, 467);
            this.labelTDesc.Name = "labelTDesc";
            this.labelTDesc.Size = new System.Drawing.Size(47, 13);
            this.labelTDesc.TabIndex = 4;
            this.labelTDesc.Text = "lvLabel1";
            // 
            // labelNDesc
            // 
            this.labelNDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelNDesc.AutoSize = true;
            this.labelNDesc.Location = new System.Drawing.Point(12, 494);
            this.labelNDesc.Name = "labelNDesc";
            this.labelNDesc.Size = new System.Drawing.Size(47, 13);
            this.labelNDesc.TabIndex = 5;
            this.labelNDesc.Text = "lvLabel2";
            // 
            // labelYAxis
            // 
            this.labelYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)); 		
            this.labelYAxis.AutoSize = true;
            this.labelYAxis.Location = new System.Drawing.Point(264, 25);
            this.labelYAxis.Name = "labelYAxis";
            this.labelYAxis.Size = new System.Drawing.Size(47, 13);
            this.labelYAxis.TabIndex = 6;
            this.labelYAxis.Text = "lvLabel1";
            // 
            // labelXAxis
            // 
            this.labelXAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXAxis.AutoSize = true;
            this.labelXAxis.Location = new System.Drawing.Point(425, 233);
            this.labelXAxis.Name = "labelXAxis";
            this.labelXAxis.Size = new System.Drawing.Size(47, 13);
            this.labelXAxis.TabIndex = 7;
            this.labelXAxis.Text = "lvLabel2";
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuOpen,
            this.menuSaveAs});
            this.menuFile.Text = "File";
            this.languageProvider.SetTranslationID(this.menuFile, "MenuFile");
            // 
            // menuOpen
            // 
            this.idProvider.SetId(this.menuOpen, "File.Open");
            this.menuOpen.Index = 0;
            this.menuOpen.Text = "Open";
            this.languageProvider.SetTranslationID(this.menuOpen, "MenuOpen");
            // 
            // menuSaveAs
            // 
            this.idProvider.SetId(this.menuSaveAs, "File.SaveAs");
            this.menuSaveAs.Index = 1;
            this.menuSaveAs.Text = "Save As";
            this.languageProvider.SetTranslationID(this.menuSaveAs, "MenuSaveAs");
            // 
            // mainMenu
            // 
            this.mainMenu.IdProvider = this.idProvider;
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile});
            // 
            // RalneVanTNDlg
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(678, 524);
            this.ControlBox = false;
            this.Controls.Add(this.labelXAxis);
            this.Controls.Add(this.labelYAxis);
            this.Controls.Add(this.labelNDesc);
            this.Controls.Add(this.labelTDesc);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.graphicPanel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "RalneVanTNDlg";
            this.mHelpProvider.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "RalneVanTNDlg";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Resize += new System.EventHandler(this.OnResize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
