/*
 * Drives the main window of a configurator for a camera alarm unit, which is reached through a
 * FotoExpress object. Button handlers build byte packets and queue them with AddCommandInList. The
 * object's events bring the results back, and their handlers update controls through Invoke and
 * the class's delegate helpers. The event journal is rebuilt from log text files read off the
 * unit's SD card. Photos are shown from cached file bytes or requested anew. While a file is
 * awaited, the tab control stays disabled and the progress bar visible until device_FileReceived
 * unlocks them. Printing goes through pD, with state kept in PrintMode, indexRow and numPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace NanoCamReader
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
            // The window takes 80% of the primary screen's working area, so 1920 x 1040 gives 1536
            // x 832; the designer's MinimumSize of 1024 x 626 still holds on smaller screens.
            Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * 0.8);
            Height = (int)(Screen.PrimaryScreen.WorkingArea.Height * 0.8);
        }

        /// <summary>
        /// Creates the lists and the FotoExpress object, subscribes to its events, then puts every
        /// control that needs a connection into its disconnected state.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            _curentSelectionRows = new List<DataGridViewRow>();
            _listEvents = new List<EventDevice>();
            // The icon file is optional; without titl.ico the designer's icon stays.
            if (File.Exists(Path.Combine(Application.StartupPath, "titl.ico")))
            {
                Icon = new Icon(Path.Combine(Application.StartupPath, "titl.ico"));
            }

            Text += " (" + Application.ProductVersion + ")";

            this.device = new FotoExpress();
            // The lists above are created before these subscriptions, so the handlers never see
            // _listEvents or _curentSelectionRows as null.
            device.DataReceived += device_DataReceived;
            device.FileReceived += device_FileReceived;
            device.Connect += device_Connect;
            device.Disconnect += device_Disconnect;
            device.FileDescriptionReceived += device_FileDescriptionReceived;
            device.NotResetForSetProg += device_NotResetForSetProg;
            
            // Each slider is pushed to its maximum and back to its minimum so ValueChanged fires
            // even when the designer value already equals the minimum; that call writes the first
            // caption into every group box. trackBar3 has no minimum set in the designer, so it
            // returns to 0.
            trackBar1.Value = trackBar1.Maximum;
            trackBar1.Value = trackBar1.Minimum;
            trackBar2.Value = trackBar2.Maximum;
            trackBar2.Value = trackBar2.Minimum;
            trackBar3.Value = trackBar3.Maximum;
            trackBar3.Value = trackBar3.Minimum;
            trackBar4.Value = trackBar4.Maximum;
            trackBar4.Value = trackBar4.Minimum;
            trackBar5.Value = trackBar5.Maximum;
            trackBar5.Value = trackBar5.Minimum;
            // Index 3 is "откл"; its SelectedIndexChanged handler drops the minimum to 0, sets the
            // period to 0 and hides the numeric box.
            comboBox1.SelectedIndex = 3;

            // Everything that needs a connection starts disabled or hidden, and device_Connect
            // turns it on.
            sslProgressBar.Visible = false;
            sddbCountPocket.Visible = true;
            toolStrip1.Enabled = false;
            toolStrip2.Enabled = false;
            btnGetFotoWhisParametrs.Enabled = false;
            btnGetSettings.Enabled = false;
            btnSetSettings.Enabled = false;
            btnGetTime.Enabled = false;
            btnSetTime.Enabled = false;
            dgvRdevice.Visible = false;
            // Here the image is optional, but the other handlers load disconnect.png, connect.png
            // and device.png with no existence check, so those files must sit in the startup
            // folder.
            if (File.Exists(Path.Combine(Application.StartupPath, "disconnect.png")))
            {
                pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "disconnect.png"));
            }
            // The plus and minus pictures are replaced only when both files exist, so the two sets
            // never mix.
            if (File.Exists(Path.Combine(Application.StartupPath, "pl.png")) && File.Exists(Path.Combine(Application.StartupPath, "mn.png")))
            {
                pltb1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "pl.png"));
                pltb2.Image = Image.FromFile(Path.Combine(Application.StartupPath, "pl.png"));
                pltb3.Image = Image.FromFile(Path.Combine(Application.StartupPath, "pl.png"));
                pltb4.Image = Image.FromFile(Path.Combine(Application.StartupPath, "pl.png"));
                pltb5.Image = Image.FromFile(Path.Combine(Application.StartupPath, "pl.png"));
                mntb1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "mn.png"));
                mntb2.Image = Image.FromFile(Path.Combine(Application.StartupPath, "mn.png"));
                mntb3.Image = Image.FromFile(Path.Combine(Application.StartupPath, "mn.png"));
                mntb4.Image = Image.FromFile(Path.Combine(Application.StartupPath, "mn.png"));
                mntb5.Image = Image.FromFile(Path.Combine(Application.StartupPath, "mn.png"));
            }
            sslStatus.ToolTipText = "Статус подключения : Не подключен";
            // Image 0 of imageList1 is keyed as the disconnect icon and image 1 as the connect
            // icon; timer2_Tick switches between them.
            sslStatus.Image = imageList1.Images[0];
        }

        /// <summary>
        /// Raised by the FotoExpress object with an out flag. After the user is told how to put the
        /// unit into firmware-write mode by hand, "Да" sets Cansel to true and "Нет" sets it to
        /// false.
        /// </summary>
        private void device_NotResetForSetProg(object source, out bool Cansel)
        {
            if (MessageBox.Show("Устройство не в режиме Записи новой 'прошивки'. \r\nДля продолжения переведите устройство в режим записи в ручном режиме: \r\n- отключите устройство от компьютера \r\n- изымите из устройства 2 батарейки и выждете паузу 10 сек. \r\n- нажмите кнопку и удерживая ее подключите USB кабель \r\n- дождитесь окончания взуковых сигналов и вставьте 2 батарейки соблюдая полярность \r\n- нажмите кнопку 'Да' \r\nПродолжить?", "Ошибка", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Cansel = true;
            }
            else Cansel = false;
        }
        /// <summary>
        /// Runs for each file description received. A negative index is ignored, and only .jpg
        /// entries lead to a data request.
        /// </summary>
        private void device_FileDescriptionReceived(object source, int index)
        {
            if (index >= 0)
            {
                string fName = device.SdCard.Files[index].Name;
                if (fName.Substring(fName.Length - 4).ToLower() == ".jpg")
                {
                    // The tab control stays disabled, with the progress bar shown, until
                    // device_FileReceived handles this .jpg and unlocks them.
                    device.RequestDataFile(index);
                    this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, false);
                    this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, true);
                }
            }
        }
        /// <summary>
        /// Returns the form to its disconnected state: the journal is cleared, the device buttons
        /// are turned off, and the radio-device grid and progress bar are hidden.
        /// </summary>
        private void device_Disconnect(object source)
        {
            this.Invoke(new ClearGrid(this.ClearInGridMethod), this.dGVEvents);
            this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip1, false);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnGetFotoWhisParametrs, false);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnGetSettings, false);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnSetSettings, false);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnGetTime, false);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnSetTime, false);
            this.Invoke(new SetVisible(this.SetVisibleMethod), dgvRdevice, false);
            this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, false);
            // The picture is first cleared to null through Invoke, then disconnect.png is loaded.
            this.Invoke(new LoadPicture(this.LoadPictureMethod),pictureBox1,null);
            pictureBox1.Image=Image.FromFile(Path.Combine(Application.StartupPath, "disconnect.png"));
            this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, false);
            // cntLogFiles and the last camera photo belong to one connection, so both are reset
            // here; tSettings_Enter and PrintFtsb_Click then treat the camera photo as absent.
            cntLogFiles = 0;
            lastFotoFromCamera = null;
        }
        /// <summary>
        /// Enables the device buttons but disables the tab control and shows the progress bar; they
        /// stay that way until a photo or log arrival unlocks them in device_FileReceived.
        /// </summary>
        private void device_Connect(object source)
        {
            this.Invoke(new ClearGrid(this.ClearInGridMethod), this.dGVEvents);
            this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, false);
            this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip1, true);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnGetFotoWhisParametrs, true);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnGetSettings, true);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnSetSettings, true);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnGetTime, true);
            this.Invoke(new SetEnable(this.SetEnableMethod), btnSetTime, true);
            this.Invoke(new SetVisible(this.SetVisibleMethod), dgvRdevice, true);
            this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, true);
            pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "connect.png"));
            // The photo toolbar stays off until an image is actually on screen.
            this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, false);

        }
        /// <summary>
        /// Dispatches on the reply type. Time and settings replies refresh the form from fields of
        /// the device object, and the radio-device reply rebuilds dgvRdevice. Any exception in
        /// these branches is caught and only written to the console, so it never reaches whoever
        /// raised the event.
        /// </summary>
        private void device_DataReceived(object source, byte[] e, TypeCommand t)
        {
            try
            {
                switch (t)
                {
                    case TypeCommand.GetTime:
                        this.Invoke(new UpdateTime(this.UpdateTimeMethod), this, device);
                        break;
                    case TypeCommand.GetInfoCard:
                        break;
                    case TypeCommand.GetSettings:
                        this.Invoke(new UpdateForm(this.UpdateFormMethod), this, device);
                        break;
                    case TypeCommand.GetRadioDevice:
                        // The grid is hidden, emptied, shown and hidden again before the new rows
                        // are counted; only the final show, after the rows are filled, leaves it
                        // visible.
                        this.Invoke(new SetVisible(this.SetVisibleMethod), dgvRdevice, false);
                        this.Invoke(new SetRowCount(this.SetRowCountMethod), dgvRdevice,0);
                        this.Invoke(new SetVisible(this.SetVisibleMethod), dgvRdevice, true);
                        this.Invoke(new SetVisible(this.SetVisibleMethod), dgvRdevice, false);
                        // The row count is the number of 1 bits in RadioDevices, found by writing
                        // it in binary and dropping the zeros: 0b01000101 gives "1000101", then
                        // "111", so 3 rows.
                        this.Invoke(new SetRowCount(this.SetRowCountMethod), dgvRdevice, Convert.ToString(device.RadioDevices, 2).Replace("0","").Length);
                        // Rows are filled from the last one upward, highest bit first. With
                        // 0b01000101 the siren goes to row 2, fob 3 to row 1 and fob 1 to row 0,
                        // so the list reads in ascending bit order. Column 1 holds the bit number
                        // plus one, which dgvRdevice_CellClick turns back into a mask.
                        int Rdi = dgvRdevice.RowCount-1;
                        if ((device.RadioDevices & 0b01000000) > 0) { dgvRdevice.Rows[Rdi].Cells[0].Value = "Сирена"; dgvRdevice.Rows[Rdi].Cells[1].Value = 7; dgvRdevice.Rows[Rdi].Cells[2].Value = "Удалить"; Rdi--; }
                        if ((device.RadioDevices & 0b00100000) > 0) { dgvRdevice.Rows[Rdi].Cells[0].Value = "Брелок 6"; dgvRdevice.Rows[Rdi].Cells[1].Value = 6; dgvRdevice.Rows[Rdi].Cells[2].Value = "Удалить"; Rdi--; }
                        if ((device.RadioDevices & 0b00010000) > 0) { dgvRdevice.Rows[Rdi].Cells[0].Value = "Брелок 5"; dgvRdevice.Rows[Rdi].Cells[1].Value = 5; dgvRdevice.Rows[Rdi].Cells[2].Value = "Удалить"; Rdi--; }
                        if ((device.RadioDevices & 0b00001000) > 0) { dgvRdevice.Rows[Rdi].Cells[0].Value = "Брелок 4"; dgvRdevice.Rows[Rdi].Cells[1].Value = 4; dgvRdevice.Rows[Rdi].Cells[2].Value = "Удалить"; Rdi--; }
                        if ((device.RadioDevices & 0b00000100) > 0) { dgvRdevice.Rows[Rdi].Cells[0].Value = "Брелок 3"; dgvRdevice.Rows[Rdi].Cells[1].Value = 3; dgvRdevice.Rows[Rdi].Cells[2].Value = "Удалить"; Rdi--; }
                        if ((device.RadioDevices & 0b00000010) > 0) { dgvRdevice.Rows[Rdi].Cells[0].Value = "Брелок 2"; dgvRdevice.Rows[Rdi].Cells[1].Value = 2; dgvRdevice.Rows[Rdi].Cells[2].Value = "Удалить"; Rdi--; }
                        if ((device.RadioDevices & 0b00000001) > 0) { dgvRdevice.Rows[Rdi].Cells[0].Value = "Брелок 1"; dgvRdevice.Rows[Rdi].Cells[1].Value = 1; dgvRdevice.Rows[Rdi].Cells[2].Value = "Удалить"; Rdi--; }
                        this.Invoke(new SetVisible(this.SetVisibleMethod), dgvRdevice, true);
                        break;
                    case TypeCommand.ResetForSetProg:
                        // The three firmware images must already be filled by button1_Click before
                        // this reply arrives.
                        device.SetInternalProgramm(device.FirmwareMega32a1, device.FirmwareXmega128d31, device.FirmwareMega328p1);
                        break;
                    // These reply types need no form update in this handler.
                    case TypeCommand.GetFotoWhisParametrs:
                    case TypeCommand.GetVersion:
                    case TypeCommand.SetTime:
                    case TypeCommand.GetFileDescription:
                    case TypeCommand.DeleteFile:
                    case TypeCommand.ReadPartFile:
                    case TypeCommand.CreateFile:
                    case TypeCommand.WritePartFile:
                    case TypeCommand.DeviceSearch:
                    case TypeCommand.GetCameraParametrs:
                    case TypeCommand.SetCameraParametrs:
                    case TypeCommand.GetInfoDevice:
                    case TypeCommand.SetSettings:
                        break;
                }
            }
            catch
            {
                Console.WriteLine("Попали!!!!!!!");
            }
        }
        /// <summary>
        /// Handles a finished file transfer. An empty name is the camera test photo, a name ending
        /// in .jpg is a photo from the SD card, and a name starting with "log" and ending in .txt
        /// is a journal file. Other names, and any name of four characters or fewer, do nothing.
        /// </summary>
        private void device_FileReceived(object source, byte[] e,string name)
        {
            if (name == "")
            {
                if (e != null)
                {
                    // Only the camera photo is kept in lastFotoFromCamera, so tSettings_Enter and
                    // PrintFtsb_Click can show and print it later; null data still unlocks the
                    // form.
                    Bitmap fc = new Bitmap(new System.IO.MemoryStream(e));
                    lastFotoFromCamera = fc;
                    this.Invoke(new LoadPicture(this.LoadPictureMethod),pictureBox1, fc);
                }
                this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, true);
                this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, true);
                this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, false);
            }
            else
            {
                if (name.Length > 4)
                {
                    System.Console.WriteLine("Получен файл  :   " + name + "    Length  : " + ((e != null) ? e.Length.ToString() : "0"));
                    if (name.Substring(name.Length - 4).ToLower() == ".jpg")
                    {
                        if (e != null)
                        {
                            Bitmap fc = new Bitmap(new System.IO.MemoryStream(e));
                            this.Invoke(new LoadPicture(this.LoadPictureMethod), pictureBox1, fc);
                        }
                        this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, true);
                        this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, true);
                        this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, false);
                        this.Invoke(new SetFocus(this.SetFocusMethod), this.tabControl1);
                        // The selected journal row is tinted by the result: PaleTurquoise when
                        // bytes arrived, Gainsboro when none came. timer2_Tick reads these colors
                        // back to tell the current file from one removed from the SD card.
                        if (e != null)
                            this.Invoke(new DRepaintLine(this.RepaintLine), Color.PaleTurquoise);
                        else
                            this.Invoke(new DRepaintLine(this.RepaintLine), Color.Gainsboro);
                    }
                    else
                    {
                        if (name.Substring(name.Length - 4).ToLower() == ".txt" && name.Substring(0, 3).ToLower() == "log")
                        {
                            if (e != null)
                            {
                                // Log text is decoded with the system's default code page and read
                                // line by line.
                                System.IO.StringReader sr = new System.IO.StringReader(System.Text.Encoding.Default.GetString(e));
                                string s = sr.ReadLine();
                                while (s != null)
                                {
                                    // Each line splits on ';' into at most six fields, so the
                                    // sixth field keeps any further semicolons. Lines with fewer
                                    // than five fields, or whose first field is not this unit's
                                    // serial key, are skipped.
                                    string[] s1 = s.Split(new string[] { ";" }, 6, StringSplitOptions.None);
                                    // The serial key is the bytes of SerNum in machine order as
                                    // hex with no dashes, so bytes 12 34 56 78 must appear as
                                    // "12345678". timer2_Tick shows the same bytes reversed, so
                                    // the displayed number differs from this key.
                                    if ((s1.Length > 4) && (s1[0] == System.BitConverter.ToString(System.BitConverter.GetBytes(device.SerNum)).Replace("-", "")))
                                    {
                                        // Fields map as: 1 record number (must parse as uint), 2
                                        // time, 3 event name, 4 attribute, 5 battery. A
                                        // one-character attribute gets a fob-number prefix and a
                                        // battery value gets a percent sign, so
                                        // "K;17;T;Постановка;2;85" yields record 17, "брелок №2"
                                        // and "85%". With only five fields the battery stays null.
                                        string[] s2 = new string[6];
                                        for (int i = 0; i < s1.Length; i++)
                                        {
                                            s2[i] = s1[i];
                                            if ((i == 4) && (s2[i].Length == 1)) s2[i] = "брелок №" + s2[i];
                                            if ((i == 5) && (s2[i].Length > 0)) s2[i] = s2[i] + "%";
                                        }
                                        _listEvents.Add(new EventDevice(uint.Parse(s2[1]), s2[2], s2[3], s2[4], s2[5]));
                                    }
                                    s = sr.ReadLine();
                                }
                                // Collected events move to the grid only while cntLogFiles is 0;
                                // otherwise they keep gathering in _listEvents across files.
                                // UpdateRowFile raises the counter for each log file it requests,
                                // and device_Disconnect resets it.
                                if (this.cntLogFiles == 0)
                                {
                                    this.Invoke(new DLoadEvent(this.LoadEvent), dGVEvents, _listEvents);
                                    // Clearing after the load keeps a later batch of log files
                                    // from adding these rows a second time.
                                    _listEvents.Clear();
                                    this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, true);
                                    this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the events in descending record order and colors each row by words in its event
        /// name, then sorts the grid by the hidden record-number column.
        /// </summary>
        public void LoadEvent(DataGridView grid, List<EventDevice> le)
        {
            // CompareTo negates the numeric comparison, so List.Sort orders by descending NumRec;
            // a null other counts as smaller.
            le.Sort();
            foreach (EventDevice ed in le)
            {
                grid.Rows.Add(ed.NumRec, ed.TimeEvent, ed.Name, ed.File, ed.Bat);
                grid.Rows[grid.Rows.Count - 1].Resizable = DataGridViewTriState.False;
                SetTextColor(grid, ed, "Тревога", System.Drawing.Color.Crimson);
                SetTextColor(grid, ed, "фотография", System.Drawing.Color.Red);
                SetTextColor(grid, ed, "Постановка", System.Drawing.Color.Green);
                SetTextColor(grid, ed, "Снятие", System.Drawing.Color.Blue);
            }
            // Column 0 is the hidden "num" column, whose Programmatic sort mode permits this call.
            grid.Sort(grid.Columns[0], ListSortDirection.Descending);
            // Growing and shrinking the grid by one pixel raises two resizes, which makes it lay
            // out the new rows again.
            grid.Height += 1;
            grid.Height -= 1;
            grid.Focus();
        }

        /// <summary>
        /// Colors every cell of the last added row when the event name contains findText. Calls run
        /// in LoadEvent's order, so a name holding both "Тревога" and "фотография" ends up Red.
        /// </summary>
        private static void SetTextColor(DataGridView grid, EventDevice ed, string findText, System.Drawing.Color textColor)
        {
            if (ed.Name.Contains(findText))
            {
                foreach (DataGridViewCell dgvc in grid.Rows[grid.Rows.Count - 1].Cells)
                {
                    // A copy of the cell's own style is changed, so the color affects only this
                    // cell and keeps its other style settings.
                    var newCellStyle = new DataGridViewCellStyle(dgvc.Style);
                    newCellStyle.ForeColor = textColor;
                    dgvc.Style = newCellStyle;
                }
            }
        }
        public delegate void DRepaintLine(Color cl);
        /// <summary>
        /// Tints the selected journal row; on any other tab there is no row and nothing changes.
        /// device_FileReceived calls it through Invoke.
        /// </summary>
        public void RepaintLine(Color cl)
        {
            DataGridViewRow selRow = null;
            if (tabControl1.SelectedTab.Name == "tEvents")
            {
                selRow = dGVEvents.SelectedRows[0];
            }
            if (selRow != null)
            {
                foreach (DataGridViewCell dgvc in selRow.Cells)
                {
                    var newCellStyle = new DataGridViewCellStyle(dgvc.Style);
                    newCellStyle.BackColor = cl;
                    dgvc.Style = newCellStyle;
                }
            }
        }

        /// <summary>
        /// Queues the two-byte packet 0x56, 0x00; like every packet built in this file, it ends
        /// with a zero byte.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            device.AddCommandInList(new CommandDevice(new byte[] { 0x56, 0x00 }));
        }

        /// <summary>
        /// Sends the same packet as btnGetTime_Click.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            device.AddCommandInList(new CommandDevice(new byte[] { 0x54, 0x00 }));
        }

        /// <summary>
        /// Queues the two-byte packet 0x49, 0x00.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            device.AddCommandInList(new CommandDevice(new byte[] { 0x49, 0x00 }));
        }

        /// <summary>
        /// Builds the same time packet as btnSetTime_Click.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            byte[] bDateTime = device.DateTimeToBcd(DateTime.Now);
            device.AddCommandInList(new CommandDevice(new byte[] { 0x53, bDateTime[0], bDateTime[1], bDateTime[2], bDateTime[3], bDateTime[4], bDateTime[5], bDateTime[6], 0x00 }));
        }

        /// <summary>
        /// Shows the photo for the newly selected row. ClearInGridMethod sets flClear, so clearing
        /// the grid does not trigger picture changes.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (flClear) return;
            System.Windows.Forms.DataGridView curentDataGridView = (System.Windows.Forms.DataGridView)sender;
            if (curentDataGridView == null) return;
            // No row is selected when the selection is cleared, and under Mono between deselecting the
            // old row and selecting the new one.
            if (curentDataGridView.SelectedRows.Count == 0) return;
            string fName = "";
            // "dGVFiles" rows carry the file name in column 1 rather than column 3.
            if (curentDataGridView.Name == "dGVFiles")
            {
                fName = curentDataGridView.SelectedRows[0].Cells[1].Value.ToString();
            }
            else if (curentDataGridView.Name == "dGVEvents")
            {
                // Column 3 of the journal holds the photo file name. Mono raises this while a row is
                // added, before its values are set: a value not there yet reads as no name.
                fName = Convert.ToString(curentDataGridView.SelectedRows[0].Cells[3].Value);
            }
            // Without SD card data nothing changes, not even the picture.
            if (device.SdCard == null) return;
            if (fName != "")
            {
                // FindIndex returns -1 for a name not on the card; that falls to the else branch,
                // which shows the placeholder image.
                int index = device.SdCard.Files.FindIndex(f => f.Name == fName);
                if ((index < device.SdCard.Files.Count) && (index >= 0))
                {
                    // A listed file is shown only when all its bytes are cached and its size is
                    // above zero; otherwise the picture is left as it was. Nothing is requested
                    // here: a download needs a double-click or Space/Return.
                    if ((device.SdCard.Files[index].IsAllBytes()) && (device.SdCard.Files[index].Size > 0))
                    {
                        pictureBox1.Image = new Bitmap(new System.IO.MemoryStream(device.SdCard.Files[index].ArrBytes));
                        this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, true);
                    }
                }
                else
                {
                    pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "device.png"));
                    this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, false);
                }
            }
            else
            {
                pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "device.png"));
                this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, false);
            }
        }
        /// <summary>
        /// A double-click opens the selected row's file; LoadFileFromDevice decides whether it
        /// comes from the cache or must be requested.
        /// </summary>
        private void dataGridView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.DataGridView curentDataGridView = (System.Windows.Forms.DataGridView)sender;
            if (curentDataGridView == null) return;
            string fName = "";
            if (curentDataGridView.Name == "dGVFiles")
            {
                fName = curentDataGridView.SelectedRows[0].Cells[1].Value.ToString();
            }
            else if (curentDataGridView.Name == "dGVEvents")
            {
                fName = curentDataGridView.SelectedRows[0].Cells[3].Value.ToString();
            }
            if (fName != "")
            {
                LoadFileFromDevice(curentDataGridView, fName);
            }
        }
        /// <summary>
        /// Shows a .jpg from the cache or asks the unit for it. Names shorter than four characters,
        /// other extensions and a missing card return without effect.
        /// </summary>
        private void LoadFileFromDevice(System.Windows.Forms.DataGridView DGV, string fName)
        {
            if (fName.Length < 4) return;
            if (fName.Substring(fName.Length - 4).ToLower() != ".jpg") return;
            if (device.SdCard == null) return;

            int index = device.SdCard.Files.FindIndex(f => f.Name == fName);
            if ((index < device.SdCard.Files.Count) && (index >= 0))
            {
                if ((device.SdCard.Files[index].IsAllBytes()) && (device.SdCard.Files[index].Size > 0))
                {
                    pictureBox1.Image = new Bitmap(new System.IO.MemoryStream(device.SdCard.Files[index].ArrBytes));
                }
                else
                {
                    // A listed but incomplete file is requested by its index; the tab then locks
                    // until device_FileReceived delivers it.
                    device.RequestDataFile(index);
                    this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, false);
                    this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, true);
                }
            }
            else
            {
                // A name not in the card's list is requested by name instead, with the same lock.
                device.RequestDataFile(fName);
                this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, false);
                this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, true);
            }
        }

        /// <summary>
        /// Space and Return act like a double-click on the selected row; the key is marked handled
        /// so the grid does not act on it as well.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.Space) || (e.KeyCode == System.Windows.Forms.Keys.Return))
            {
                e.Handled = true;
                System.Windows.Forms.DataGridView curentDataGridView = (System.Windows.Forms.DataGridView)sender;
                if (curentDataGridView == null) return;

                string fName = "";
                if (curentDataGridView.Name == "dGVFiles")
                {
                    fName = curentDataGridView.SelectedRows[0].Cells[1].Value.ToString();
                }
                else if (curentDataGridView.Name == "dGVEvents")
                {
                    fName = curentDataGridView.SelectedRows[0].Cells[3].Value.ToString();
                }
                if (fName != "")
                {
                    LoadFileFromDevice(curentDataGridView, fName);
                }
            }
        }
        /// <summary>
        /// Runs every 50 ms, timer2's designer interval, and redraws the status bar, the SD card
        /// text and the row count from the device object's current state.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (device.SdCard != null)
            { textBox1.Text = "Параметры SD карты : \r\n" + device.SdCard.ToString(); }
            else textBox1.Text = "";
            sslCurrentCommand.Text = " " + device.SendMode.ToString() + " ";
            if (dGVEvents.RowCount == 0)
            {
                tslRowCount.Text = "" ;
            }else
            tslRowCount.Text = "строк:" + dGVEvents.RowCount.ToString();
            if (device.Connection)
            {
                // With no queued commands, the drop-down shows the state of the selected journal
                // file, read back from the row tint set in device_FileReceived; otherwise it shows
                // the queue length.
                if (device.CountCommand == 0)
                {
                    string t = "";
                    if (dGVEvents.SelectedRows.Count > 0)
                    {
                        if (dGVEvents.SelectedRows[0].Cells[0].Style.BackColor == Color.PaleTurquoise) 
                            t = "Текущий файл " + dGVEvents.SelectedRows[0].Cells[3].Value.ToString();
                        if (dGVEvents.SelectedRows[0].Cells[0].Style.BackColor == Color.Gainsboro) 
                            t = "Файл " + dGVEvents.SelectedRows[0].Cells[3].Value.ToString() + " удален с SD карты";
                    }
                    sddbCountPocket.Text = t;
                }
                else
                {
                    sddbCountPocket.Text = device.CountCommand.ToString();
                }
                sslStatus.ToolTipText = ("Статус подключения : Подключен");
                sslStatus.Image = imageList1.Images[1];
                // The serial number bytes are reversed before printing, so bytes 12 34 56 78 read
                // as "78 56 34 12".
                byte[] bb = BitConverter.GetBytes(device.SerNum);
                Array.Reverse(bb);
                sslSerNum.Text = "Заводской номер " + BitConverter.ToString(bb).Replace("-", " ") + " ";
                // Only a Calibration value of 2 is reported as calibrated; any other value counts
                // as not calibrated.
                if (device.Calibration == 2) sslCalibration.Text = ("Откалиброван "); else sslCalibration.Text = ("Не калиброван ");
                sslBatt.Text = (" Батарейка - " + device.BatLevel.ToString() + "% ");
                sslVerHW.Text = (" Вер. платы " + device.VerHW + " " + device.VerSW);
                // While firmware is being written, the version label shows progress text instead
                // of the three versions.
                if (device.SendMode == TypeCommand.SetProg) sslVerSW.Text = (" Идет запись... "); else
                    sslVerSW.Text = (" Вер. ПО: " + device.VerSW1 + "; " + device.VerSW2 + "; " + device.VerSW3 + " ");
            }
            else
            {
                sslStatus.ToolTipText = ("Статус подключения : Не подключен");
                sslStatus.Image = imageList1.Images[0];
                sslSerNum.Text = ("");
                sslCalibration.Text = ("");
                sslBatt.Text = ("");
                sslVerHW.Text = ("");
                sslVerSW.Text = ("");
                sddbCountPocket.Text = ("Идет поиск устройства...");
            }
        }
        /// <summary>
        /// Makes the four time-label buttons one choice that may also be empty. The clicked box
        /// toggles itself, and every sibling with empty Text, which here means each corner
        /// checkbox, is unchecked. Clicking the checked box therefore leaves none selected, meaning
        /// no time label.
        /// </summary>
        private void LabelTime_Click(object sender, EventArgs e)
        {
            foreach (Control c in ((CheckBox)sender).Parent.Controls)
            {
                if (c != sender)
                {
                    if (c.Text == "")
                    {
                        ((CheckBox)c).Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// At the minimum of 29 the caption reads "(нет)" instead of a number of seconds;
        /// UpdateFormMethod shows a device value of 0 at this minimum.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (trackBar1.Value == trackBar1.Minimum)
                trackBar1.Parent.Text = "Автопостановка на охрану после тревоги (нет)"; else
            trackBar1.Parent.Text = "Автопостановка на охрану после тревоги " + trackBar1.Value.ToString() + " сек.";
        }

        private void trackBar2_ValueChanged(object sender, EventArgs e)
        {
            trackBar2.Parent.Text = "Задержка постановки на охрану " + trackBar2.Value.ToString() + " сек.";
        }

        private void trackBar3_ValueChanged(object sender, EventArgs e)
        {
            trackBar3.Parent.Text = "Включение сирены при тревоге через " + trackBar3.Value.ToString() + " сек.";
        }

        /// <summary>
        /// The caption shows the slider value; btnSetSettings_Click sends one less, so 1..16
        /// becomes 0..15, and UpdateFormMethod adds the one back.
        /// </summary>
        private void trackBar4_ValueChanged(object sender, EventArgs e)
        {
            trackBar4.Parent.Text = "Количество фото после тревоги " + trackBar4.Value.ToString() + " шт.";
        }

        /// <summary>
        /// Queues the time request; the reply reaches device_DataReceived as GetTime, which fills
        /// both date pickers.
        /// </summary>
        private void btnGetTime_Click(object sender, EventArgs e)
        {
            device.AddCommandInList(new CommandDevice(new byte[] { 0x54, 0x00 }));
        }

        private void btnSetTime_Click(object sender, EventArgs e)
        {
            // Time packet: 0x53, the seven bytes from DateTimeToBcd for the computer's local time,
            // and a trailing 0.
            byte[] bDateTime = device.DateTimeToBcd(DateTime.Now);
            device.AddCommandInList(new CommandDevice(new byte[] { 0x53, bDateTime[0], bDateTime[1], bDateTime[2], bDateTime[3], bDateTime[4], bDateTime[5], bDateTime[6], 0x00 }));
        }

        /// <summary>
        /// Queues the settings request; the GetSettings reply refreshes the form through
        /// UpdateFormMethod.
        /// </summary>
        private void btnGetSettings_Click(object sender, EventArgs e)
        {
            device.AddCommandInList(new CommandDevice(new byte[] { 0xC1, 0x00 }));
        }

        /// <summary>
        /// Builds the 9-byte settings packet from the form: byte 0 is 0xC2 and byte 8 stays 0.
        /// </summary>
        private void btnSetSettings_Click(object sender, EventArgs e)
        {
            byte[] command = new byte[9];
            command[0] = 0xC2;
            // Byte 1 sums the FotoExpress enum values for frame size, color, quality and
            // time-label corner. 320x240, monochrome and quality 1 add nothing, so with those
            // choices and no time label, byte 1 is 0.
            if (rb640x480.Checked) command[1] += (byte)FotoExpress.TFrameSize.S640x480;
            if (rbColor.Checked) command[1] += (byte)FotoExpress.TColorCam.Color;
            if (rbQ2.Checked) command[1] += (byte)FotoExpress.TQulityCam.Better;
            if (rbQ3.Checked) command[1] += (byte)FotoExpress.TQulityCam.Good;
            if (rbQ4.Checked) command[1] += (byte)FotoExpress.TQulityCam.Fine;
            TimeLabel tl = TimeLabel.None;
            // The corner comes from the Tag of the checked checkbox (1, 2, 4 or 8 in the
            // designer), converted to TimeLabel. With none checked it stays None and adds nothing;
            // if several were checked, the last in Controls order would win.
            foreach (Control c in gbLabelTime.Controls)
            {
                if ((c.Text == "") && ((CheckBox)c).Checked)
                {
                    tl = (TimeLabel)Convert.ToInt32(c.Tag);
                }
            }
            switch (tl)
            {
                case TimeLabel.LeftTop:
                    command[1] += (byte)FotoExpress.TLabelTime.CornerLT;
                    break;
                case TimeLabel.RightTop:
                    command[1] += (byte)FotoExpress.TLabelTime.CornerRT;
                    break;
                case TimeLabel.LeftBottom:
                    command[1] += (byte)FotoExpress.TLabelTime.CornerLB;
                    break;
                case TimeLabel.RightBottom:
                    command[1] += (byte)FotoExpress.TLabelTime.CornerRB;
                    break;
            }
            // Bytes 2 to 4 take the slider values as they are; their ranges, 29..250, 15..250 and
            // 0..250, all fit in a byte.
            command[2] = System.Convert.ToByte(trackBar1.Value);
            command[3] = System.Convert.ToByte(trackBar2.Value);
            command[4] = System.Convert.ToByte(trackBar3.Value);
            // Byte 5 holds the photo count minus one, 0..15 for slider values 1..16, plus the flag
            // values of the four checkboxes.
            command[5] = System.Convert.ToByte(trackBar4.Value - 1);
            if (cbEconomyBat.Checked) command[5] += (byte)FotoExpress.TSavingBattery.Yes;
            if (cbSoundOff.Checked) command[5] += (byte)FotoExpress.TAlarmSoundOff.Yes;
            if (cbRecordCikle.Checked) command[5] += (byte)FotoExpress.TRecordingCycle.Yes;
            if (cbMode.Checked) command[5] += (byte)FotoExpress.TMode.VerificationDetectionZone;
            // Byte 6 is the journal retention in months, 1..12.
            command[6] = System.Convert.ToByte(trackBar5.Value);
            // Byte 7 puts the unit index in the top two bits and the period in the low six. Hours
            // (index 1) with 12 gives 64 + 12 = 76, and off (index 3) with 0 gives 192. The
            // maximum of 63 on numericUpDown1 keeps the period inside six bits.
            command[7] = System.Convert.ToByte((comboBox1.SelectedIndex << 6) + numericUpDown1.Value);
            device.AddCommandInList(new CommandDevice(command));
        }

        private void btnGetFotoWhisParametrs_Click(object sender, EventArgs e)
        {
            // Must encode exactly like the low nibble of command[1] in btnSetSettings_Click, so a
            // test photo matches what the saved settings produce.
            byte Quality = 0;
            if (rb640x480.Checked) Quality += (byte)FotoExpress.TFrameSize.S640x480;
            if (rbColor.Checked) Quality += (byte)FotoExpress.TColorCam.Color;
            if (rbQ2.Checked) Quality += (byte)FotoExpress.TQulityCam.Better;
            if (rbQ3.Checked) Quality += (byte)FotoExpress.TQulityCam.Good;
            if (rbQ4.Checked) Quality += (byte)FotoExpress.TQulityCam.Fine;
            TimeLabel tl = TimeLabel.None;
            foreach (Control c in gbLabelTime.Controls)
            {
                if ((c.Text == "") && ((CheckBox)c).Checked)
                {
                    tl = (TimeLabel)Convert.ToInt32(c.Tag);
                }
            }
           
            // The photo is taken with the form's current image settings, not the saved ones; the
            // tab stays locked until device_FileReceived handles the reply.
            device.RequestFotoFromCamera(Quality, tl);
            this.Invoke(new SetEnable(this.SetEnableMethod), tabControl1, false);
            this.Invoke(new SetVisible(this.SetVisibleMethod), sslProgressBar, true);
        }

        private void tInfo_Leave(object sender, EventArgs e)
        {

        }

        public delegate void DeleteRow(System.Windows.Forms.DataGridView dgv, List<DataGridViewRow> lr, FotoExpress dev);
        /// <summary>
        /// Deletes rows one per call. The first row in lr is removed from the grid and the list,
        /// then a packet for the next row's file is queued. When lr runs empty, the tab control and
        /// progress bar are restored.
        /// </summary>
        public void DeleteRowMethod(System.Windows.Forms.DataGridView dgv, List<DataGridViewRow> lr, FotoExpress dev)
        {
            dgv.Rows.Remove(lr[0]);
            lr.RemoveAt(0);
            if (lr.Count > 0)
            {
                // Only a next row whose column 1 holds a name ending in .jpg gets a packet; for
                // any other row nothing is queued.
                if (lr[0].Cells[1].Value != null)
                {
                    string fName = lr[0].Cells[1].Value.ToString();
                    if (fName.Substring(fName.Length - 4, 4).ToLower() == ".jpg")
                    {
                        // Packet layout: 0x45, the name length, the ASCII name and a trailing 0.
                        // "A.JPG" gives 0x45, 5, the five letters and 0, eight bytes in all, which
                        // is the name length plus 3.
                        byte[] command = new byte[fName.Length + 3];
                        command[0] = 0x45;
                        command[1] = (byte)fName.Length;
                        System.Text.ASCIIEncoding.ASCII.GetBytes(fName, 0, fName.Length, command, 2);
                        dev.AddCommandInList(new CommandDevice(command));
                    }
                }
            }
            else
            {
                tabControl1.Enabled = true;
                sslProgressBar.Visible = false;
            }
        }

        /// <summary>
        /// Focusing the grid and rerunning the selection handler shows the selected row's photo
        /// again after another tab has replaced the picture.
        /// </summary>
        private void tEvents_Enter(object sender, EventArgs e)
        {
            dGVEvents.Focus();
            dGVEvents.Select();
            if (dGVEvents.SelectedRows.Count > 0)
                dataGridView_SelectionChanged(dGVEvents, new EventArgs());
        }

        /// <summary>
        /// Restores the picture for the settings tab: the last camera photo while connected,
        /// device.png when there is none, and disconnect.png when offline. Only a real photo
        /// enables the print and save toolbar.
        /// </summary>
        private void tSettings_Enter(object sender, EventArgs e)
        {
            btnGetFotoWhisParametrs.Focus();
            btnGetFotoWhisParametrs.Select();
            if (device.Connection)
            {
                if (lastFotoFromCamera != null)
                {
                    pictureBox1.Image = lastFotoFromCamera;
                    this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, true);
                }
                else
                {
                    pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "device.png"));
                    this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, false);
                }
            }
            else
            {
                pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "disconnect.png"));
                this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, false);
            }
        }

        /// <summary>
        /// Gathers the device text, the SD card text and the presence of each radio device into s,
        /// then sets the placeholder picture; the photo toolbar is always disabled here.
        /// </summary>
        private void tInfo_Enter(object sender, EventArgs e)
        {
            string s = "";
            if (device.Connection)
                s = device.ToString();
            else
                s = "Устройство не подключено";
            if (device.SdCard != null)
            {
                s = s + " \n\n" + device.SdCard.ToString() + " \n";
            }
            if (device.Connection)
            {
                // Bits 0 to 5 of RadioDevices are fobs 1 to 6 and bit 6 is the siren, the same
                // mapping as the GetRadioDevice branch of device_DataReceived.
                s = s + " \nбрелок 1 - " + (((device.RadioDevices & 0b00000001) > 0) ? "Да" : "Нет");
                s = s + " \nбрелок 2 - " + (((device.RadioDevices & 0b00000010) > 0) ? "Да" : "Нет");
                s = s + " \nбрелок 3 - " + (((device.RadioDevices & 0b00000100) > 0) ? "Да" : "Нет");
                s = s + " \nбрелок 4 - " + (((device.RadioDevices & 0b00001000) > 0) ? "Да" : "Нет");
                s = s + " \nбрелок 5 - " + (((device.RadioDevices & 0b00010000) > 0) ? "Да" : "Нет");
                s = s + " \nбрелок 6 - " + (((device.RadioDevices & 0b00100000) > 0) ? "Да" : "Нет");
                s = s + " \nсирена   - " + (((device.RadioDevices & 0b01000000) > 0) ? "Да" : "Нет");
            }
            if (device.Connection)
            {
                pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "device.png"));
            }
            else
            {
                pictureBox1.Image = Image.FromFile(Path.Combine(Application.StartupPath, "disconnect.png"));
            }
            this.Invoke(new SetEnable(this.SetEnableMethod), toolStrip2, false);
        }
        /// <summary>
        /// CRC-16 with polynomial 0x1021, start value 0, most significant bit first and no final
        /// XOR, the CRC-16/XMODEM parameters. It always covers exactly the first 128 bytes, so bar
        /// must hold at least 128. Trace: a first byte of 0x01 gives 0x0100, which becomes 0x1021
        /// after eight shifts.
        /// </summary>
        private ushort CRC16(byte[] bar)
        {
            ushort crc = 0;
            for (int i = 0; i < 128; ++i)
            {
                crc = (ushort)(crc ^ (bar[i] << 8));
                for (int j = 8; j > 0; --j)
                {
                    ushort t = (ushort)(crc << 1);
                    if ((crc & 0x8000) > 0) //Если старший бит установлен
                        t ^= 0x1021;        //То выполняем XOR для генератора
                    crc = t;
                }
            }
            return (crc);
        }
        /// <summary>
        /// Computes the same CRC over bar from index 3 up to, but not including, the last two
        /// bytes, and stores it high byte first in those two. A 6-byte array covers only byte 3; if
        /// byte 3 is 0x01 the CRC is 0x1021, so bytes 4 and 5 become 0x10 and 0x21.
        /// </summary>
        private void AddCRC16(ref byte[] bar)
        {
            ushort crc = 0;
            for (int i = 3; i < bar.Length - 2; ++i)
            {
                crc = (ushort)(crc ^ (bar[i] << 8));
                for (int j = 8; j > 0; --j)
                {
                    ushort t = (ushort)(crc << 1);
                    if ((crc & 0x8000) > 0) //Если старший бит установлен
                        t ^= 0x1021;        //То выполняем XOR для генератора
                    crc = t;
                }
            }
            bar[bar.Length - 2] = (byte)(crc / 256);
            bar[bar.Length - 1] = (byte)(crc % 256);
        }

        /// <summary>
        /// Firmware file layout: "Solo" in ASCII, then one byte in 1..10, then three sections. Each
        /// section holds two version bytes, a length byte plus that many ASCII bytes that are
        /// skipped, an 8-byte length in machine byte order, and that many image bytes. The three
        /// sections fill FirmwareMega32a1, FirmwareXmega128d31 and FirmwareMega328p1 in turn.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog OFD = new OpenFileDialog();
            OFD.Filter = "файлы прошивок (.bin)|*.bin";
            OFD.Title = "Выберите файл прошивки ...";
            OFD.SupportMultiDottedExtensions = false;
            if (OFD.ShowDialog(this) == DialogResult.OK)
            {
                FileStream fs = new FileStream(OFD.FileName, FileMode.Open, FileAccess.Read);
                byte[] ar = new byte[4];
                fs.Read(ar, 0, 4);
                string s = System.Text.ASCIIEncoding.ASCII.GetString(ar, 0, 4);

                ar = new byte[1];
                fs.Read(ar, 0, 1);
                byte rdc = ar[0];
                // The file is rejected unless it starts with "Solo" and the next byte is in 1..10;
                // that byte is not used further.
                if ((s != "Solo") || (rdc < 1) || (rdc > 10))
                {
                    fs.Close();
                    MessageBox.Show("Файл " + OFD.FileName + " не является файлом прошивки для устройства Photo Express Solo");
                    return;
                }
                ar = new byte[2];
                fs.Read(ar, 0, 2);
                // Each version byte is written as two hex digits and those digits are read back as
                // decimal, so bytes 0x01 0x05 give "1.5" and a byte 0x12 gives 12.
                string s1 = System.BitConverter.ToString(ar);
                string[] s2 = s1.Split('-');
                s = byte.Parse(s2[0]) + "." + byte.Parse(s2[1]);
                ar = new byte[1];
                fs.Read(ar, 0, 1);
                rdc = ar[0];
                // The length byte says how many ASCII bytes follow; they are decoded but not kept.
                ar = new byte[rdc];
                fs.Read(ar, 0, rdc);

                System.Text.ASCIIEncoding.ASCII.GetString(ar, 0, rdc);
                ar = new byte[8];
                fs.Read(ar, 0, 8);
                // The 8-byte length is read with BitConverter, so it is in the machine's byte
                // order, and it sizes the first firmware image.
                ulong imageLength = System.BitConverter.ToUInt64(ar, 0);
                device.FirmwareMega32a1 = new byte[imageLength];
                fs.Read(device.FirmwareMega32a1, 0, (int)imageLength);
                ar = new byte[2];
                fs.Read(ar, 0, 2);
                s1 = System.BitConverter.ToString(ar);
                s2 = s1.Split('-');
                // The second and third sections repeat the same layout; s gathers all three
                // versions, separated by commas, for the confirmation prompt.
                s = s + ", " + byte.Parse(s2[0]) + "." + byte.Parse(s2[1]);
                ar = new byte[1];
                fs.Read(ar, 0, 1);
                rdc = ar[0];
                ar = new byte[rdc];
                fs.Read(ar, 0, rdc);
                System.Text.ASCIIEncoding.ASCII.GetString(ar, 0, rdc);
                ar = new byte[8];
                fs.Read(ar, 0, 8);
                imageLength = System.BitConverter.ToUInt64(ar, 0);
                device.FirmwareXmega128d31 = new byte[imageLength];
                fs.Read(device.FirmwareXmega128d31, 0, (int)imageLength);
                ar = new byte[2];
                fs.Read(ar, 0, 2);
                s1 = System.BitConverter.ToString(ar);
                s2 = s1.Split('-');
                s = s + ", " + byte.Parse(s2[0]) + "." + byte.Parse(s2[1]);
                ar = new byte[1];
                fs.Read(ar, 0, 1);
                rdc = ar[0];
                ar = new byte[rdc];
                fs.Read(ar, 0, rdc);
                System.Text.ASCIIEncoding.ASCII.GetString(ar, 0, rdc);
                ar = new byte[8];
                fs.Read(ar, 0, 8);
                imageLength = System.BitConverter.ToUInt64(ar, 0);
                device.FirmwareMega328p1 = new byte[imageLength];
                fs.Read(device.FirmwareMega328p1, 0, (int)imageLength);
                fs.Close();
                if (MessageBox.Show("Файл " + OFD.FileName + " содержит прошивку версии " + s + ". \r\nПродолжить?", "Смена 'прошивки'", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The three images stay in the device's Firmware fields until the
                    // ResetForSetProg reply makes device_DataReceived write them.
                    device.AddCommandInList(new CommandDevice(new byte[] { 0xC5, 0x00 }));
                }
                else
                {
                    // Declining clears all three images, so no image from this file remains on the
                    // device object.
                    device.FirmwareMega32a1 = null;
                    device.FirmwareXmega128d31 = null;
                    device.FirmwareMega328p1 = null;
                }
            }
        }

        /// <summary>
        /// Sets the limits of the period box for the chosen unit: at least 5 for minutes, at least
        /// 1 for hours and days, and for "откл" a value of 0 with the box hidden.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    // The value is raised first so it stays in range when the minimum goes up to
                    // 5; a value of 3 becomes 5.
                    if (numericUpDown1.Value < 5)
                        numericUpDown1.Value = 5;
                    numericUpDown1.Minimum = 5;
                    numericUpDown1.Visible = true;
                    break;
                case 1:
                    if (numericUpDown1.Value < 1)
                        numericUpDown1.Value = 1;
                    numericUpDown1.Minimum = 1;
                    numericUpDown1.Visible = true;
                    break;
                case 2:
                    if (numericUpDown1.Value < 1)
                        numericUpDown1.Value = 1;
                    numericUpDown1.Minimum = 1;
                    numericUpDown1.Visible = true;
                    break;
                case 3:
                    // The minimum is lowered to 0 before the value is set to 0, because
                    // NumericUpDown throws an exception for a value outside its range.
                    numericUpDown1.Minimum = 0;
                    numericUpDown1.Value = 0;
                    numericUpDown1.Visible = false;
                    break;
            }
        }

        private void trackBar5_ValueChanged(object sender, EventArgs e)
        {
            trackBar5.Parent.Text = "Срок хранения журнала событий " + trackBar5.Value.ToString() + " мес.";
        }

        /// <summary>
        /// Empties the journal grid only; the device and _listEvents are left untouched.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            dGVEvents.Rows.Clear();
        }

        /// <summary>
        /// Only clicks on the button column (index 2) of a real row act; the confirmation names the
        /// device from column 0.
        /// </summary>
        private void dgvRdevice_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                if (MessageBox.Show("Удалить " + dgvRdevice.Rows[e.RowIndex].Cells[e.ColumnIndex-2].Value + "?", "Удаление радиоустройств", MessageBoxButtons.YesNo) == DialogResult.Yes)
                { 
                    // The mask is 2 raised to column 1's value minus one. "Брелок 3" stores 3,
                    // giving 4, the same bit the GetRadioDevice branch tested; the siren's 7 gives
                    // 64. The packet is 0xC3, the mask, then 0.
                    device.AddCommandInList(new CommandDevice(new byte[] { 0xc3, Convert.ToByte(Math.Pow(2, double.Parse(dgvRdevice.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value.ToString())-1)), 0x00 }));
                }
        }

        /// <summary>
        /// Shared Click handler of the five plus pictures. It acts only while connected and raises
        /// the matching slider by one up to its maximum, so ValueChanged updates the caption.
        /// </summary>
        private void pltb1_Click(object sender, EventArgs e)
        {
            if (device.Connection)
            {
                switch (((PictureBox)sender).Name)
                {
                    case "pltb1":
                        if (trackBar1.Value < trackBar1.Maximum) trackBar1.Value += 1;
                        break;
                    case "pltb2":
                        if (trackBar2.Value < trackBar2.Maximum) trackBar2.Value += 1;
                        break;
                    case "pltb3":
                        if (trackBar3.Value < trackBar3.Maximum) trackBar3.Value += 1;
                        break;
                    case "pltb4":
                        if (trackBar4.Value < trackBar4.Maximum) trackBar4.Value += 1;
                        break;
                    case "pltb5":
                        if (trackBar5.Value < trackBar5.Maximum) trackBar5.Value += 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of pltb1_Click: lowers the matching slider by one, down to its minimum.
        /// </summary>
        private void mntb1_Click(object sender, EventArgs e)
        {
            if (device.Connection)
            {
                switch (((PictureBox)sender).Name)
                {
                    case "mntb1":
                        if (trackBar1.Value > trackBar1.Minimum) trackBar1.Value -= 1;
                        break;
                    case "mntb2":
                        if (trackBar2.Value > trackBar2.Minimum) trackBar2.Value -= 1;
                        break;
                    case "mntb3":
                        if (trackBar3.Value > trackBar3.Minimum) trackBar3.Value -= 1;
                        break;
                    case "mntb4":
                        if (trackBar4.Value > trackBar4.Minimum) trackBar4.Value -= 1;
                        break;
                    case "mntb5":
                        if (trackBar5.Value > trackBar5.Minimum) trackBar5.Value -= 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Exports the journal as semicolon-separated UTF-8 text: the selected rows when more than
        /// one is selected, otherwise all rows.
        /// </summary>
        private void SaveTSB_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog SFD = new System.Windows.Forms.SaveFileDialog();
            if (dGVEvents.SelectedRows.Count > 1)
            {
                SFD.Title = "Сохранение выделенного диапазона";
            }
            else
            {
                SFD.Title = "Сохранение журнала событий";
            }
            SFD.Filter = "Текстовый файл с разделителями(;) (*.csv)|*.csv";
            SFD.OverwritePrompt = true;
            SFD.ValidateNames = true;
            SFD.SupportMultiDottedExtensions = false;
            SFD.AddExtension = true;
            SFD.DefaultExt = "csv";
            if (SFD.ShowDialog(this) == DialogResult.OK)
            {
                // AppendAllLines adds to an existing file, so any earlier file of that name is
                // deleted first and the header is written anew.
                System.IO.File.Delete(SFD.FileName);
                System.IO.File.AppendAllLines(SFD.FileName, 
                    new string[] { "Дата/Время;Событие;Атрибут;Заряд" }, System.Text.Encoding.UTF8);
                if (dGVEvents.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow dr in dGVEvents.SelectedRows)
                    {
                        string s = "";
                        foreach (DataGridViewCell dc in dr.Cells)
                        {
                            // Column 0, the hidden record number, is left out, and null cells are
                            // skipped with no placeholder, so later values move left. A row 17, T,
                            // "Постановка", "брелок №2", "85%" is written as "T;Постановка;брелок
                            // №2;85%".
                            if (dc.Value != null)
                                if (dc.ColumnIndex > 0)
                                {
                                    s = s + dc.Value.ToString() + ";";
                                }
                        }
                        // The trailing ';' is cut off, and a row with no values writes no line.
                        if (s.Length > 0)
                        {
                            System.IO.File.AppendAllLines(SFD.FileName, 
                                new string[] { s.Substring(0, s.Length - 1) }, System.Text.Encoding.UTF8);
                        }
                    }
                    MessageBox.Show("Выделенный диапазон журнала событий сохранен в файле " + SFD.FileName + ".");
                }
                else
                {
                    foreach (DataGridViewRow dr in dGVEvents.Rows)
                    {
                        string s = "";
                        foreach (DataGridViewCell dc in dr.Cells)
                        {
                            if (dc.Value != null)
                                if (dc.ColumnIndex > 0)
                                {
                                    s = s + dc.Value.ToString() + ";";
                                }
                        }
                        if (s.Length > 0)
                        {
                            System.IO.File.AppendAllLines(SFD.FileName, 
                                new string[] { s.Substring(0, s.Length - 1) }, System.Text.Encoding.UTF8);
                        }
                    }
                    MessageBox.Show("Журнал событий сохранен в файле " + SFD.FileName + ".");
                }
            }
        }
        /// <summary>
        /// Starts the journal preview from the first row and page 1, since pD_PrintPage resumes
        /// from indexRow and numPage.
        /// </summary>
        private void PrintTSB_Click(object sender, EventArgs e)
        {
            indexRow = 0;
            numPage = 1;
            PrintMode = ePrintMode.Events;
            PageSettings ps = new PageSettings(pD.PrinterSettings);
            ps.Landscape = false;
            // Each margin, in hundredths of an inch, loses half of itself by integer division: 100
            // becomes 50, and 75 becomes 75 - 37 = 38.
            ps.Margins.Right = ps.Margins.Right - ps.Margins.Right / 2;
            ps.Margins.Left = ps.Margins.Left - ps.Margins.Left / 2;
            ps.Margins.Bottom = ps.Margins.Bottom - ps.Margins.Bottom / 2;
            ps.Margins.Top = ps.Margins.Top - ps.Margins.Top / 2;
            pD.DefaultPageSettings = ps;

            // The preview dialog renders through pD, so pD_PrintPage runs once for each page.
            ppd.ShowDialog(this);
        }

        /// <summary>
        /// Saves whatever picture is on screen under the chosen file name.
        /// </summary>
        private void SaveFtsb_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog SFD = new System.Windows.Forms.SaveFileDialog();
            SFD.Filter = "Файлы изображений (*.JPG)|*.JPG";
            SFD.OverwritePrompt = true;
            if (SFD.ShowDialog(this) == DialogResult.OK)
            {
                pictureBox1.Image.Save(SFD.FileName);
                MessageBox.Show("Фотография сохранена в файле " + SFD.FileName + ".");
            }
        }

        /// <summary>
        /// Chooses what to print from the tab. The journal tab prints the shown event photo and the
        /// settings tab the last camera photo; other tabs, or no camera photo yet, print nothing.
        /// </summary>
        private void PrintFtsb_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Name == "tEvents")
            {
                PrintMode = ePrintMode.Photo;
            }
            else if (tabControl1.SelectedTab.Name == "tSettings")
            {
                if (lastFotoFromCamera != null)
                {
                    PrintMode = ePrintMode.Camera;
                }
                else return;
            }
            else return;
                   
            PageSettings ps = new PageSettings(pD.PrinterSettings);
            ps.Landscape = false;
            ps.Margins.Right = ps.Margins.Right - ps.Margins.Right / 2;
            ps.Margins.Left = ps.Margins.Left - ps.Margins.Left / 2;
            // Top and bottom margins lose two thirds by integer division, so 100 becomes 100 - 33
            // - 33 = 34; left and right are halved.
            ps.Margins.Bottom = ps.Margins.Bottom - ps.Margins.Bottom / 3 - ps.Margins.Bottom / 3;
            ps.Margins.Top = ps.Margins.Top - ps.Margins.Top / 3 - ps.Margins.Top / 3;
            pD.DefaultPageSettings = ps;

            ppd.ShowDialog(this);
        }

        /// <summary>
        /// Draws one page per call for the mode chosen before the preview; the Events mode carries
        /// the table across calls through indexRow and numPage.
        /// </summary>
        private void pD_PrintPage(object sender, PrintPageEventArgs e)
        {
            switch (PrintMode)
            {
                case ePrintMode.Events:
                    {
                        System.Drawing.Graphics gr = e.Graphics;

                        string topic = "Журнал событий";
                        System.Drawing.Font topicFont = new System.Drawing.Font(Font.FontFamily, 8);
                        int pen = 1;
                        System.Drawing.Printing.Margins printMargins = e.PageSettings.Margins;

                        int width = e.MarginBounds.Width;
                        int top = e.MarginBounds.Top;
                        System.Drawing.Rectangle marginBounds = e.MarginBounds;

                        System.Drawing.SizeF sizeF1 = gr.MeasureString(topic, topicFont);
                        System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                        sf.Alignment = System.Drawing.StringAlignment.Near;
                        sf.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

                        gr.DrawString(topic, topicFont, new SolidBrush(Color.Black), new System.Drawing.RectangleF(printMargins.Left, top, width, sizeF1.Height), sf);

                        sizeF1 = gr.MeasureString("Страница № " + numPage.ToString() + ".", topicFont);
                        gr.DrawString("Страница № " + numPage.ToString() + ".", topicFont, new SolidBrush(Color.Black), new System.Drawing.RectangleF(printMargins.Left + width - sizeF1.Width, top, sizeF1.Width, sizeF1.Height), sf);
                        numPage++;
                        top += (int)sizeF1.Height;
                        //свдинуть вниз
                        top += 10;

                        int rowTop = top, cellLeft = printMargins.Left, tableWidth = 0;
                        // Columns from index 1 onward are printed, scaled so their total screen
                        // width fills the printable width. Screen widths 80, 80, 80 and 45 (total
                        // 285) on a 700-wide area give 196, 196, 196 and 110 by integer division.
                        for (int j = 1; j < dGVEvents.Columns.Count; j++)
                        {
                            tableWidth += dGVEvents.Columns[j].Width;
                        }
                        for (int j = 1; j < dGVEvents.Columns.Count; j++)
                        {
                            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(cellLeft, rowTop, (dGVEvents.Columns[j].Width * width) / tableWidth, (int)sizeF1.Height);
                            // Text is drawn only in cells wider than 10, but every cell still gets
                            // its border.
                            if (rect.Width > 10)
                                gr.DrawString(dGVEvents.Columns[j].HeaderText, topicFont, new SolidBrush(Color.Black), rect, sf);
                            gr.DrawRectangle(new Pen(Color.Black, pen), rect);
                            cellLeft += (dGVEvents.Columns[j].Width * width) / tableWidth;
                        }
                        cellLeft = printMargins.Left;
                        rowTop += (int)sizeF1.Height ;

                        // With more than one row selected only the selection is printed; otherwise
                        // the whole journal is.
                        if (dGVEvents.SelectedRows.Count>1)
                        {
                            for (int i = indexRow; i < dGVEvents.SelectedRows.Count; i++)
                            {
                                for (int j = 1; j < dGVEvents.Columns.Count; j++)
                                {
                                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(cellLeft, rowTop, (dGVEvents.Columns[j].Width * width) / tableWidth, (int)sizeF1.Height);
                                    if (rect.Width > 10)
                                        if(dGVEvents.SelectedRows[i].Cells[j].Value!=null)
                                            gr.DrawString(dGVEvents.SelectedRows[i].Cells[j].Value.ToString(), topicFont, new SolidBrush(Color.Black), rect, sf);
                                    gr.DrawRectangle(new Pen(Color.Black, pen), rect);
                                    cellLeft += (dGVEvents.Columns[j].Width * width) / tableWidth;
                                }
                                cellLeft = printMargins.Left;
                                rowTop += (int)sizeF1.Height ;
                                // indexRow records the next row to print, so the next PrintPage
                                // call resumes there.
                                indexRow = i + 1;
                                // When the next row would start outside the margin area, the page
                                // ends with HasMorePages set and the loop breaks.
                                if (!marginBounds.Contains(cellLeft + 10, rowTop))
                                {
                                    rowTop = printMargins.Top;
                                    e.HasMorePages = true;
                                    break;
                                }
                            }
                            top = rowTop;
                            // After the last row the counters return to row 0 and page 1, so
                            // printing from the preview starts again at the first row.
                            if (indexRow == dGVEvents.SelectedRows.Count)
                            {
                                e.HasMorePages = false;
                                indexRow = 0;
                                numPage = 1;
                                rowTop = printMargins.Top;
                            }
                        }
                        else 
                        {
                            for (int i = indexRow; i < dGVEvents.Rows.Count; i++)
                            {
                                for (int j = 1; j < dGVEvents.Columns.Count; j++)
                                {
                                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(cellLeft, rowTop, (dGVEvents.Columns[j].Width * width) / tableWidth, (int)sizeF1.Height);
                                    if (rect.Width > 10)
                                        if (dGVEvents.Rows[i].Cells[j].Value != null)
                                            gr.DrawString(dGVEvents.Rows[i].Cells[j].Value.ToString(), topicFont, new SolidBrush(Color.Black), rect, sf);
                                    gr.DrawRectangle(new Pen(Color.Black, pen), rect);
                                    cellLeft += (dGVEvents.Columns[j].Width * width) / tableWidth;
                                }
                                cellLeft = printMargins.Left;
                                rowTop += (int)sizeF1.Height ;
                                indexRow = i + 1;
                                if (!marginBounds.Contains(cellLeft + 10, rowTop))
                                {
                                    rowTop = printMargins.Top;
                                    e.HasMorePages = true;
                                    break;
                                }
                            }
                            top = rowTop;
                            if (indexRow == dGVEvents.Rows.Count)
                            {
                                e.HasMorePages = false;
                                indexRow = 0;
                                numPage = 1;
                                rowTop = printMargins.Top;
                            }
                        }
                    }
                    break;
                case ePrintMode.Photo:
                    {
                        System.Drawing.Printing.Margins printMargins = e.PageSettings.Margins;
                        System.Drawing.Font topicFont = new System.Drawing.Font(Font.FontFamily, 12);
                        int left = printMargins.Left;
                        int top = printMargins.Top;
                        // The caption names the current row's event and date and the printed size:
                        // page width less twice the left margin, at 4:3. A page 827 wide with a
                        // left margin of 50 gives 727 x 545.
                        string topic = "Фото по событию " + dGVEvents.CurrentRow.Cells[2].Value.ToString()+ " (" + dGVEvents.CurrentRow.Cells[1].Value.ToString() + ")" +
                            "    (" +
                            (e.PageBounds.Width - printMargins.Left - printMargins.Left).ToString() + " x " +
                            ((int)(((float)(e.PageBounds.Width - printMargins.Left - printMargins.Left) / 640) * 480)).ToString()+")";
                        System.Drawing.SizeF sizeF1 = e.Graphics.MeasureString(topic, topicFont);
                        e.Graphics.DrawString(topic, topicFont, new SolidBrush(Color.Black), new System.Drawing.PointF(left, top));
                        top += (int)sizeF1.Height + 1;

                        // The photo is first stretched to that width at 4:3, whatever its own
                        // size, then drawn again below at its own pixel size.
                        e.Graphics.DrawImage(pictureBox1.Image, left, top,
                            (float)(e.PageBounds.Width - printMargins.Left - printMargins.Left),
                            ((float)(e.PageBounds.Width - printMargins.Left - printMargins.Left) / 640) * 480);
                        top += ((int)(((float)(e.PageBounds.Width - printMargins.Left - printMargins.Left) / 640) * 480)) + 10;

                        topic = "Фото исходного размера" + "    (" + pictureBox1.Image.Size.Width.ToString() + " x " + pictureBox1.Image.Size.Height.ToString() + ")";
                        sizeF1 = e.Graphics.MeasureString(topic, topicFont);
                        e.Graphics.DrawString(topic, topicFont, new SolidBrush(Color.Black), new System.Drawing.PointF(left, top));
                        top += (int)sizeF1.Height + 1;

                        e.Graphics.DrawImage(pictureBox1.Image, left, top);
                    }
                    break;
                case ePrintMode.Camera:
                    {
                        // Same layout as the Photo mode, for the picture shown on the settings
                        // tab, with no journal row in the caption.
                        System.Drawing.Printing.Margins printMargins = e.PageSettings.Margins;
                        System.Drawing.Font topicFont = new System.Drawing.Font(Font.FontFamily, 12);
                        int left = printMargins.Left;
                        int top = printMargins.Top;
                        string topic = "Настройки изображения" + "   (" +
                            (e.PageBounds.Width - printMargins.Left - printMargins.Left).ToString() + " x " +
                            ((int)(((float)(e.PageBounds.Width - printMargins.Left - printMargins.Left) / 640) * 480)).ToString()+")";
                        System.Drawing.SizeF sizeF1 = e.Graphics.MeasureString(topic, topicFont);
                        e.Graphics.DrawString(topic, topicFont, new SolidBrush(Color.Black), new System.Drawing.PointF(left, top));
                        top += (int)sizeF1.Height + 1;

                        e.Graphics.DrawImage(pictureBox1.Image, left, top,
                            (float)(e.PageBounds.Width - printMargins.Left - printMargins.Left),
                            ((float)(e.PageBounds.Width - printMargins.Left - printMargins.Left) / 640) * 480);
                        top += ((int)(((float)(e.PageBounds.Width - printMargins.Left - printMargins.Left) / 640) * 480)) + 10;

                        topic = "Исходный размер" + "    (" + pictureBox1.Image.Size.Width.ToString() + " x " + pictureBox1.Image.Size.Height.ToString() + ")";
                        sizeF1 = e.Graphics.MeasureString(topic, topicFont);
                        e.Graphics.DrawString(topic, topicFont, new SolidBrush(Color.Black), new System.Drawing.PointF(left, top));
                        top += (int)sizeF1.Height + 1;

                        e.Graphics.DrawImage(pictureBox1.Image, left, top);
                    }
                    break;
                default :break;
            }
        }

    }
}
