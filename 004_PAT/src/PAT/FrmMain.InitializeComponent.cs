/*
 * Builds the main window's whole control tree in code: a ribbon with four tabs, two search panels
 * stacked on the left of a split container, the grid under the company label on the right, and a
 * status strip. Small factory helpers create each control, set its Name (and usually its Text) to
 * the given name and attach the given handler, so controls can later be found and relabelled by
 * name. NewRibbonGroup lays groups out left to right by threading one running x through
 * consecutive calls, and that x is reset to 3 before each tab. The inspection search panel starts
 * hidden and disabled behind the device panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GardaRo;
using mRibbon;

namespace PAT
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Builds the main window: the ribbon (main menu, Baza, Narzedzia and Logowanie tabs), the
        /// search panels on the left, the grid with the company label on the right and the status
        /// strip. Texts are the control names; Lang replaces them in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new ToolTip(components);
            bMailChecker = new BackgroundWorker();
            bMailChecker.DoWork += bMailChecker_DoWork;
            bMailChecker.RunWorkerCompleted += bMailChecker_RunWorkerCompleted;

            // Blank placeholder images under the keys that the grid painting and the mail button read.
            Icons = new ImageList(components);
            foreach (string key in new string[] { "up", "down", "after", "upcoming", "email", "PLUS", "MINUS" })
                Icons.Images.Add(key, new Bitmap(16, 16));
            Images32 = new ImageList(components);
            Images32.ImageSize = new Size(32, 32);
            Images32.Images.Add("newmail", new Bitmap(32, 32));

            // context menus
            toolStripHelp = NewMenuItem("toolStripHelp", onToolStripHelp_Click);
            toolStripAbout = NewMenuItem("toolStripAbout", onToolStripAbout_Click);
            toolStripRegister = NewMenuItem("toolStripRegister", onToolStripRegister_Click);
            toolStripUpDate = NewMenuItem("toolStripUpDate", onToolStripUpDate_Click);
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripSeparator1.Name = "toolStripSeparator1";
            MainButtonContextMenu = new ContextMenuStrip(components);
            MainButtonContextMenu.Name = "MainButtonContextMenu";
            MainButtonContextMenu.Items.AddRange(new ToolStripItem[] { toolStripHelp, toolStripAbout, toolStripRegister, toolStripUpDate,
                toolStripSeparator1, NewMenuItem("toolStripExit", onToolStripExit_Click) });

            toolStrip2Add = NewMenuItem("toolStrip2Add", onToolStrip2Add_Click);
            toolStrip2Clone = NewMenuItem("toolStrip2Clone", onMenuCloneDevice_Click);
            toolStrip2Edit = NewMenuItem("toolStrip2Edit", onButtonEdit_Click);
            toolStrip2Delete = NewMenuItem("toolStrip2Delete", onButtonDelete_Click);
            toolStrip2Show = NewMenuItem("toolStrip2Show", onButtonShowMeasurements_Click);
            toolStrip2Clipboard = NewMenuItem("toolStrip2Clipboard", onCopyToClipboard_Click);
            RMBContextMenu = new ContextMenuStrip(components);
            RMBContextMenu.Name = "RMBContextMenu";
            RMBContextMenu.Items.AddRange(new ToolStripItem[] { toolStrip2Add, toolStrip2Clone, toolStrip2Edit, toolStrip2Delete, toolStrip2Show, toolStrip2Clipboard });
            RMBContextMenu.Opening += onRMBContextMenu_Opening;

            // tab Baza
            ButtonCompanies = NewRibbonButton("ButtonCompanies", onButtonOpen_Click);
            ButtonDepartments = NewRibbonButton("ButtonDepartments", onButtonDepartments_Click);
            ButtonPrint = NewMenuItem("ButtonPrint", onButtonPrint_Click);
            ButtonPrintProtocols = NewMenuItem("ButtonPrintProtocols", onButtonPrintProtocols_Click);
            ButtonPrintStickers = NewMenuItem("ButtonPrintStickers", onButtonStickers_Click);
            ButtonPrintLabels = NewMenuItem("ButtonPrintLabels", onButtonLabels_Click);
            ButtonPrintBarcodes = NewMenuItem("ButtonPrintBarcodes", onButtonPrintBarcodes_Click);
            ButtonPrintLabelBarcodes = NewMenuItem("ButtonPrintLabelBarcodes", onButtonPrintLabelBarcodes_Click);
            ComboButtonPrint = new RibbonComboButton();
            ComboButtonPrint.Name = "ComboButtonPrint";
            ComboButtonPrint.Size = new Size(80, 72);
            ComboButtonPrint.MainButton.Click += onButtonPrint_Click;
            ComboButtonPrint.ContexMenu.Items.AddRange(new ToolStripItem[] { ButtonPrint, ButtonPrintProtocols, ButtonPrintStickers,
                ButtonPrintLabels, ButtonPrintBarcodes, ButtonPrintLabelBarcodes });
            ButtonTransfer = NewRibbonButton("ButtonTransfer", onButtonTransfer_Click);
            ButtonSetup = NewRibbonButton("ButtonSetup", onButtonSetup_Click);
            ButtonSetupTable = NewRibbonButton("ButtonSetupTable", onButtonTableSetup_Click);
            ButtonProtocolTitle = NewRibbonButton("ButtonProtocolTitle", onButtonProtocolTitle_Click);
            ButtonMails = NewRibbonButton("ButtonMails", onButtonMailNotifications_Click);
            ButtonDeviceView = NewRibbonButton("ButtonDeviceView", onButtonDevice_Click);
            ButtonDeviceView.IsPressed = true;
            ButtonInspectionView = NewRibbonButton("ButtonInspectionView", onButtonInspection_Click);
            rbbtnInspectionDetails = NewRibbonButton("rbbtnInspectionDetails", onButtonInspectionDetails_Click);
            rbbtnInspectionDetails.Enabled = false;
            int x = 3;
            GroupStructure = NewRibbonGroup("GroupStructure", ref x, 3, ButtonCompanies, ButtonDepartments);
            GroupPrint = NewRibbonGroup("GroupPrint", ref x, 3, ComboButtonPrint);
            GroupTransfer = NewRibbonGroup("GroupTransfer", ref x, 3, ButtonTransfer);
            GroupOptions = NewRibbonGroup("GroupOptions", ref x, 3, ButtonSetup, ButtonSetupTable, ButtonProtocolTitle, ButtonMails);
            GroupView = NewRibbonGroup("GroupView", ref x, 3, ButtonDeviceView, ButtonInspectionView, rbbtnInspectionDetails);
            tabBaza = NewRibbonTab("tabBaza", GroupStructure, GroupPrint, GroupTransfer, GroupOptions, GroupView);

            // tab Narzedzia
            ButtonAddDevice = NewRibbonButton("ButtonAddDevice", onToolStrip2Add_Click);
            ButtonEditDevice = NewRibbonButton("ButtonEditDevice", onButtonEdit_Click);
            ButtonDeleteDevice = NewRibbonButton("ButtonDeleteDevice", onButtonDelete_Click);
            ButtonShowMeasurements = NewRibbonButton("ButtonShowMeasurements", onButtonShowMeasurements_Click);
            x = 3;
            GroupDevices = NewRibbonGroup("GroupDevices", ref x, 3, ButtonAddDevice, ButtonEditDevice, ButtonDeleteDevice, ButtonShowMeasurements);
            tabNarzedzia = NewRibbonTab("tabNarzedzia", GroupDevices);

            // tab Logowanie: user and password fields, then the two buttons
            LabelUser = NewLabel("LabelUser", 90);
            LabelUser.Location = new Point(6, 10);
            comboBoxUsername = new ComboBox();
            comboBoxUsername.Name = "comboBoxUsername";
            comboBoxUsername.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxUsername.Bounds = new Rectangle(100, 6, 160, 21);
            comboBoxUsername.KeyUp += onComboBoxNazwyUserow_KeyUp;
            LabelHaslo = NewLabel("LabelHaslo", 90);
            LabelHaslo.Location = new Point(6, 40);
            textBoxPassword = new TextBox();
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.UseSystemPasswordChar = true;
            textBoxPassword.Bounds = new Rectangle(100, 36, 160, 21);
            textBoxPassword.KeyUp += onTextBoxHaslo_KeyUp;
            ButtonLogin = NewRibbonButton("ButtonLogin", onButtonLogin_Click);
            ButtonLogout = NewRibbonButton("ButtonLogout", onButtonLogout_Click);
            x = 3;
            GroupLogin = NewRibbonGroup("GroupLogin", ref x, 266, ButtonLogin, ButtonLogout);
            GroupLogin.Controls.AddRange(new Control[] { LabelUser, comboBoxUsername, LabelHaslo, textBoxPassword });
            tabLogowanie = NewRibbonTab("tabLogowanie", GroupLogin);

            tabMainMenu = NewRibbonTab("tabMainMenu");
            ribbonControl = new RibbonControl();
            ribbonControl.Name = "ribbonControl";
            ribbonControl.Dock = DockStyle.Top;
            ribbonControl.Height = 132;
            ribbonControl.Controls.AddRange(new Control[] { tabMainMenu, tabBaza, tabNarzedzia, tabLogowanie });
            ribbonControl.SelectedTab = tabBaza;
            ribbonControl.SelectedIndexChanged += onSelectedTab_Changed;
            ribbonControl.OnPopup += onRibbonControl1_OnPopup;

            // device search panel
            lNazwa = NewLabel("lNazwa", 200);
            TextboxName = NewTextBox("TextboxName");
            TextboxName.KeyPress += onTextboxName_KeyPress;
            lEwidencyjny = NewLabel("lEwidencyjny", 200);
            TextboxEN = NewTextBox("TextboxEN");
            TextboxEN.KeyPress += onTextboxEN_KeyPress;
            lSeryjny = NewLabel("lSeryjny", 200);
            TextboxSN = NewTextBox("TextboxSN");
            TextboxSN.KeyPress += onTextboxSN_KeyPress;
            lNorma = NewLabel("lNorma", 200);
            ComboBoxNorm = NewComboBox("ComboBoxNorm");
            lWydzialy = NewLabel("lWydzialy", 200);
            ComboBoxDepartments = NewComboBox("ComboBoxDepartments");
            ComboBoxDepartments.Leave += onComboBoxDepartments_Leave;
            CheckSearchByDate = NewCheckBox("CheckSearchByDate", onCheckboxSearchByDate_CheckedChanged);
            lDataOD = NewLabel("lDataOD", 200);
            NextTestStartDate = NewDatePicker("NextTestStartDate");
            NextTestStartDate.ValueChanged += onDateFrom_ValueChanged;
            lDataDO = NewLabel("lDataDO", 200);
            NextTestEndDate = NewDatePicker("NextTestEndDate");
            NextTestEndDate.ValueChanged += onDateTill_ValueChanged;
            // The two handler names are crossed; onCheckboxSearchByDate_CheckedChanged detaches them in this pairing.
            CheckOverdue = NewCheckBox("CheckOverdue", onCheckboxOnlyupcoming_CheckedChanged);
            CheckUpcoming = NewCheckBox("CheckUpcoming", OnCheckboxOnlyOverdue_CheckedChanged);
            CheckShowHidden = NewCheckBox("CheckShowHidden", onCheckboxHideDevices_CheckedChanged);
            CheckOnlyBroken = NewCheckBox("CheckOnlyBroken", onCheckboxHideDevices_CheckedChanged);
            ButtonSearch = NewRibbonButton("ButtonSearch", onButtonSearch_Click);
            ButtonSearch.Height = 40;
            PanelFindDevices = NewSearchPanel("PanelFindDevices", lNazwa, TextboxName, lEwidencyjny, TextboxEN, lSeryjny, TextboxSN,
                lNorma, ComboBoxNorm, lWydzialy, ComboBoxDepartments, CheckSearchByDate, lDataOD, NextTestStartDate, lDataDO, NextTestEndDate,
                CheckOverdue, CheckUpcoming, CheckShowHidden, CheckOnlyBroken, ButtonSearch);

            // inspection search panel
            labCheckedBy = NewLabel("labCheckedBy", 200);
            TextboxCheckedBy = NewTextBox("TextboxCheckedBy");
            labTestResult = NewLabel("labTestResult", 200);
            ComboboxTestResult = NewComboBox("ComboboxTestResult");
            labDepartment = NewLabel("labDepartment", 200);
            ComboboxDepartments2 = NewComboBox("ComboboxDepartments2");
            labNameOfDevice = NewLabel("labNameOfDevice", 200);
            TextboxName2 = NewTextBox("TextboxName2");
            labTypeOfDevice = NewLabel("labTypeOfDevice", 200);
            TextboxType = NewTextBox("TextboxType");
            CheckTestDate = NewCheckBox("CheckTestDate", onCheckTestDate_CheckedChanged);
            labStartInspectDate = NewLabel("labStartInspectDate", 200);
            TestStartDate = NewDatePicker("TestStartDate");
            labEndInspectDate = NewLabel("labEndInspectDate", 200);
            TestEndDate = NewDatePicker("TestEndDate");
            CheckNextTestDate = NewCheckBox("CheckNextTestDate", onCheckNextTestDate_CheckedChanged);
            labStartNextInspectDate = NewLabel("labStartNextInspectDate", 200);
            NextTestStartDate2 = NewDatePicker("NextTestStartDate2");
            labEndNextInspectDate = NewLabel("labEndNextInspectDate", 200);
            NextTestEndDate2 = NewDatePicker("NextTestEndDate2");
            ButtonSearch2 = NewRibbonButton("ButtonSearch2", onButtonFindInspection_Click);
            ButtonSearch2.Height = 40;
            PanelFindInspections = NewSearchPanel("PanelFindInspections", labCheckedBy, TextboxCheckedBy, labTestResult, ComboboxTestResult,
                labDepartment, ComboboxDepartments2, labNameOfDevice, TextboxName2, labTypeOfDevice, TextboxType, CheckTestDate,
                labStartInspectDate, TestStartDate, labEndInspectDate, TestEndDate, CheckNextTestDate, labStartNextInspectDate,
                NextTestStartDate2, labEndNextInspectDate, NextTestEndDate2, ButtonSearch2);
            PanelFindInspections.Visible = PanelFindInspections.Enabled = false;

            pictureBox1 = new PictureBox();
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Dock = DockStyle.Bottom;
            pictureBox1.Height = 60;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

            // grid with the company label above it
            Dgv = new ClassMainDgv(Icons);
            Dgv.Name = "Dgv";
            Dgv.Dock = DockStyle.Fill;
            Dgv.ReadOnly = true;
            Dgv.AllowUserToAddRows = false;
            Dgv.AllowUserToDeleteRows = false;
            Dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Dgv.RowHeadersVisible = false;
            Dgv.ContextMenuStrip = RMBContextMenu;
            // Mono raises no CellMouseClick for a header (.NET raises both): headers come through ColumnHeaderMouseClick,
            // and the program sorts by them itself (Mono's own sort of the rows would move the selection).
            Dgv.CellMouseClick += (s, e) => { if (e.RowIndex >= 0) onDgv_CellMouseClick(s, e); };
            Dgv.ColumnHeaderMouseClick += onDgv_CellMouseClick;
            Dgv.ColumnAdded += (s, e) => e.Column.SortMode = DataGridViewColumnSortMode.Programmatic;
            Dgv.CellMouseDoubleClick += onDgvDeviceAndTools_CellMouseDoubleClick;
            Dgv.SelectionChanged += onDgv_SelectionChanged;
            Dgv.CurrentCellChanged += onDgv_CurrentCellChanged;
            PanelTloMain = new Panel();
            PanelTloMain.Name = "PanelTloMain";
            PanelTloMain.Dock = DockStyle.Fill;
            PanelTloMain.Controls.Add(Dgv);
            labCompanyName = NewLabel("labCompanyName", 0);
            labCompanyName.Dock = DockStyle.Fill;
            labCompanyName.TextAlign = ContentAlignment.MiddleLeft;
            labCompanyName.Font = new Font(Font, FontStyle.Bold);
            rbpanelCompanyName = new RibbonPanel(components);
            rbpanelCompanyName.Name = "rbpanelCompanyName";
            rbpanelCompanyName.Dock = DockStyle.Top;
            rbpanelCompanyName.Flat = true;
            rbpanelCompanyName.Height = 26;
            rbpanelCompanyName.Controls.Add(labCompanyName);

            GlassSplitContainerMain = new SplitContainer();
            GlassSplitContainerMain.Name = "GlassSplitContainerMain";
            GlassSplitContainerMain.Dock = DockStyle.Fill;
            GlassSplitContainerMain.Size = new Size(1200, 560);
            GlassSplitContainerMain.FixedPanel = FixedPanel.Panel1;
            GlassSplitContainerMain.SplitterDistance = 240;
            GlassSplitContainerMain.Panel1.Controls.AddRange(new Control[] { PanelFindDevices, PanelFindInspections, pictureBox1 });
            GlassSplitContainerMain.Panel2.Controls.AddRange(new Control[] { PanelTloMain, rbpanelCompanyName });

            toolStripStatusLabelDeviceOrToolsCount_Text = NewStatusLabel("toolStripStatusLabelDeviceOrToolsCount_Text");
            tStripSLabInspectionsCount = NewStatusLabel("tStripSLabInspectionsCount");
            toolStripStatusLabelDeviceOrToolsCount_Value = NewStatusLabel("toolStripStatusLabelDeviceOrToolsCount_Value");
            MainFormStatusStrip = new StatusStrip();
            MainFormStatusStrip.Name = "MainFormStatusStrip";
            MainFormStatusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabelDeviceOrToolsCount_Text, tStripSLabInspectionsCount,
                toolStripStatusLabelDeviceOrToolsCount_Value });

            SuspendLayout();
            Name = "FrmMain";
            Text = "FrmMain";
            ClientSize = new Size(1200, 720);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { GlassSplitContainerMain, ribbonControl, MainFormStatusStrip });
            Load += onFrmMain_Load;
            Shown += onFrmMain_Shown;
            FormClosed += onFrmMain_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }

        private static ToolStripMenuItem NewMenuItem(string name, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(name);
            item.Name = name;
            item.Click += click;
            return item;
        }

        private static RibbonButton NewRibbonButton(string name, EventHandler click)
        {
            RibbonButton button = new RibbonButton();
            button.Name = name;
            button.Text = name;
            // Fixed 70x72 size; NewRibbonGroup reads Width to place the next control, so changing
            // it shifts every later button and group on the tab.
            button.Size = new Size(70, 72);
            button.IsFlat = true;
            button.ImageAlign = ContentAlignment.TopCenter;
            button.TextAlign = ContentAlignment.BottomCenter;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// A group at x on its tab holding the controls side by side from left; x moves past it.
        /// </summary>
        private static RibbonGroup NewRibbonGroup(string name, ref int x, int left, params Control[] controls)
        {
            RibbonGroup group = new RibbonGroup();
            group.Name = name;
            group.Text = name;
            foreach (Control control in controls)
            {
                // Each control sits 3 px below the group's top edge, at the running left offset;
                // left then moves past it by its width plus a 2 px gap.
                control.Location = new Point(left, 3);
                group.Controls.Add(control);
                left += control.Width + 2;
            }
            // The width is left+1, so the group ends 1 px after the last gap. Two 70 px buttons
            // from left 3 give 3, 75 and then 147, so the width is 148 and the next group starts
            // 150 px further on.
            group.Bounds = new Rectangle(x, 3, left + 1, 96);
            // Width is read back from the Bounds just set, so x ends up 2 px past this group.
            x += group.Width + 2;
            return group;
        }

        private static RibbonTab NewRibbonTab(string name, params Control[] groups)
        {
            RibbonTab tab = new RibbonTab();
            tab.Name = name;
            tab.Text = name;
            tab.Controls.AddRange(groups);
            return tab;
        }

        /// <summary>
        /// A scrollable panel with the controls one below another.
        /// </summary>
        private RibbonPanel NewSearchPanel(string name, params Control[] controls)
        {
            RibbonPanel panel = new RibbonPanel(components);
            panel.Name = name;
            panel.Dock = DockStyle.Fill;
            panel.Flat = true;
            panel.AutoScroll = true;
            int y = 6;
            foreach (Control control in controls)
            {
                control.Location = new Point(8, y);
                // Every control is forced to 200 px wide, which overrides the width passed to
                // NewLabel and the button's 70 px; only heights come from the caller.
                control.Width = 200;
                panel.Controls.Add(control);
                // y advances by each control's own height plus 3, so the 40 px search button and
                // the 16 px labels stack without overlapping.
                y += control.Height + 3;
            }
            return panel;
        }

        private static Label NewLabel(string name, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = name;
            label.Size = new Size(width, 16);
            return label;
        }

        private static selvenoTextBox NewTextBox(string name)
        {
            selvenoTextBox textBox = new selvenoTextBox();
            textBox.Name = name;
            textBox.Height = 22;
            return textBox;
        }

        private ComboBox NewComboBox(string name)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.Name = name;
            // Only combo boxes built here get onComboBox_KeyPress; comboBoxUsername is created
            // directly and does not.
            comboBox.KeyPress += onComboBox_KeyPress;
            return comboBox;
        }

        private static CheckBox NewCheckBox(string name, EventHandler checkedChanged)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Name = name;
            checkBox.Text = name;
            checkBox.CheckedChanged += checkedChanged;
            return checkBox;
        }

        /// <summary>
        /// A short-date picker, disabled until its date check box is ticked.
        /// </summary>
        private static DateTimePicker NewDatePicker(string name)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Name = name;
            picker.Format = DateTimePickerFormat.Short;
            picker.Enabled = false;
            return picker;
        }

        private static ToolStripStatusLabel NewStatusLabel(string name)
        {
            // The constructor argument sets Text to the name as well.
            ToolStripStatusLabel label = new ToolStripStatusLabel(name);
            label.Name = name;
            return label;
        }
    }
}
