namespace NanoCamReader
{
    partial class frmMain
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSetTime = new System.Windows.Forms.Button();
            this.rbQ1 = new System.Windows.Forms.RadioButton();
            this.rbQ2 = new System.Windows.Forms.RadioButton();
            this.rbQ3 = new System.Windows.Forms.RadioButton();
            this.rbQ4 = new System.Windows.Forms.RadioButton();
            this.cbLT = new System.Windows.Forms.CheckBox();
            this.cbRT = new System.Windows.Forms.CheckBox();
            this.cbLB = new System.Windows.Forms.CheckBox();
            this.cbRB = new System.Windows.Forms.CheckBox();
            this.mntb5 = new System.Windows.Forms.PictureBox();
            this.pltb5 = new System.Windows.Forms.PictureBox();
            this.mntb4 = new System.Windows.Forms.PictureBox();
            this.pltb4 = new System.Windows.Forms.PictureBox();
            this.mntb3 = new System.Windows.Forms.PictureBox();
            this.pltb3 = new System.Windows.Forms.PictureBox();
            this.mntb2 = new System.Windows.Forms.PictureBox();
            this.pltb2 = new System.Windows.Forms.PictureBox();
            this.mntb1 = new System.Windows.Forms.PictureBox();
            this.pltb1 = new System.Windows.Forms.PictureBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.trackBar5 = new System.Windows.Forms.TrackBar();
            this.label7 = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.CheckBox();
            this.cbEconomyBat = new System.Windows.Forms.CheckBox();
            this.cbSoundOff = new System.Windows.Forms.CheckBox();
            this.cbRecordCikle = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.trackBar4 = new System.Windows.Forms.TrackBar();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.trackBar3 = new System.Windows.Forms.TrackBar();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGetFotoWhisParametrs = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tEvents = new System.Windows.Forms.TabPage();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.PrintTSB = new System.Windows.Forms.ToolStripButton();
            this.SaveTSB = new System.Windows.Forms.ToolStripButton();
            this.tslRowCount = new System.Windows.Forms.ToolStripLabel();
            this.dGVEvents = new System.Windows.Forms.DataGridView();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tSettings = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rb640x480 = new System.Windows.Forms.RadioButton();
            this.rb320x240 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbColor = new System.Windows.Forms.RadioButton();
            this.rbBlackWhite = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gbLabelTime = new System.Windows.Forms.GroupBox();
            this.btnGetSettings = new System.Windows.Forms.Button();
            this.btnSetSettings = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tInfo = new System.Windows.Forms.TabPage();
            this.dgvRdevice = new System.Windows.Forms.DataGridView();
            this.Rdevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Presence = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DelRdevice = new System.Windows.Forms.DataGridViewButtonColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpComputer = new System.Windows.Forms.DateTimePicker();
            this.dtpDevice = new System.Windows.Forms.DateTimePicker();
            this.btnGetTime = new System.Windows.Forms.Button();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.PrintFtsb = new System.Windows.Forms.ToolStripButton();
            this.SaveFtsb = new System.Windows.Forms.ToolStripButton();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.sslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslSerNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslCalibration = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslBatt = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslVerHW = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslVerSW = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslCurrentCommand = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.sddbCountPocket = new System.Windows.Forms.ToolStripDropDownButton();
            this.pD = new System.Drawing.Printing.PrintDocument();
            this.ppd = new System.Windows.Forms.PrintPreviewDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb1)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar5)).BeginInit();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).BeginInit();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tEvents.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVEvents)).BeginInit();
            this.tSettings.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbLabelTime.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.tInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRdevice)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(3, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(648, 540);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 50;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // btnSetTime
            // 
            this.btnSetTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetTime.Location = new System.Drawing.Point(181, 71);
            this.btnSetTime.Name = "btnSetTime";
            this.btnSetTime.Size = new System.Drawing.Size(147, 35);
            this.btnSetTime.TabIndex = 4;
            this.btnSetTime.Text = "Записать время в устройство";
            this.toolTip1.SetToolTip(this.btnSetTime, "Синхронизировать время с компьютером");
            this.btnSetTime.UseVisualStyleBackColor = true;
            this.btnSetTime.Click += new System.EventHandler(this.btnSetTime_Click);
            // 
            // rbQ1
            // 
            this.rbQ1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbQ1.AutoSize = true;
            this.rbQ1.Location = new System.Drawing.Point(13, 8);
            this.rbQ1.Name = "rbQ1";
            this.rbQ1.Size = new System.Drawing.Size(31, 17);
            this.rbQ1.TabIndex = 1;
            this.rbQ1.TabStop = true;
            this.rbQ1.Text = "1";
            this.toolTip1.SetToolTip(this.rbQ1, "Плохое");
            this.rbQ1.UseVisualStyleBackColor = true;
            // 
            // rbQ2
            // 
            this.rbQ2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbQ2.AutoSize = true;
            this.rbQ2.Location = new System.Drawing.Point(59, 8);
            this.rbQ2.Name = "rbQ2";
            this.rbQ2.Size = new System.Drawing.Size(31, 17);
            this.rbQ2.TabIndex = 2;
            this.rbQ2.TabStop = true;
            this.rbQ2.Text = "2";
            this.toolTip1.SetToolTip(this.rbQ2, "Лучше");
            this.rbQ2.UseVisualStyleBackColor = true;
            // 
            // rbQ3
            // 
            this.rbQ3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbQ3.AutoSize = true;
            this.rbQ3.Location = new System.Drawing.Point(105, 8);
            this.rbQ3.Name = "rbQ3";
            this.rbQ3.Size = new System.Drawing.Size(31, 17);
            this.rbQ3.TabIndex = 3;
            this.rbQ3.TabStop = true;
            this.rbQ3.Text = "3";
            this.toolTip1.SetToolTip(this.rbQ3, "Хорошее");
            this.rbQ3.UseVisualStyleBackColor = true;
            // 
            // rbQ4
            // 
            this.rbQ4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbQ4.AutoSize = true;
            this.rbQ4.Location = new System.Drawing.Point(151, 8);
            this.rbQ4.Name = "rbQ4";
            this.rbQ4.Size = new System.Drawing.Size(31, 17);
            this.rbQ4.TabIndex = 4;
            this.rbQ4.TabStop = true;
            this.rbQ4.Text = "4";
            this.toolTip1.SetToolTip(this.rbQ4, "Отличное");
            this.rbQ4.UseVisualStyleBackColor = true;
            // 
            // cbLT
            // 
            this.cbLT.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbLT.Location = new System.Drawing.Point(6, 9);
            this.cbLT.Name = "cbLT";
            this.cbLT.Size = new System.Drawing.Size(24, 12);
            this.cbLT.TabIndex = 4;
            this.cbLT.Tag = "1";
            this.toolTip1.SetToolTip(this.cbLT, "Слева сверху");
            this.cbLT.UseVisualStyleBackColor = true;
            this.cbLT.Click += new System.EventHandler(this.LabelTime_Click);
            // 
            // cbRT
            // 
            this.cbRT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRT.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbRT.Location = new System.Drawing.Point(120, 9);
            this.cbRT.Name = "cbRT";
            this.cbRT.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbRT.Size = new System.Drawing.Size(24, 12);
            this.cbRT.TabIndex = 6;
            this.cbRT.Tag = "2";
            this.toolTip1.SetToolTip(this.cbRT, "Справа сверху");
            this.cbRT.UseVisualStyleBackColor = true;
            this.cbRT.Click += new System.EventHandler(this.LabelTime_Click);
            // 
            // cbLB
            // 
            this.cbLB.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbLB.Location = new System.Drawing.Point(6, 29);
            this.cbLB.Name = "cbLB";
            this.cbLB.Size = new System.Drawing.Size(24, 12);
            this.cbLB.TabIndex = 5;
            this.cbLB.Tag = "4";
            this.toolTip1.SetToolTip(this.cbLB, "Слева снизу");
            this.cbLB.UseVisualStyleBackColor = true;
            this.cbLB.Click += new System.EventHandler(this.LabelTime_Click);
            // 
            // cbRB
            // 
            this.cbRB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRB.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbRB.Location = new System.Drawing.Point(120, 29);
            this.cbRB.Name = "cbRB";
            this.cbRB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbRB.Size = new System.Drawing.Size(24, 12);
            this.cbRB.TabIndex = 7;
            this.cbRB.Tag = "8";
            this.toolTip1.SetToolTip(this.cbRB, "Справа снизу");
            this.cbRB.UseVisualStyleBackColor = true;
            this.cbRB.Click += new System.EventHandler(this.LabelTime_Click);
            // 
            // mntb5
            // 
            this.mntb5.BackColor = System.Drawing.Color.Transparent;
            this.mntb5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mntb5.Image = ((System.Drawing.Image)(resources.GetObject("mntb5.Image")));
            this.mntb5.Location = new System.Drawing.Point(4, 14);
            this.mntb5.Margin = new System.Windows.Forms.Padding(0);
            this.mntb5.Name = "mntb5";
            this.mntb5.Size = new System.Drawing.Size(16, 16);
            this.mntb5.TabIndex = 4;
            this.mntb5.TabStop = false;
            this.toolTip1.SetToolTip(this.mntb5, "Уменьшить значение");
            this.mntb5.Click += new System.EventHandler(this.mntb1_Click);
            // 
            // pltb5
            // 
            this.pltb5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pltb5.BackColor = System.Drawing.Color.Transparent;
            this.pltb5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pltb5.Image = ((System.Drawing.Image)(resources.GetObject("pltb5.Image")));
            this.pltb5.Location = new System.Drawing.Point(303, 14);
            this.pltb5.Margin = new System.Windows.Forms.Padding(0);
            this.pltb5.Name = "pltb5";
            this.pltb5.Size = new System.Drawing.Size(16, 16);
            this.pltb5.TabIndex = 3;
            this.pltb5.TabStop = false;
            this.toolTip1.SetToolTip(this.pltb5, "Увеличить значение");
            this.pltb5.Click += new System.EventHandler(this.pltb1_Click);
            // 
            // mntb4
            // 
            this.mntb4.BackColor = System.Drawing.Color.Transparent;
            this.mntb4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mntb4.Image = ((System.Drawing.Image)(resources.GetObject("mntb4.Image")));
            this.mntb4.Location = new System.Drawing.Point(4, 14);
            this.mntb4.Margin = new System.Windows.Forms.Padding(0);
            this.mntb4.Name = "mntb4";
            this.mntb4.Size = new System.Drawing.Size(16, 16);
            this.mntb4.TabIndex = 4;
            this.mntb4.TabStop = false;
            this.toolTip1.SetToolTip(this.mntb4, "Уменьшить значение");
            this.mntb4.Click += new System.EventHandler(this.mntb1_Click);
            // 
            // pltb4
            // 
            this.pltb4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pltb4.BackColor = System.Drawing.Color.Transparent;
            this.pltb4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pltb4.Image = ((System.Drawing.Image)(resources.GetObject("pltb4.Image")));
            this.pltb4.Location = new System.Drawing.Point(303, 14);
            this.pltb4.Margin = new System.Windows.Forms.Padding(0);
            this.pltb4.Name = "pltb4";
            this.pltb4.Size = new System.Drawing.Size(16, 16);
            this.pltb4.TabIndex = 3;
            this.pltb4.TabStop = false;
            this.toolTip1.SetToolTip(this.pltb4, "Увеличить значение");
            this.pltb4.Click += new System.EventHandler(this.pltb1_Click);
            // 
            // mntb3
            // 
            this.mntb3.BackColor = System.Drawing.Color.Transparent;
            this.mntb3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mntb3.Image = ((System.Drawing.Image)(resources.GetObject("mntb3.Image")));
            this.mntb3.Location = new System.Drawing.Point(4, 14);
            this.mntb3.Margin = new System.Windows.Forms.Padding(0);
            this.mntb3.Name = "mntb3";
            this.mntb3.Size = new System.Drawing.Size(16, 16);
            this.mntb3.TabIndex = 3;
            this.mntb3.TabStop = false;
            this.toolTip1.SetToolTip(this.mntb3, "Уменьшить значение");
            this.mntb3.Click += new System.EventHandler(this.mntb1_Click);
            // 
            // pltb3
            // 
            this.pltb3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pltb3.BackColor = System.Drawing.Color.Transparent;
            this.pltb3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pltb3.Image = ((System.Drawing.Image)(resources.GetObject("pltb3.Image")));
            this.pltb3.Location = new System.Drawing.Point(303, 14);
            this.pltb3.Margin = new System.Windows.Forms.Padding(0);
            this.pltb3.Name = "pltb3";
            this.pltb3.Size = new System.Drawing.Size(16, 16);
            this.pltb3.TabIndex = 2;
            this.pltb3.TabStop = false;
            this.toolTip1.SetToolTip(this.pltb3, "Увеличить значение");
            this.pltb3.Click += new System.EventHandler(this.pltb1_Click);
            // 
            // mntb2
            // 
            this.mntb2.BackColor = System.Drawing.Color.Transparent;
            this.mntb2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mntb2.Image = ((System.Drawing.Image)(resources.GetObject("mntb2.Image")));
            this.mntb2.Location = new System.Drawing.Point(4, 14);
            this.mntb2.Margin = new System.Windows.Forms.Padding(0);
            this.mntb2.Name = "mntb2";
            this.mntb2.Size = new System.Drawing.Size(16, 16);
            this.mntb2.TabIndex = 4;
            this.mntb2.TabStop = false;
            this.toolTip1.SetToolTip(this.mntb2, "Уменьшить значение");
            this.mntb2.Click += new System.EventHandler(this.mntb1_Click);
            // 
            // pltb2
            // 
            this.pltb2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pltb2.BackColor = System.Drawing.Color.Transparent;
            this.pltb2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pltb2.Image = ((System.Drawing.Image)(resources.GetObject("pltb2.Image")));
            this.pltb2.Location = new System.Drawing.Point(303, 14);
            this.pltb2.Margin = new System.Windows.Forms.Padding(0);
            this.pltb2.Name = "pltb2";
            this.pltb2.Size = new System.Drawing.Size(16, 16);
            this.pltb2.TabIndex = 3;
            this.pltb2.TabStop = false;
            this.toolTip1.SetToolTip(this.pltb2, "Увеличить значение");
            this.pltb2.Click += new System.EventHandler(this.pltb1_Click);
            // 
            // mntb1
            // 
            this.mntb1.BackColor = System.Drawing.Color.Transparent;
            this.mntb1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mntb1.Image = ((System.Drawing.Image)(resources.GetObject("mntb1.Image")));
            this.mntb1.Location = new System.Drawing.Point(4, 14);
            this.mntb1.Margin = new System.Windows.Forms.Padding(0);
            this.mntb1.Name = "mntb1";
            this.mntb1.Size = new System.Drawing.Size(16, 16);
            this.mntb1.TabIndex = 4;
            this.mntb1.TabStop = false;
            this.toolTip1.SetToolTip(this.mntb1, "Уменьшить значение");
            this.mntb1.Click += new System.EventHandler(this.mntb1_Click);
            // 
            // pltb1
            // 
            this.pltb1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pltb1.BackColor = System.Drawing.Color.Transparent;
            this.pltb1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pltb1.Image = ((System.Drawing.Image)(resources.GetObject("pltb1.Image")));
            this.pltb1.Location = new System.Drawing.Point(303, 14);
            this.pltb1.Margin = new System.Windows.Forms.Padding(0);
            this.pltb1.Name = "pltb1";
            this.pltb1.Size = new System.Drawing.Size(16, 16);
            this.pltb1.TabIndex = 3;
            this.pltb1.TabStop = false;
            this.toolTip1.SetToolTip(this.pltb1, "Увеличить значение");
            this.pltb1.Click += new System.EventHandler(this.pltb1_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.mntb5);
            this.groupBox6.Controls.Add(this.pltb5);
            this.groupBox6.Controls.Add(this.trackBar5);
            this.groupBox6.Location = new System.Drawing.Point(4, 175);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(324, 38);
            this.groupBox6.TabIndex = 11;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Срок хранения журнала событий";
            this.toolTip1.SetToolTip(this.groupBox6, "Период времени, за который, хранится информация в журнале событий.");
            // 
            // trackBar5
            // 
            this.trackBar5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar5.AutoSize = false;
            this.trackBar5.LargeChange = 1;
            this.trackBar5.Location = new System.Drawing.Point(20, 15);
            this.trackBar5.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar5.Maximum = 12;
            this.trackBar5.Minimum = 1;
            this.trackBar5.Name = "trackBar5";
            this.trackBar5.Size = new System.Drawing.Size(282, 20);
            this.trackBar5.TabIndex = 1;
            this.trackBar5.TickFrequency = 0;
            this.trackBar5.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar5.Value = 1;
            this.trackBar5.ValueChanged += new System.EventHandler(this.trackBar5_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 220);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Период тестовых фотографий";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // cbMode
            // 
            this.cbMode.AutoSize = true;
            this.cbMode.Location = new System.Drawing.Point(8, 291);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(223, 17);
            this.cbMode.TabIndex = 7;
            this.cbMode.Text = "Режим \"Проверка зоны обнаружения\"";
            this.toolTip1.SetToolTip(this.cbMode, resources.GetString("cbMode.ToolTip"));
            this.cbMode.UseVisualStyleBackColor = true;
            // 
            // cbEconomyBat
            // 
            this.cbEconomyBat.AutoSize = true;
            this.cbEconomyBat.Location = new System.Drawing.Point(8, 274);
            this.cbEconomyBat.Name = "cbEconomyBat";
            this.cbEconomyBat.Size = new System.Drawing.Size(181, 17);
            this.cbEconomyBat.TabIndex = 6;
            this.cbEconomyBat.Text = "Режим \"Экономия батарейки\"";
            this.toolTip1.SetToolTip(this.cbEconomyBat, "При включении режима \"Экономии батареи\" снятие с охраны сигнализатора\r\nвозможно тол" +
        "ько в режиме \"Тревога\". Режим эффективен, если сигнализатор\r\nстоитт долгое время " +
        "на охране без снятия.");
            this.cbEconomyBat.UseVisualStyleBackColor = true;
            // 
            // cbSoundOff
            // 
            this.cbSoundOff.AutoSize = true;
            this.cbSoundOff.Location = new System.Drawing.Point(8, 257);
            this.cbSoundOff.Name = "cbSoundOff";
            this.cbSoundOff.Size = new System.Drawing.Size(251, 17);
            this.cbSoundOff.TabIndex = 5;
            this.cbSoundOff.Text = "Отключать звук при тревоге (тихая тревога)";
            this.toolTip1.SetToolTip(this.cbSoundOff, "Отключение звука при тревоге, в течении\r\nвремени задержки оповещения.");
            this.cbSoundOff.UseVisualStyleBackColor = true;
            // 
            // cbRecordCikle
            // 
            this.cbRecordCikle.AutoSize = true;
            this.cbRecordCikle.Location = new System.Drawing.Point(8, 240);
            this.cbRecordCikle.Name = "cbRecordCikle";
            this.cbRecordCikle.Size = new System.Drawing.Size(242, 17);
            this.cbRecordCikle.TabIndex = 4;
            this.cbRecordCikle.Text = "Записывать фото по циклу (цикл 2000 шт.)";
            this.toolTip1.SetToolTip(this.cbRecordCikle, resources.GetString("cbRecordCikle.ToolTip"));
            this.cbRecordCikle.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox13.Controls.Add(this.mntb4);
            this.groupBox13.Controls.Add(this.pltb4);
            this.groupBox13.Controls.Add(this.trackBar4);
            this.groupBox13.Location = new System.Drawing.Point(4, 136);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(324, 38);
            this.groupBox13.TabIndex = 3;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Количество фото после тревоги";
            this.toolTip1.SetToolTip(this.groupBox13, resources.GetString("groupBox13.ToolTip"));
            // 
            // trackBar4
            // 
            this.trackBar4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar4.AutoSize = false;
            this.trackBar4.LargeChange = 1;
            this.trackBar4.Location = new System.Drawing.Point(20, 15);
            this.trackBar4.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar4.Maximum = 16;
            this.trackBar4.Minimum = 1;
            this.trackBar4.Name = "trackBar4";
            this.trackBar4.Size = new System.Drawing.Size(282, 20);
            this.trackBar4.TabIndex = 1;
            this.trackBar4.TickFrequency = 0;
            this.trackBar4.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar4.Value = 1;
            this.trackBar4.ValueChanged += new System.EventHandler(this.trackBar4_ValueChanged);
            // 
            // groupBox12
            // 
            this.groupBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox12.Controls.Add(this.mntb3);
            this.groupBox12.Controls.Add(this.pltb3);
            this.groupBox12.Controls.Add(this.trackBar3);
            this.groupBox12.Location = new System.Drawing.Point(4, 97);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(324, 38);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Задержка оповещения после тревоги";
            this.toolTip1.SetToolTip(this.groupBox12, "Задержка оповещения после тревоги дает возможность для снятия\r\nсигнализатора с охр" +
        "аны до включения сирены.");
            // 
            // trackBar3
            // 
            this.trackBar3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar3.AutoSize = false;
            this.trackBar3.Location = new System.Drawing.Point(20, 15);
            this.trackBar3.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar3.Maximum = 250;
            this.trackBar3.Name = "trackBar3";
            this.trackBar3.Size = new System.Drawing.Size(282, 20);
            this.trackBar3.TabIndex = 1;
            this.trackBar3.TickFrequency = 0;
            this.trackBar3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar3.ValueChanged += new System.EventHandler(this.trackBar3_ValueChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox11.Controls.Add(this.mntb2);
            this.groupBox11.Controls.Add(this.pltb2);
            this.groupBox11.Controls.Add(this.trackBar2);
            this.groupBox11.Location = new System.Drawing.Point(4, 58);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(324, 38);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Задержка постановки на охрану";
            this.toolTip1.SetToolTip(this.groupBox11, "В период времени задержки постановки на охрану сигнализатор\r\nне контролирует охран" +
        "яемое пространство. Есть возможность\r\nосуществлять постановку на охрану не выход" +
        "я их охраняемого \r\nпомещения.");
            // 
            // trackBar2
            // 
            this.trackBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar2.AutoSize = false;
            this.trackBar2.Location = new System.Drawing.Point(20, 15);
            this.trackBar2.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar2.Maximum = 250;
            this.trackBar2.Minimum = 15;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Size = new System.Drawing.Size(282, 20);
            this.trackBar2.TabIndex = 1;
            this.trackBar2.TickFrequency = 0;
            this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar2.Value = 15;
            this.trackBar2.ValueChanged += new System.EventHandler(this.trackBar2_ValueChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox10.Controls.Add(this.mntb1);
            this.groupBox10.Controls.Add(this.pltb1);
            this.groupBox10.Controls.Add(this.trackBar1);
            this.groupBox10.Location = new System.Drawing.Point(4, 19);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(324, 38);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Автопостановка на охрану после тревоги";
            this.toolTip1.SetToolTip(this.groupBox10, "Период автоматического возврата сигнализатора в режим \"Охраны\"\r\nпосле тревоги. Есл" +
        "и автовозврат отключен, то сигнализатор остается\r\nв режиме \"Тревоги\", до снятия ег" +
        "о с охраны.");
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new System.Drawing.Point(20, 15);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar1.Maximum = 250;
            this.trackBar1.Minimum = 29;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(282, 20);
            this.trackBar1.TabIndex = 1;
            this.trackBar1.TickFrequency = 0;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Value = 29;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Качество";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Цветность";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.label5, "Цветное - улучшает качество фотографии,\r\nно снижает срок службы батарейки.\r\n");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Разрешение";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.label1, "Ширина х Высота в пикселях.\r\nБольший размер улучшает качество фотографии,\r\nно сни" +
        "жает срок службы батарейки.");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Положение метки времени";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.label2, "Для отказа от метки времени на фотографии\r\n\"кликните мышкой\" по выделенной кнопке" +
        " и\r\nона станет не выделенной.");
            // 
            // btnGetFotoWhisParametrs
            // 
            this.btnGetFotoWhisParametrs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetFotoWhisParametrs.Location = new System.Drawing.Point(5, 132);
            this.btnGetFotoWhisParametrs.Name = "btnGetFotoWhisParametrs";
            this.btnGetFotoWhisParametrs.Size = new System.Drawing.Size(323, 24);
            this.btnGetFotoWhisParametrs.TabIndex = 2;
            this.btnGetFotoWhisParametrs.Text = "Запросить фото с камеры";
            this.toolTip1.SetToolTip(this.btnGetFotoWhisParametrs, "Инициирует получение от устройства фотографии\r\nс параметрами определенными на фор" +
        "ме. Эту\r\nкнопку можно использовать для оценки качества \r\nфотографии перед записью" +
        " параметров в устройство.");
            this.btnGetFotoWhisParametrs.UseVisualStyleBackColor = true;
            this.btnGetFotoWhisParametrs.Click += new System.EventHandler(this.btnGetFotoWhisParametrs_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Диcконнект16.png");
            this.imageList1.Images.SetKeyName(1, "коннект16.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel1MinSize = 348;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel2MinSize = 650;
            this.splitContainer1.Size = new System.Drawing.Size(1008, 566);
            this.splitContainer1.SplitterDistance = 350;
            this.splitContainer1.TabIndex = 10;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tEvents);
            this.tabControl1.Controls.Add(this.tSettings);
            this.tabControl1.Controls.Add(this.tInfo);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(344, 563);
            this.tabControl1.TabIndex = 7;
            // 
            // tEvents
            // 
            this.tEvents.BackColor = System.Drawing.SystemColors.Control;
            this.tEvents.Controls.Add(this.toolStrip1);
            this.tEvents.Controls.Add(this.dGVEvents);
            this.tEvents.Location = new System.Drawing.Point(4, 22);
            this.tEvents.Margin = new System.Windows.Forms.Padding(0);
            this.tEvents.Name = "tEvents";
            this.tEvents.Size = new System.Drawing.Size(336, 537);
            this.tEvents.TabIndex = 2;
            this.tEvents.Text = "Журнал событий";
            this.tEvents.Enter += new System.EventHandler(this.tEvents_Enter);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrintTSB,
            this.SaveTSB,
            this.tslRowCount});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(336, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // PrintTSB
            // 
            this.PrintTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.PrintTSB.Image = ((System.Drawing.Image)(resources.GetObject("PrintTSB.Image")));
            this.PrintTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintTSB.Name = "PrintTSB";
            this.PrintTSB.Size = new System.Drawing.Size(117, 22);
            this.PrintTSB.Text = "&Печать журнала";
            this.PrintTSB.Click += new System.EventHandler(this.PrintTSB_Click);
            // 
            // SaveTSB
            // 
            this.SaveTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SaveTSB.Image = ((System.Drawing.Image)(resources.GetObject("SaveTSB.Image")));
            this.SaveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveTSB.Name = "SaveTSB";
            this.SaveTSB.Size = new System.Drawing.Size(130, 22);
            this.SaveTSB.Text = "&Сохранить журнал";
            this.SaveTSB.Click += new System.EventHandler(this.SaveTSB_Click);
            // 
            // tslRowCount
            // 
            this.tslRowCount.Name = "tslRowCount";
            this.tslRowCount.Size = new System.Drawing.Size(78, 22);
            this.tslRowCount.Text = "3000 записей";
            // 
            // dGVEvents
            // 
            this.dGVEvents.AllowUserToAddRows = false;
            this.dGVEvents.AllowUserToDeleteRows = false;
            this.dGVEvents.AllowUserToResizeColumns = false;
            this.dGVEvents.AllowUserToResizeRows = false;
            this.dGVEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dGVEvents.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dGVEvents.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGVEvents.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dGVEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.num,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.bat});
            this.dGVEvents.ImeMode = System.Windows.Forms.ImeMode.On;
            this.dGVEvents.Location = new System.Drawing.Point(2, 28);
            this.dGVEvents.Name = "dGVEvents";
            this.dGVEvents.ReadOnly = true;
            this.dGVEvents.RowHeadersVisible = false;
            this.dGVEvents.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGVEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVEvents.Size = new System.Drawing.Size(332, 505);
            this.dGVEvents.TabIndex = 0;
            this.dGVEvents.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dGVEvents.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dGVEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDoubleClick);
            // 
            // num
            // 
            this.num.DividerWidth = 1;
            this.num.HeaderText = "№";
            this.num.Name = "num";
            this.num.ReadOnly = true;
            this.num.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.num.ToolTipText = "Глобальный номер события";
            this.num.Visible = false;
            this.num.Width = 5;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.DividerWidth = 1;
            this.dataGridViewTextBoxColumn4.FillWeight = 30F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Дата";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.ToolTipText = "Дата/Время записи события";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DividerWidth = 1;
            this.dataGridViewTextBoxColumn2.FillWeight = 30F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Событие";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.ToolTipText = "Наименование события";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DividerWidth = 1;
            this.dataGridViewTextBoxColumn3.FillWeight = 30F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Атрибут";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.ToolTipText = "Чем поставлен или снят / имя файла фотографии";
            // 
            // bat
            // 
            this.bat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.bat.DividerWidth = 1;
            this.bat.HeaderText = "Заряд";
            this.bat.Name = "bat";
            this.bat.ReadOnly = true;
            this.bat.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.bat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.bat.ToolTipText = "Остаток заряда батарейки";
            this.bat.Width = 45;
            // 
            // tSettings
            // 
            this.tSettings.AutoScroll = true;
            this.tSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tSettings.Controls.Add(this.groupBox4);
            this.tSettings.Controls.Add(this.btnGetSettings);
            this.tSettings.Controls.Add(this.btnSetSettings);
            this.tSettings.Controls.Add(this.groupBox9);
            this.tSettings.Location = new System.Drawing.Point(4, 22);
            this.tSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tSettings.Name = "tSettings";
            this.tSettings.Size = new System.Drawing.Size(336, 537);
            this.tSettings.TabIndex = 4;
            this.tSettings.Text = "Настройки";
            this.tSettings.Enter += new System.EventHandler(this.tSettings_Enter);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.btnGetFotoWhisParametrs);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.gbLabelTime);
            this.groupBox4.Location = new System.Drawing.Point(2, 2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(332, 162);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Настройки изображения";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.rb640x480);
            this.groupBox2.Controls.Add(this.rb320x240);
            this.groupBox2.Location = new System.Drawing.Point(143, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(185, 27);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            // 
            // rb640x480
            // 
            this.rb640x480.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb640x480.AutoSize = true;
            this.rb640x480.Location = new System.Drawing.Point(105, 8);
            this.rb640x480.Name = "rb640x480";
            this.rb640x480.Size = new System.Drawing.Size(72, 17);
            this.rb640x480.TabIndex = 1;
            this.rb640x480.TabStop = true;
            this.rb640x480.Text = "640 х 480";
            this.rb640x480.UseVisualStyleBackColor = true;
            // 
            // rb320x240
            // 
            this.rb320x240.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb320x240.AutoSize = true;
            this.rb320x240.Location = new System.Drawing.Point(13, 8);
            this.rb320x240.Name = "rb320x240";
            this.rb320x240.Size = new System.Drawing.Size(72, 17);
            this.rb320x240.TabIndex = 0;
            this.rb320x240.TabStop = true;
            this.rb320x240.Text = "320 х 240";
            this.rb320x240.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.rbColor);
            this.groupBox3.Controls.Add(this.rbBlackWhite);
            this.groupBox3.Location = new System.Drawing.Point(143, 34);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(185, 27);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            // 
            // rbColor
            // 
            this.rbColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbColor.AutoSize = true;
            this.rbColor.Location = new System.Drawing.Point(105, 8);
            this.rbColor.Name = "rbColor";
            this.rbColor.Size = new System.Drawing.Size(66, 17);
            this.rbColor.TabIndex = 1;
            this.rbColor.TabStop = true;
            this.rbColor.Text = "цветное";
            this.rbColor.UseVisualStyleBackColor = true;
            // 
            // rbBlackWhite
            // 
            this.rbBlackWhite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbBlackWhite.AutoSize = true;
            this.rbBlackWhite.Location = new System.Drawing.Point(13, 8);
            this.rbBlackWhite.Name = "rbBlackWhite";
            this.rbBlackWhite.Size = new System.Drawing.Size(94, 17);
            this.rbBlackWhite.TabIndex = 0;
            this.rbBlackWhite.TabStop = true;
            this.rbBlackWhite.Text = "монохромное";
            this.rbBlackWhite.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.rbQ1);
            this.groupBox5.Controls.Add(this.rbQ2);
            this.groupBox5.Controls.Add(this.rbQ3);
            this.groupBox5.Controls.Add(this.rbQ4);
            this.groupBox5.Location = new System.Drawing.Point(143, 57);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(185, 27);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            // 
            // gbLabelTime
            // 
            this.gbLabelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLabelTime.Controls.Add(this.cbLT);
            this.gbLabelTime.Controls.Add(this.cbRT);
            this.gbLabelTime.Controls.Add(this.cbLB);
            this.gbLabelTime.Controls.Add(this.cbRB);
            this.gbLabelTime.Location = new System.Drawing.Point(178, 83);
            this.gbLabelTime.Name = "gbLabelTime";
            this.gbLabelTime.Size = new System.Drawing.Size(150, 45);
            this.gbLabelTime.TabIndex = 1;
            this.gbLabelTime.TabStop = false;
            // 
            // btnGetSettings
            // 
            this.btnGetSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetSettings.Location = new System.Drawing.Point(12, 494);
            this.btnGetSettings.Name = "btnGetSettings";
            this.btnGetSettings.Size = new System.Drawing.Size(157, 38);
            this.btnGetSettings.TabIndex = 3;
            this.btnGetSettings.Text = "Запросить параметры из устройства";
            this.btnGetSettings.UseVisualStyleBackColor = true;
            this.btnGetSettings.Click += new System.EventHandler(this.btnGetSettings_Click);
            // 
            // btnSetSettings
            // 
            this.btnSetSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetSettings.Location = new System.Drawing.Point(176, 494);
            this.btnSetSettings.Name = "btnSetSettings";
            this.btnSetSettings.Size = new System.Drawing.Size(157, 38);
            this.btnSetSettings.TabIndex = 2;
            this.btnSetSettings.Text = "Записать параметры в устройство";
            this.btnSetSettings.UseVisualStyleBackColor = true;
            this.btnSetSettings.Click += new System.EventHandler(this.btnSetSettings_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox9.Controls.Add(this.groupBox6);
            this.groupBox9.Controls.Add(this.numericUpDown1);
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Controls.Add(this.comboBox1);
            this.groupBox9.Controls.Add(this.cbMode);
            this.groupBox9.Controls.Add(this.cbEconomyBat);
            this.groupBox9.Controls.Add(this.cbSoundOff);
            this.groupBox9.Controls.Add(this.cbRecordCikle);
            this.groupBox9.Controls.Add(this.groupBox13);
            this.groupBox9.Controls.Add(this.groupBox12);
            this.groupBox9.Controls.Add(this.groupBox11);
            this.groupBox9.Controls.Add(this.groupBox10);
            this.groupBox9.Location = new System.Drawing.Point(2, 167);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(332, 318);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Настройки устройства";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown1.Location = new System.Drawing.Point(228, 216);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(38, 20);
            this.numericUpDown1.TabIndex = 10;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "мин",
            "час",
            "сут",
            "откл"});
            this.comboBox1.Location = new System.Drawing.Point(269, 216);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(59, 21);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // tInfo
            // 
            this.tInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tInfo.Controls.Add(this.dgvRdevice);
            this.tInfo.Controls.Add(this.groupBox1);
            this.tInfo.Controls.Add(this.textBox1);
            this.tInfo.Controls.Add(this.groupBox14);
            this.tInfo.Location = new System.Drawing.Point(4, 22);
            this.tInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tInfo.Name = "tInfo";
            this.tInfo.Size = new System.Drawing.Size(336, 537);
            this.tInfo.TabIndex = 5;
            this.tInfo.Text = "Инфо";
            this.tInfo.Enter += new System.EventHandler(this.tInfo_Enter);
            this.tInfo.Leave += new System.EventHandler(this.tInfo_Leave);
            // 
            // dgvRdevice
            // 
            this.dgvRdevice.AllowUserToAddRows = false;
            this.dgvRdevice.AllowUserToDeleteRows = false;
            this.dgvRdevice.AllowUserToResizeColumns = false;
            this.dgvRdevice.AllowUserToResizeRows = false;
            this.dgvRdevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRdevice.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRdevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRdevice.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvRdevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRdevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Rdevice,
            this.Presence,
            this.DelRdevice});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRdevice.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRdevice.Location = new System.Drawing.Point(2, 121);
            this.dgvRdevice.Name = "dgvRdevice";
            this.dgvRdevice.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRdevice.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRdevice.RowHeadersVisible = false;
            this.dgvRdevice.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvRdevice.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvRdevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRdevice.Size = new System.Drawing.Size(332, 178);
            this.dgvRdevice.TabIndex = 7;
            this.dgvRdevice.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRdevice_CellClick);
            // 
            // Rdevice
            // 
            this.Rdevice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Rdevice.DividerWidth = 1;
            this.Rdevice.FillWeight = 70F;
            this.Rdevice.HeaderText = "Радиоустройства";
            this.Rdevice.Name = "Rdevice";
            this.Rdevice.ReadOnly = true;
            this.Rdevice.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Rdevice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Presence
            // 
            this.Presence.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Presence.DividerWidth = 1;
            this.Presence.FillWeight = 20F;
            this.Presence.HeaderText = "Наличие";
            this.Presence.MinimumWidth = 50;
            this.Presence.Name = "Presence";
            this.Presence.ReadOnly = true;
            this.Presence.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Presence.Visible = false;
            // 
            // DelRdevice
            // 
            this.DelRdevice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DelRdevice.DividerWidth = 1;
            this.DelRdevice.FillWeight = 10F;
            this.DelRdevice.HeaderText = "";
            this.DelRdevice.MinimumWidth = 75;
            this.DelRdevice.Name = "DelRdevice";
            this.DelRdevice.ReadOnly = true;
            this.DelRdevice.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DelRdevice.Text = "Del";
            this.DelRdevice.Width = 75;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new System.Drawing.Point(2, 429);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 105);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Смена прошивки";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(328, 54);
            this.label8.TabIndex = 3;
            this.label8.Text = "Для смены \"прошивки\", скачайте файл новой \"прошивки\" с сайта компании Примертех.\r\nЗ" +
    "атем нажмите кнопку Прошить и выберите этот файл. Далее дождитесь завершения\r\nпроц" +
    "есса.";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(181, 77);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(134, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Прошить";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.AutoCompleteCustomSource.AddRange(new string[] {
            "fdfgdfg",
            "gfdhghdgfhfg"});
            this.textBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.textBox1.Location = new System.Drawing.Point(5, 319);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(326, 101);
            this.textBox1.TabIndex = 5;
            // 
            // groupBox14
            // 
            this.groupBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox14.Controls.Add(this.label4);
            this.groupBox14.Controls.Add(this.label3);
            this.groupBox14.Controls.Add(this.dtpComputer);
            this.groupBox14.Controls.Add(this.dtpDevice);
            this.groupBox14.Controls.Add(this.btnGetTime);
            this.groupBox14.Controls.Add(this.btnSetTime);
            this.groupBox14.Location = new System.Drawing.Point(2, 2);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(332, 112);
            this.groupBox14.TabIndex = 4;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Дата и время";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "В компьютере";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "В устройстве";
            // 
            // dtpComputer
            // 
            this.dtpComputer.AllowDrop = true;
            this.dtpComputer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpComputer.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpComputer.CustomFormat = "dd.MM.yyyy  HH:mm:ss";
            this.dtpComputer.Enabled = false;
            this.dtpComputer.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpComputer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dtpComputer.Location = new System.Drawing.Point(105, 45);
            this.dtpComputer.Name = "dtpComputer";
            this.dtpComputer.ShowUpDown = true;
            this.dtpComputer.Size = new System.Drawing.Size(223, 20);
            this.dtpComputer.TabIndex = 7;
            // 
            // dtpDevice
            // 
            this.dtpDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDevice.Checked = false;
            this.dtpDevice.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpDevice.CustomFormat = "dd.MM.yyyy  HH:mm:ss";
            this.dtpDevice.Enabled = false;
            this.dtpDevice.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDevice.Location = new System.Drawing.Point(105, 19);
            this.dtpDevice.Name = "dtpDevice";
            this.dtpDevice.ShowUpDown = true;
            this.dtpDevice.Size = new System.Drawing.Size(223, 20);
            this.dtpDevice.TabIndex = 6;
            // 
            // btnGetTime
            // 
            this.btnGetTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetTime.Location = new System.Drawing.Point(23, 71);
            this.btnGetTime.Name = "btnGetTime";
            this.btnGetTime.Size = new System.Drawing.Size(147, 35);
            this.btnGetTime.TabIndex = 5;
            this.btnGetTime.Text = "Запросить время из устройства";
            this.btnGetTime.UseVisualStyleBackColor = true;
            this.btnGetTime.Click += new System.EventHandler(this.btnGetTime_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrintFtsb,
            this.SaveFtsb});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(654, 25);
            this.toolStrip2.TabIndex = 15;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // PrintFtsb
            // 
            this.PrintFtsb.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.PrintFtsb.Image = ((System.Drawing.Image)(resources.GetObject("PrintFtsb.Image")));
            this.PrintFtsb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintFtsb.Name = "PrintFtsb";
            this.PrintFtsb.Size = new System.Drawing.Size(97, 22);
            this.PrintFtsb.Text = "&Печать фото";
            this.PrintFtsb.Click += new System.EventHandler(this.PrintFtsb_Click);
            // 
            // SaveFtsb
            // 
            this.SaveFtsb.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SaveFtsb.Image = ((System.Drawing.Image)(resources.GetObject("SaveFtsb.Image")));
            this.SaveFtsb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveFtsb.Name = "SaveFtsb";
            this.SaveFtsb.Size = new System.Drawing.Size(116, 22);
            this.SaveFtsb.Text = "&Сохранить фото";
            this.SaveFtsb.Click += new System.EventHandler(this.SaveFtsb_Click);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslStatus,
            this.sslSerNum,
            this.sslCalibration,
            this.sslBatt,
            this.sslVerHW,
            this.sslVerSW,
            this.sslCurrentCommand,
            this.sslProgressBar,
            this.sddbCountPocket});
            this.statusBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusBar.Location = new System.Drawing.Point(0, 566);
            this.statusBar.Name = "statusBar";
            this.statusBar.ShowItemToolTips = true;
            this.statusBar.Size = new System.Drawing.Size(1008, 22);
            this.statusBar.TabIndex = 11;
            this.statusBar.Text = "statusStrip1";
            // 
            // sslStatus
            // 
            this.sslStatus.Image = ((System.Drawing.Image)(resources.GetObject("sslStatus.Image")));
            this.sslStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sslStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sslStatus.Name = "sslStatus";
            this.sslStatus.Size = new System.Drawing.Size(20, 17);
            this.sslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.sslStatus.ToolTipText = "Статус подключения";
            // 
            // sslSerNum
            // 
            this.sslSerNum.Name = "sslSerNum";
            this.sslSerNum.Size = new System.Drawing.Size(0, 17);
            this.sslSerNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslSerNum.ToolTipText = "Заводской номер";
            // 
            // sslCalibration
            // 
            this.sslCalibration.Name = "sslCalibration";
            this.sslCalibration.Size = new System.Drawing.Size(0, 17);
            this.sslCalibration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslCalibration.ToolTipText = "Признак калибровки камеры устройства.\r\nКалибровка камеры производится в заводских" +
    " условиях.";
            // 
            // sslBatt
            // 
            this.sslBatt.Name = "sslBatt";
            this.sslBatt.Size = new System.Drawing.Size(0, 17);
            this.sslBatt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslBatt.ToolTipText = "Остаток заряда батарейки";
            // 
            // sslVerHW
            // 
            this.sslVerHW.Name = "sslVerHW";
            this.sslVerHW.Size = new System.Drawing.Size(0, 17);
            this.sslVerHW.ToolTipText = "Версия платы";
            this.sslVerHW.Visible = false;
            // 
            // sslVerSW
            // 
            this.sslVerSW.Name = "sslVerSW";
            this.sslVerSW.Size = new System.Drawing.Size(0, 17);
            this.sslVerSW.ToolTipText = "Версия прошивки (внутреннего программного обеспечения)";
            // 
            // sslCurrentCommand
            // 
            this.sslCurrentCommand.ForeColor = System.Drawing.SystemColors.GrayText;
            this.sslCurrentCommand.Name = "sslCurrentCommand";
            this.sslCurrentCommand.Size = new System.Drawing.Size(0, 17);
            this.sslCurrentCommand.Spring = true;
            this.sslCurrentCommand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslCurrentCommand.Visible = false;
            // 
            // sslProgressBar
            // 
            this.sslProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sslProgressBar.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.sslProgressBar.Name = "sslProgressBar";
            this.sslProgressBar.Size = new System.Drawing.Size(280, 16);
            this.sslProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // sddbCountPocket
            // 
            this.sddbCountPocket.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sddbCountPocket.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sddbCountPocket.Enabled = false;
            this.sddbCountPocket.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sddbCountPocket.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sddbCountPocket.Name = "sddbCountPocket";
            this.sddbCountPocket.ShowDropDownArrow = false;
            this.sddbCountPocket.Size = new System.Drawing.Size(4, 20);
            this.sddbCountPocket.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.sddbCountPocket.ToolTipText = "Количество команд устройству в очереди";
            // 
            // pD
            // 
            this.pD.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pD_PrintPage);
            // 
            // ppd
            // 
            this.ppd.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ppd.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ppd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ppd.ClientSize = new System.Drawing.Size(400, 300);
            this.ppd.Document = this.pD;
            this.ppd.Enabled = true;
            this.ppd.Icon = ((System.Drawing.Icon)(resources.GetObject("ppd.Icon")));
            this.ppd.Name = "ppd";
            this.ppd.ShowIcon = false;
            this.ppd.UseAntiAlias = true;
            this.ppd.Visible = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 588);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusBar);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 626);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сигнализатор Photo Express Solo - Конфигуратор";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mntb1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltb1)).EndInit();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar5)).EndInit();
            this.groupBox13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).EndInit();
            this.groupBox12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).EndInit();
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tEvents.ResumeLayout(false);
            this.tEvents.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVEvents)).EndInit();
            this.tSettings.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbLabelTime.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.tInfo.ResumeLayout(false);
            this.tInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRdevice)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public void SetEnableMethod(System.Windows.Forms.Control cntrl, bool val)
        {
            cntrl.Enabled = val;
            if (cntrl.Name == "tabControl1")
            {
                if (val)
                {
                    var tc = (System.Windows.Forms.TabControl)cntrl;
                    switch (tc.SelectedTab.Name)
                    {
                        case "tEvents":
                            dGVEvents.Focus();
                            break;
                        case "tFiles":
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        public void SetVisibleMethod(object cntrl, bool val)
        {
            try
            {
                ((System.Windows.Forms.Control)cntrl).Visible = val;
            }
            catch
            {
                ((System.Windows.Forms.ToolStripProgressBar)cntrl).Visible = val;
            }
        }
        public void SetTextMethod(System.Windows.Forms.Control cntrl, string val)
        {
            cntrl.Text = val;
        }
        public void SetRowCountMethod(System.Windows.Forms.DataGridView cntrl, int val)
        {
            cntrl.RowCount = val;
        }
        public void SetFocusMethod(System.Windows.Forms.TabControl tc)
        {
            switch (tc.SelectedTab.Name)
            {
                case "tFiles":
                    break;
                case "tEvents":
                    dGVEvents.Focus();
                    break;
                default:
                    break;
            }

        }
        public void LoadGridFiles(System.Windows.Forms.DataGridView grid, ClSdCard card)
        {
            grid.Rows.Clear();
            for (int i = 0; i < card.Files.Count; i++)
            {
                grid.Rows.Add(new object[] { i, card.Files[i].Name, card.Files[i].CreatedTime, card.Files[i].Size, card.Files[i].Atributs });
                grid.Rows[grid.Rows.Count - 1].Resizable = System.Windows.Forms.DataGridViewTriState.False;
            }
        }
        public void UpdateRowFile(System.Windows.Forms.DataGridView grid, ClSdCard card, int index)
        {
            if (index < 0)
            {
                for (int i = 0; i < card.Files.Count; i++)
                {
                    if (i < grid.Rows.Count)
                    {
                        grid.Rows[i].Cells[1].Value = card.Files[i].Name;
                        grid.Rows[i].Cells[2].Value = card.Files[i].CreatedTime;
                        grid.Rows[i].Cells[3].Value = card.Files[i].Size;
                        grid.Rows[i].Cells[4].Value = card.Files[i].Atributs;
                        if (card.Files[i].Name.Substring(card.Files[i].Name.Length - 4).ToLower() != ".jpg")
                        {
                            grid.Rows[i].Visible = false;
                        }
                        if (card.Files[i].Name.Substring(card.Files[i].Name.Length - 4).ToLower() == ".txt" && card.Files[i].Name.Substring(0, 3).ToLower() == "log")
                        {
                            this.cntLogFiles += 1;
                            device.RequestDataFile(i);
                        }
                    }
                }
            }
            else
            {
                if (index < grid.Rows.Count)
                {
                    grid.Rows[index].Cells[1].Value = card.Files[index].Name;
                    grid.Rows[index].Cells[2].Value = card.Files[index].CreatedTime;
                    grid.Rows[index].Cells[3].Value = card.Files[index].Size;
                    grid.Rows[index].Cells[4].Value = card.Files[index].Atributs;
                    if (card.Files[index].Name.Substring(card.Files[index].Name.Length - 4).ToLower() != ".jpg")
                    {
                        grid.Rows[index].Visible = false;
                    }
                }
            }
        }
        public void ClearInGridMethod(System.Windows.Forms.DataGridView grid)
        {
            flClear = true;
            grid.Rows.Clear();
            grid.SelectAll();
            grid.ClearSelection();
            grid.Refresh();
            flClear = false;
        }
        public void LoadPictureMethod(System.Windows.Forms.PictureBox pb, System.Drawing.Image img)
        {
            pb.Image = img;
        }
        public void UpdateFormMethod(frmMain frm, FotoExpress dev)
        {
            if (dev.FrameSize == NanoCamReader.FotoExpress.TFrameSize.S320x240)
            {
                rb320x240.Checked = true;
            }
            else
            {
                rb640x480.Checked = true;
            }
            if (dev.ColorCam == NanoCamReader.FotoExpress.TColorCam.BlackWhite)
            {
                rbBlackWhite.Checked = true;
            }
            else
            {
                rbColor.Checked = true;
            }
            switch (dev.QulityCam)
            {
                case NanoCamReader.FotoExpress.TQulityCam.Bad:
                    rbQ1.Checked = true;
                    break;
                case NanoCamReader.FotoExpress.TQulityCam.Better:
                    rbQ2.Checked = true;
                    break;
                case NanoCamReader.FotoExpress.TQulityCam.Good:
                    rbQ3.Checked = true;
                    break;
                case NanoCamReader.FotoExpress.TQulityCam.Fine:
                    rbQ4.Checked = true;
                    break;
            }
            cbLT.Checked = false;
            cbRT.Checked = false;
            cbLB.Checked = false;
            cbRB.Checked = false;
            switch (dev.LabelTime)
            {
                case NanoCamReader.FotoExpress.TLabelTime.CornerLT:
                    cbLT.Checked = true;
                    break;
                case NanoCamReader.FotoExpress.TLabelTime.CornerRT:
                    cbRT.Checked = true;
                    break;
                case NanoCamReader.FotoExpress.TLabelTime.CornerLB:
                    cbLB.Checked = true;
                    break;
                case NanoCamReader.FotoExpress.TLabelTime.CornerRB:
                    cbRB.Checked = true;
                    break;
            }
            trackBar1.Value = dev.AutoArmed==0?trackBar1.Minimum:dev.AutoArmed;
            trackBar2.Value = dev.DelayArming==0?trackBar2.Minimum:dev.DelayArming;
            trackBar3.Value = dev.DelayAlert;
            trackBar4.Value = (int)(dev.CountPhotoAfterAlarm)+1;
            trackBar5.Value = (int)dev.LogRetentionTime;
            if (dev.RecordingCycle != NanoCamReader.FotoExpress.TRecordingCycle.None) cbRecordCikle.Checked = true; else cbRecordCikle.Checked = false;
            if (dev.AlarmSoundOff == NanoCamReader.FotoExpress.TAlarmSoundOff.None) cbSoundOff.Checked = false; else cbSoundOff.Checked = true;
            if (dev.SavingBattery == NanoCamReader.FotoExpress.TSavingBattery.None) cbEconomyBat.Checked = false; else cbEconomyBat.Checked = true;
            if (dev.Mode == NanoCamReader.FotoExpress.TMode.Normal) cbMode.Checked = false; else cbMode.Checked = true;
            switch (dev.UnitTestPeriod)
            {
                case NanoCamReader.FotoExpress.TUnitTestPeriod.Off:
                    comboBox1.SelectedIndex = 3;
                    break;
                case NanoCamReader.FotoExpress.TUnitTestPeriod.Minutes:
                    comboBox1.SelectedIndex = 0;
                    numericUpDown1.Value = dev.TestPeriod;
                    break;
                case NanoCamReader.FotoExpress.TUnitTestPeriod.Hours:
                    comboBox1.SelectedIndex = 1;
                    numericUpDown1.Value = dev.TestPeriod;
                    break;
                case NanoCamReader.FotoExpress.TUnitTestPeriod.Day:
                    comboBox1.SelectedIndex = 2;
                    numericUpDown1.Value = dev.TestPeriod;
                    break;
            }
        }
        public void UpdateTimeMethod(frmMain frm, FotoExpress dev)
        {
            dtpDevice.Value = dev.TimeDevice;
            dtpComputer.Value = System.DateTime.Now;
        }


        private int cntLogFiles = 0;
        private FotoExpress device;

        private System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow> _curentSelectionRows;
        private System.Drawing.Bitmap lastFotoFromCamera = null;

        public System.Collections.Generic.List<EventDevice> _listEvents;
        public class EventDevice:System.IComparable<EventDevice>
        {
            private uint _numRec;
            private string _timeEvent;
            private string _name;
            private string _file;
            private string _bat;

            public EventDevice(uint numRec,string timeEvent,string name,string file,string bat)
            {
                _numRec = numRec;
                _timeEvent = timeEvent;
                _name = name;
                _file = file;
                _bat = bat;
            }
            public uint NumRec
            {
                get 
                {
                    return _numRec;
                }
            }
            public string TimeEvent
            {
                get
                {
                    return _timeEvent;
                }
            }
            public string Name
            {
                get
                {
                    return _name;
                }
            }
            public string File
            {
                get
                {
                    return _file;
                }
            }
            public string Bat
            {
                get
                {
                    return _bat;
                }
            }

            public int CompareTo(EventDevice  other)
            {
                if (other != null)
                {
                    return this._numRec.CompareTo(other._numRec) * -1;
                }
                else
                {
                    return (1);
                }
            }
        }

        public delegate void ClearGrid(System.Windows.Forms.DataGridView grid);
        public delegate void LoadPicture(System.Windows.Forms.PictureBox pb,System.Drawing.Image img);
        public delegate void DLoadFiles(System.Windows.Forms.DataGridView grid, ClSdCard card);
        public delegate void DUpdateRowFiles(System.Windows.Forms.DataGridView grid, ClSdCard card,int index);
        public delegate void SetEnable(System.Windows.Forms.Control cntrl, bool val);
        public delegate void SetVisible(object cntrl, bool val);
        public delegate void SetText(System.Windows.Forms.Control cntrl, string val);
        public delegate void SetRowCount(System.Windows.Forms.DataGridView cntrl, int val);
        public delegate void SetFocus(System.Windows.Forms.TabControl tc);
        public delegate void UpdateForm(frmMain frm,FotoExpress dev);
        public delegate void UpdateTime(frmMain frm, FotoExpress dev);
        public delegate void DLoadEvent(System.Windows.Forms.DataGridView grid, System.Collections.Generic.List<EventDevice> le);

        private bool flClear = false;
        private enum ePrintMode
        {
            Events,
            Photo,
            Camera
        }
        private ePrintMode PrintMode;
        private int indexRow;
        private int numPage;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tEvents;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton PrintTSB;
        private System.Windows.Forms.ToolStripButton SaveTSB;
        private System.Windows.Forms.DataGridView dGVEvents;
        private System.Windows.Forms.TabPage tSettings;
        private System.Windows.Forms.Button btnGetSettings;
        private System.Windows.Forms.Button btnSetSettings;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox cbMode;
        private System.Windows.Forms.CheckBox cbEconomyBat;
        private System.Windows.Forms.CheckBox cbSoundOff;
        private System.Windows.Forms.CheckBox cbRecordCikle;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.TrackBar trackBar4;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TrackBar trackBar3;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TrackBar trackBar2;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnGetFotoWhisParametrs;
        private System.Windows.Forms.RadioButton rbColor;
        private System.Windows.Forms.RadioButton rbBlackWhite;
        private System.Windows.Forms.CheckBox cbRB;
        private System.Windows.Forms.CheckBox cbRT;
        private System.Windows.Forms.CheckBox cbLB;
        private System.Windows.Forms.CheckBox cbLT;
        private System.Windows.Forms.GroupBox gbLabelTime;
        private System.Windows.Forms.RadioButton rbQ4;
        private System.Windows.Forms.RadioButton rbQ3;
        private System.Windows.Forms.RadioButton rbQ2;
        private System.Windows.Forms.RadioButton rbQ1;
        private System.Windows.Forms.RadioButton rb640x480;
        private System.Windows.Forms.RadioButton rb320x240;
        private System.Windows.Forms.TabPage tInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpComputer;
        private System.Windows.Forms.DateTimePicker dtpDevice;
        private System.Windows.Forms.Button btnGetTime;
        private System.Windows.Forms.Button btnSetTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TrackBar trackBar5;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton PrintFtsb;
        private System.Windows.Forms.ToolStripButton SaveFtsb;
        private System.Windows.Forms.DataGridView dgvRdevice;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel sslStatus;
        private System.Windows.Forms.ToolStripStatusLabel sslCalibration;
        private System.Windows.Forms.ToolStripProgressBar sslProgressBar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewTextBoxColumn num;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn bat;
        private System.Windows.Forms.PictureBox pltb3;
        private System.Windows.Forms.PictureBox mntb3;
        private System.Windows.Forms.PictureBox mntb5;
        private System.Windows.Forms.PictureBox pltb5;
        private System.Windows.Forms.PictureBox mntb4;
        private System.Windows.Forms.PictureBox pltb4;
        private System.Windows.Forms.PictureBox mntb2;
        private System.Windows.Forms.PictureBox pltb2;
        private System.Windows.Forms.PictureBox mntb1;
        private System.Windows.Forms.PictureBox pltb1;
        private System.Windows.Forms.ToolStripStatusLabel sslBatt;
        private System.Windows.Forms.ToolStripStatusLabel sslVerHW;
        private System.Windows.Forms.ToolStripStatusLabel sslVerSW;
        private System.Windows.Forms.ToolStripDropDownButton sddbCountPocket;
        private System.Windows.Forms.ToolStripStatusLabel sslCurrentCommand;
        private System.Drawing.Printing.PrintDocument pD;
        private System.Windows.Forms.PrintPreviewDialog ppd;
        private System.Windows.Forms.ToolStripStatusLabel sslSerNum;
        private System.Windows.Forms.ToolStripLabel tslRowCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rdevice;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Presence;
        private System.Windows.Forms.DataGridViewButtonColumn DelRdevice;

    }
}
