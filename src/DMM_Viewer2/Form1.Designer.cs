using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace DMM_Viewer2
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            timer1 = new Timer { Interval = 100 };
            timer2 = new Timer { Interval = 1000 };
            MeasureTableSource = new BindingSource();

            // メニュー
            var menuStrip1 = new MenuStrip();
            menuStrip1.Items.Add(new ToolStripMenuItem("File", null, connectToolStripMenuItem = new ToolStripMenuItem("Connect"), saveToolStripMenuItem = new ToolStripMenuItem("Save..."),
                loadToolStripMenuItem = new ToolStripMenuItem("Load..."), exitToolStripMenuItem = new ToolStripMenuItem("Exit")));
            menuStrip1.Items.Add(optionToolStripMenuItem = new ToolStripMenuItem("Option", null, dataLogToolStripMenuItem = new ToolStripMenuItem("Data Log")));

            // 計測ツールバー
            MeasureToolStrip = Strip(toolStripStartButton = StripButton("Start"), toolStripStopButton = StripButton("Stop"), new ToolStripSeparator(),
                DispModeToolStripComboBox = StripCombo("Graph", "Data", "Data+Graph"), ValueDisplayModeToolStripComboBox = StripCombo("Value", "Limit"));

            // ステータスバー
            var statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] { PathToolStripStatusLabel = new ToolStripStatusLabel(), ThresholdToolStripStatusLabel = new ToolStripStatusLabel(),
                TestToolStripStatusLabel = new ToolStripStatusLabel("Test"), DebugToolStripStatusLabel = new ToolStripStatusLabel("Debug"),
                Debug1ToolStripStatusLabel = new ToolStripStatusLabel(), Debug2ToolStripStatusLabel = new ToolStripStatusLabel(), Debug3ToolStripStatusLabel = new ToolStripStatusLabel(),
                Debug4ToolStripStatusLabel = new ToolStripStatusLabel(), HiResToolStripStatusLabel = new ToolStripStatusLabel(), WindowVersionToolStripStatusLabel = new ToolStripStatusLabel() });

            // 計器設定: 第一・第二チャンネルと演算
            InstrumentControl = new TabControl { Dock = DockStyle.Fill };
            InstrumentControl.TabPages.Add(Page("Primary",
                Row(PriFunctionComboBox = Combo("DCV", "ACV", "DCI", "ACI", "OHM", "FREQ"), PriRangeComboBox = Combo(), PriAutoOnceButton = Named<Button>("Auto once")),
                Row(PriSpeedComboBox = Combo("FAST", "MED", "SLOW"), Named<Label>("Auto zero"), PriAutoZeroComboBox = Combo("ON", "OFF"), Named<Label>("Input R"), PriInputRComboBox = Combo("10M", ">10G")),
                Row(PriRelativeCheckBox = Named<CheckBox>("Relative"), PriRelativeValueTextBox = Box("0"), PriRelativeAutoCheckBox = Named<CheckBox>("Auto")),
                Row(Named<Label>("Trigger delay (s)"), PriTrigDelayTextBox = Box("0"), PriTrigAutoCheckBox = Named<CheckBox>("Auto")),
                Row(PriFilterCheckBox = Named<CheckBox>("Filter"), PriFilterTypeComboBox = Combo("MOVING", "REPEAT"), Named<Label>("Count"), PriFilterCountNumericUpDown = Number(2, 100, 10))));
            InstrumentControl.TabPages.Add(Page("Secondary",
                Row(SecFunctionComboBox = Combo("DCV", "ACV", "DCI", "ACI", "OHM", "FREQ", "OFF"), SecRangeComboBox = Combo(), SecAutoOnceButton = Named<Button>("Auto once")),
                Row(SecSpeedComboBox = Combo("FAST", "MED", "SLOW"), Named<Label>("Auto zero"), SecAutoZeroComboBox = Combo("ON", "OFF"), Named<Label>("Input R"), SecInputRComboBox = Combo("10M", ">10G")),
                Row(SecRelativeCheckBox = Named<CheckBox>("Relative"), SecRelativeValueTextBox = Box("0"), SecRelativeAutoCheckBox = Named<CheckBox>("Auto")),
                Row(Named<Label>("Trigger delay (s)"), SecTrigDelayTextBox = Box("0")),
                Row(SecFilterCheckBox = Named<CheckBox>("Filter"), SecFilterTypeComboBox = Combo("MOVING", "REPEAT"), Named<Label>("Count"), SecFilterCountNumericUpDown = Number(2, 100, 10))));
            InstrumentControl.TabPages.Add(Page("Math",
                Row(Named<Label>("Math"), MathFunctionComboBox = Combo("OFF", "dBm"), Named<Label>("dBm ref (Ohm)"), dBmRefOhmComboBox = Combo("50", "75", "600")),
                Row(Named<Label>("Low limit"), LowLimitTextBox = Box("0"), Named<Label>("High limit"), HighLimitTextBox = Box("1"))));

            // 計測表示
            var leftPanel = new Panel { Dock = DockStyle.Left, Width = 400 };
            leftPanel.Controls.AddRange(new Control[] { InstrumentControl, SetupGroupBox = new GroupBox { Text = "Setup", Dock = DockStyle.Bottom, Height = 24 },
                Row(DisplayMinMaxCheckBox = Named<CheckBox>("Min/Max"), MinMaxReStartButton = Named<Button>("Restart Min/Max")),
                DisplayPictureBox = new PictureBox { Dock = DockStyle.Top, Height = 140, BackColor = Color.Black } });

            // データログ
            IntervalPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 168 };
            IntervalPanel.Controls.AddRange(new Control[] {
                Group("Interval (h:m:s)", 230, LogIntervalHourNumericUpDown = Number(0, 99, 0), LogIntervalMinNumericUpDown = Number(0, 59, 0), LogIntervalSecNumericUpDown = Number(0, 59, 1)),
                Group("File name", 460, LogCountNameRadioButton = Named<RadioButton>("DMM_0001"), LogTimeNameRadioButton = Named<RadioButton>("Start time"),
                    LogManualNameRadioButton = Named<RadioButton>("Name"), SaveFileNameTextBox = Box(Global.SaveFileName)),
                Group("Start", 420, LogIMMRadioButton = Named<RadioButton>("Now"), LogAtTimeRadioButton = Named<RadioButton>("At"),
                    LogStartDateDateTimePicker = new DateTimePicker { Width = 150, Enabled = false }, LogExtTriggerRadioButton = Named<RadioButton>("Trigger input")),
                Group("End", 640, LogSampCountRadioButton = Named<RadioButton>("Count"), LogSampCountNumericUpDown = Number(1, 1000000, 10),
                    LogDurationRadioButton = Named<RadioButton>("Duration (h:m:s)"), LogDurationHourNumericUpDown = Number(0, 99, 0), LogDurationMinNumericUpDown = Number(0, 59, 1),
                    LogDurationSecNumericUpDown = Number(0, 59, 0), LogManualRadioButton = Named<RadioButton>("Manual (Stop)")) });
            LogCountNameRadioButton.Checked = LogIMMRadioButton.Checked = true;
            LogViewToolStrip = Strip(LogViewFirstPageToolStripButton = StripButton("|<"), LogViewPrevPageToolStripButton = StripButton("<"),
                LogViewPageToolStripTextBox = new ToolStripTextBox { Text = "1", Width = 50 }, LogViewNextPageToolStripButton = StripButton(">"),
                LogViewLastPageToolStripButton = StripButton(">|"), LogViewPageMaxNumberToolStripComboBox = StripCombo("100", "500", "1000"), new ToolStripSeparator(),
                LogOpenFileToolStripButton = StripButton("Open..."));
            DataLogTabPage = new TabPage("Data");
            DataLogTabPage.Controls.AddRange(new Control[] { dataGridView1 = new DataGridView { Dock = DockStyle.Fill }, LogViewToolStrip, IntervalPanel });

            // グラフ
            waveformGraph1 = new WaveformGraph { Dock = DockStyle.Fill };
            waveformGraph1.XAxes.Add(WaveformXAxis = new XAxis());
            waveformGraph1.YAxes.Add(PriWaveformYAxis = new YAxis());
            waveformGraph1.YAxes.Add(SecWaveformYAxis = new YAxis());
            waveformGraph1.Plots.Add(PriWaveformPlot = new WaveformPlot { XAxis = WaveformXAxis, YAxis = PriWaveformYAxis, LineColor = Color.Yellow });
            waveformGraph1.Plots.Add(SecWaveformPlot = new WaveformPlot { XAxis = WaveformXAxis, YAxis = SecWaveformYAxis, LineColor = Color.Cyan });
            waveformGraph1.Cursors.Add(XCursor1 = new XYCursor { Plot = PriWaveformPlot, Color = Color.Red });
            waveformGraph1.Cursors.Add(XCursor2 = new XYCursor { Plot = SecWaveformPlot, Color = Color.Magenta });
            var graphBoxes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 116 };
            graphBoxes.Controls.AddRange(new Control[] {
                Group("Points", 240, GraphAllRadioButton = Named<RadioButton>("All"), GraphRecentRadioButton = Named<RadioButton>("Recent"), GraphRecentBufferSizeNumericUpDown = Number(0, 100, 0)),
                Group("X low, high", 240, GraphPriXScaleAutoCheckBox = Named<CheckBox>("Auto"), GraphXScaleLowScaleTextBox = Box(""), GraphXScaleHighScaleTextBox = Box("")),
                Group("Primary Y low, high", 240, GraphPriYScaleAutoCheckBox = Named<CheckBox>("Auto"), GraphPriYScaleLowScaleTextBox = Box(""), GraphPriYScaleHighScaleTextBox = Box("")),
                Group("Secondary Y low, high", 240, GraphSecYScaleAutoCheckBox = Named<CheckBox>("Auto"), GraphSecYScaleLowScaleTextBox = Box(""), GraphSecYScaleHighScaleTextBox = Box("")),
                Group("Cursors", 360, PriCursorValueLabel = Named<Label>("X1"), PriCursorValueTextBox = Box(""), SecCursorValueLabel = Named<Label>("X2"), SecCursorValueTextBox = Box("")) });
            GraphAllRadioButton.Checked = true;
            GraphTabPage = new TabPage("Graph");
            GraphTabPage.Controls.AddRange(new Control[] { waveformGraph1, graphBoxes, Strip(PriXCursorToolStripButton = StripButton("Cursor"), PanXToolStripButton = StripButton("Pan"),
                ZoomXToolStripButton = StripButton("Zoom"), ZoomOutToolStripButton = StripButton("Zoom out"), GraphTimeDispToolStripButton = StripButton("Time")) });

            // ヒストグラム
            scatterGraph1 = new ScatterGraph { Dock = DockStyle.Fill };
            scatterGraph1.XAxes.Add(HistogramXAxis = new XAxis());
            scatterGraph1.YAxes.Add(HistogramYAxis = new YAxis());
            scatterGraph1.Plots.Add(HistogramPlot = new ScatterPlot { XAxis = HistogramXAxis, YAxis = HistogramYAxis, LineColor = Color.Yellow });
            scatterGraph1.Cursors.Add(HistogramCursor = new XYCursor { Plot = HistogramPlot, Color = Color.Red });
            var histogramBoxes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 58 };
            histogramBoxes.Controls.AddRange(new Control[] {
                Group("Points, bins", 240, HistogramRecentBufferSizeNumericUpDown = Number(0, 100, 0), HistogramBinsNumericUpDown = Number(2, 100, 10)),
                Group("Cursor", 300, HisCursorValueLabel = Named<Label>("X")) });
            HistogramTabPage = new TabPage("Histogram");
            HistogramTabPage.Controls.AddRange(new Control[] { scatterGraph1, histogramBoxes, Strip(HisPriXCursorToolStripButton = StripButton("Cursor"),
                HisPanXToolStripButton = StripButton("Pan"), HisZoomXToolStripButton = StripButton("Zoom"), HisZoomOutToolStripButton = StripButton("Zoom out")) });
            ZoomOutToolStripButton.Enabled = HisZoomOutToolStripButton.Enabled = false;

            // Form1
            DispTabControl = new TabControl { Dock = DockStyle.Fill };
            Text = "DMM_Viewer2";
            ClientSize = new Size(1180, 720);
            MainMenuStrip = menuStrip1;
            Controls.AddRange(new Control[] { DispTabControl, leftPanel, statusStrip1, MeasureToolStrip, menuStrip1 });
            Load += new System.EventHandler(Form1_Load);
        }

        static T Named<T>(string text) where T : Control, new()
        {
            return new T { Text = text, AutoSize = true, Margin = new Padding(3, typeof(T) == typeof(Label) ? 7 : 3, 3, 3) };
        }

        static ComboBox Combo(params string[] items)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            comboBox.Items.AddRange(items);
            if (items.Length > 0) comboBox.SelectedIndex = 0;
            return comboBox;
        }

        static ToolStripComboBox StripCombo(params string[] items)
        {
            var comboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Items.AddRange(items);
            return comboBox;
        }

        static ToolStrip Strip(params ToolStripItem[] items)
        {
            var strip = new ToolStrip();
            strip.Items.AddRange(items);
            return strip;
        }

        static ToolStripButton StripButton(string text)
        {
            return new ToolStripButton(text) { DisplayStyle = ToolStripItemDisplayStyle.Text };
        }

        static TextBox Box(string text)
        {
            return new TextBox { Text = text, Width = 70 };
        }

        static NumericUpDown Number(int minimum, int maximum, int value)
        {
            return new NumericUpDown { Minimum = minimum, Maximum = maximum, Value = value, Width = 60 };
        }

        static FlowLayoutPanel Row(params Control[] controls)
        {
            var row = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }

        static TabPage Page(string text, params Control[] rows)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            flow.Controls.AddRange(rows);
            var page = new TabPage(text);
            page.Controls.Add(flow);
            return page;
        }

        static GroupBox Group(string text, int width, params Control[] controls)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
            flow.Controls.AddRange(controls);
            var group = new GroupBox { Text = text, Width = width, Height = 50 };
            group.Controls.Add(flow);
            return group;
        }

        internal Timer timer1, timer2;
        internal BindingSource MeasureTableSource;
        internal ToolStripMenuItem connectToolStripMenuItem, saveToolStripMenuItem, loadToolStripMenuItem, exitToolStripMenuItem, optionToolStripMenuItem, dataLogToolStripMenuItem;
        internal ToolStrip MeasureToolStrip, LogViewToolStrip;
        internal ToolStripButton toolStripStartButton, toolStripStopButton;
        internal ToolStripButton LogViewFirstPageToolStripButton, LogViewPrevPageToolStripButton, LogViewNextPageToolStripButton, LogViewLastPageToolStripButton, LogOpenFileToolStripButton;
        internal ToolStripButton PriXCursorToolStripButton, PanXToolStripButton, ZoomXToolStripButton, ZoomOutToolStripButton, GraphTimeDispToolStripButton;
        internal ToolStripButton HisPriXCursorToolStripButton, HisPanXToolStripButton, HisZoomXToolStripButton, HisZoomOutToolStripButton;
        internal ToolStripComboBox DispModeToolStripComboBox, ValueDisplayModeToolStripComboBox, LogViewPageMaxNumberToolStripComboBox;
        internal ToolStripTextBox LogViewPageToolStripTextBox;
        internal ToolStripStatusLabel PathToolStripStatusLabel, ThresholdToolStripStatusLabel, TestToolStripStatusLabel, DebugToolStripStatusLabel, Debug1ToolStripStatusLabel, Debug2ToolStripStatusLabel, Debug3ToolStripStatusLabel, Debug4ToolStripStatusLabel, HiResToolStripStatusLabel, WindowVersionToolStripStatusLabel;
        internal PictureBox DisplayPictureBox;
        internal TabControl InstrumentControl, DispTabControl;
        internal TabPage DataLogTabPage, GraphTabPage, HistogramTabPage;
        internal GroupBox SetupGroupBox;
        internal FlowLayoutPanel IntervalPanel;
        internal ComboBox PriFunctionComboBox, PriRangeComboBox, PriSpeedComboBox, PriAutoZeroComboBox, PriInputRComboBox, PriFilterTypeComboBox;
        internal ComboBox SecFunctionComboBox, SecRangeComboBox, SecSpeedComboBox, SecAutoZeroComboBox, SecInputRComboBox, SecFilterTypeComboBox;
        internal ComboBox MathFunctionComboBox, dBmRefOhmComboBox;
        internal Button MinMaxReStartButton, PriAutoOnceButton, SecAutoOnceButton;
        internal CheckBox DisplayMinMaxCheckBox, PriRelativeCheckBox, SecRelativeCheckBox, PriRelativeAutoCheckBox, SecRelativeAutoCheckBox, PriTrigAutoCheckBox, PriFilterCheckBox, SecFilterCheckBox;
        internal CheckBox GraphPriXScaleAutoCheckBox, GraphPriYScaleAutoCheckBox, GraphSecYScaleAutoCheckBox;
        internal TextBox PriRelativeValueTextBox, SecRelativeValueTextBox, PriTrigDelayTextBox, SecTrigDelayTextBox, LowLimitTextBox, HighLimitTextBox, SaveFileNameTextBox;
        internal TextBox GraphXScaleLowScaleTextBox, GraphXScaleHighScaleTextBox, GraphPriYScaleLowScaleTextBox, GraphPriYScaleHighScaleTextBox, GraphSecYScaleLowScaleTextBox, GraphSecYScaleHighScaleTextBox, PriCursorValueTextBox, SecCursorValueTextBox;
        internal NumericUpDown LogIntervalHourNumericUpDown, LogIntervalMinNumericUpDown, LogIntervalSecNumericUpDown, LogSampCountNumericUpDown, LogDurationHourNumericUpDown, LogDurationMinNumericUpDown, LogDurationSecNumericUpDown;
        internal NumericUpDown PriFilterCountNumericUpDown, SecFilterCountNumericUpDown, GraphRecentBufferSizeNumericUpDown, HistogramRecentBufferSizeNumericUpDown, HistogramBinsNumericUpDown;
        internal RadioButton LogCountNameRadioButton, LogTimeNameRadioButton, LogManualNameRadioButton, LogIMMRadioButton, LogAtTimeRadioButton, LogExtTriggerRadioButton, LogSampCountRadioButton, LogDurationRadioButton, LogManualRadioButton;
        internal RadioButton GraphAllRadioButton, GraphRecentRadioButton;
        internal DateTimePicker LogStartDateDateTimePicker;
        internal DataGridView dataGridView1;
        internal Label PriCursorValueLabel, SecCursorValueLabel, HisCursorValueLabel;
        internal WaveformGraph waveformGraph1;
        internal ScatterGraph scatterGraph1;
        internal WaveformPlot PriWaveformPlot, SecWaveformPlot;
        internal ScatterPlot HistogramPlot;
        internal XAxis WaveformXAxis, HistogramXAxis;
        internal YAxis PriWaveformYAxis, SecWaveformYAxis, HistogramYAxis;
        internal XYCursor XCursor1, XCursor2, HistogramCursor;
    }
}
