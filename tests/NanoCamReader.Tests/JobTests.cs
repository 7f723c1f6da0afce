using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NanoCamReader.Tests
{
    // One test a job of shared/JOBS.md, through frmMain and FotoExpress as the program joins them,
    // with the device stand-in plugged in.
    [Collection("window")]
    public class JobTests
    {
        private readonly Window w;

        public JobTests(Window window)
        {
            w = window;
        }

        private DataGridView Journal
        {
            get { return w.Get<DataGridView>("dGVEvents"); }
        }

        private T Control<T>(string name)
        {
            return w.Get<T>(name);
        }

        private void Tab(string name)
        {
            w.Do(() => { TabControl tc = Control<TabControl>("tabControl1"); tc.SelectedTab = tc.TabPages[name]; });
        }

        private int RowOf(string file)
        {
            return w.Call(() => Journal.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[3].Value == file).Index);
        }

        private void Select(int row)
        {
            w.Do(() => { Journal.CurrentCell = Journal.Rows[row].Cells[1]; Journal.Rows[row].Selected = true; });
        }

        private Color RowColour(int row)
        {
            return w.Call(() => Journal.Rows[row].Cells[0].Style.BackColor);
        }

        private Bitmap[] PreviewPages()
        {
            return w.Call(() =>
            {
                PrintDocument pd = Control<PrintDocument>("pD");
                PrintController old = pd.PrintController;
                PreviewPrintController preview = new PreviewPrintController();
                pd.PrintController = preview;
                pd.Print();
                pd.PrintController = old;
                return preview.GetPreviewPageInfo().Select(p => (Bitmap)p.Image).ToArray();
            });
        }

        // Journal rows on a printed page: the table's horizontal lines less the header's two,
        // looked for a quarter across the page, right of the date and left of the event.
        private static int PrintedRows(Bitmap page)
        {
            int lines = 0;
            bool before = false;
            for (int y = 0; y < page.Height; y++)
            {
                bool line = Enumerable.Range(page.Width / 4 - 3, 7).All(x => page.GetPixel(x, y).GetBrightness() < 0.5);
                if (line && !before)
                    lines++;
                before = line;
            }
            return lines - 2;
        }

        private static string Temp(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "nanocam-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-" + name);
            return path;
        }

        [Fact]
        public void Job01_StartSearchesForTheDevice()
        {
            Assert.Equal("Идет поиск устройства...", w.StartStatus);
            Assert.Contains("(" + Application.ProductVersion + ")", w.Call(() => w.Form.Text));
        }

        [Fact]
        public void Job02_ConnectShowsTheDevice()
        {
            w.Connected();
            Window.Until(() => w.Text("sslSerNum") != "");
            Assert.Equal("Заводской номер 12 34 56 78 ", w.Text("sslSerNum"));
            Assert.Equal("Откалиброван ", w.Text("sslCalibration"));
            Assert.Equal(" Батарейка - 87% ", w.Text("sslBatt"));
            Assert.Equal(" Вер. платы B 2.7", w.Text("sslVerHW"));
            Assert.Equal(" Вер. ПО: 1.2; 0.5; 0.3 ", w.Text("sslVerSW"));
            string card = w.Call(() => Control<TextBox>("textBox1").Text);
            Assert.Contains("FAT 32", card);
            Assert.Contains("Количество байт на сектор : 512", card);
            Assert.Contains("Количество файлов : 4", card);
        }

        [Fact]
        public void Job03_JournalIsNewestFirstAndColoured()
        {
            w.Connected();
            object[][] rows = w.Call(() => Journal.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToArray());
            Assert.Equal(new uint[] { 7, 6, 4, 3, 2, 1 }, rows.Select(r => (uint)r[0]));
            Assert.Equal(new object[] { 1u, "01.12.26 08:00:01", "Постановка на охрану", "брелок №1", "95%" }, rows[5]);
            Assert.DoesNotContain(rows, r => (uint)r[0] == 5);
            Color[] colours = w.Call(() => Journal.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Style.ForeColor).ToArray());
            Assert.Equal(new[] { Color.Red, Color.Crimson, Color.Blue, Color.Red, Color.Crimson, Color.Green }, colours);
        }

        [Fact]
        public void Job04_PhotoOfAnEventIsShownAndADeletedOneMarked()
        {
            w.Connected();
            Tab("tEvents");
            int row = RowOf("IMG00001.JPG");
            Select(row);
            w.Run("dataGridView_MouseDoubleClick", Journal, new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
            Window.Until(() => RowColour(row) == Color.PaleTurquoise);
            Assert.Equal(new Size(320, 240), w.Call(() => Control<PictureBox>("pictureBox1").Image.Size));

            int gone = RowOf("IMG00004.JPG");
            Select(gone);
            w.Run("dataGridView_KeyDown", Journal, new KeyEventArgs(Keys.Return));
            Window.Until(() => RowColour(gone) == Color.Gainsboro);
            Window.Until(() => w.Text("sddbCountPocket") == "Файл IMG00004.JPG удален с SD карты");

            // no row selected: the status bar shows no file
            w.Do(() => Journal.ClearSelection());
            Window.Until(() => w.Text("sddbCountPocket") == "");
        }

        [Fact]
        public void Job05_JournalIsSavedAllOrSelected()
        {
            w.Connected();
            Tab("tEvents");
            string all = Temp("all.csv"), some = Temp("some.csv");
            Select(0);
            w.Answering(new Action<Form>[] { Window.FileName(all, "Save"), Window.Press("OK") }, "SaveTSB_Click", null, EventArgs.Empty);
            string[] lines = File.ReadAllLines(all, Encoding.UTF8);
            Assert.Equal(7, lines.Length);
            Assert.Equal("Дата/Время;Событие;Атрибут;Заряд", lines[0]);
            Assert.Equal("02.12.26 10:00:03;Тревожная фотография;IMG00004.JPG;92%", lines[1]);

            w.Do(() => { Journal.Rows[1].Selected = true; Journal.Rows[2].Selected = true; });
            w.Answering(new Action<Form>[] { Window.FileName(some, "Save"), Window.Press("OK") }, "SaveTSB_Click", null, EventArgs.Empty);
            lines = File.ReadAllLines(some, Encoding.UTF8);
            Assert.Equal(4, lines.Length);
            Assert.Contains("01.12.26 09:16:00;Снятие с охраны;брелок №2;93%", lines);
        }

        [Fact]
        public void Job06_JournalIsPrinted()
        {
            w.Connected();
            Tab("tEvents");
            Select(0);
            w.Answering(new Action<Form>[] { f => f.Close() }, "PrintTSB_Click", null, EventArgs.Empty);
            Assert.Equal("Events", w.Get<object>("PrintMode").ToString());
            Assert.Single(PreviewPages());
        }

        // The journal is read again only when the device is plugged in again.
        private void Replug(int rows)
        {
            w.Device.Unplug();
            Window.Until(() => !w.Driver.Connection, 10000);
            w.Device.PlugIn(false);
            w.Connected(rows);
        }

        [Fact]
        public void LongJournalIsPrintedOnSeveralPages()
        {
            w.Connected();
            string card = Temp("card");
            Directory.CreateDirectory(card);
            File.WriteAllLines(Path.Combine(card, "LOG00-00.TXT"), Enumerable.Range(1, 150)
                .Select(i => "78563412;" + i + ";03.12.26 10:00:00;Постановка на охрану;1;90"), new UTF8Encoding(false));
            Environment.SetEnvironmentVariable("DEVICE_STANDIN_SDCARD", card);
            try
            {
                Replug(150);
                Tab("tEvents");
                Select(0);
                w.Answering(new Action<Form>[] { f => f.Close() }, "PrintTSB_Click", null, EventArgs.Empty);
                Bitmap[] pages = PreviewPages();
                Assert.InRange(pages.Length, 2, 4);
                Assert.Equal(150, pages.Sum(PrintedRows));
                Assert.Equal(pages.Length, PreviewPages().Length);

                w.Do(() => { for (int i = 0; i < 100; i++) Journal.Rows[i].Selected = true; });
                Assert.Equal(100, PreviewPages().Sum(PrintedRows));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_STANDIN_SDCARD", null);
                Replug(6);
            }
        }

        private void ShowPhoto(string file, Keys key)
        {
            w.Connected();
            Tab("tEvents");
            int row = RowOf(file);
            Select(row);
            w.Run("dataGridView_KeyDown", Journal, new KeyEventArgs(key));
            Window.Until(() => RowColour(row) == Color.PaleTurquoise);
        }

        [Fact]
        public void Job07_PhotoIsSaved()
        {
            ShowPhoto("IMG00002.JPG", Keys.Space);
            string path = Temp("photo.jpg");
            w.Answering(new Action<Form>[] { Window.FileName(path, "Save"), Window.Press("OK") }, "SaveFtsb_Click", null, EventArgs.Empty);
            using (Image saved = Image.FromFile(path))
                Assert.Equal(new Size(320, 240), saved.Size);
        }

        [Fact]
        public void Job08_PhotoIsPrintedFromTheJournalOrTheCamera()
        {
            ShowPhoto("IMG00003.JPG", Keys.Return);
            w.Answering(new Action<Form>[] { f => f.Close() }, "PrintFtsb_Click", null, EventArgs.Empty);
            Assert.Equal("Photo", w.Get<object>("PrintMode").ToString());
            Assert.Single(PreviewPages());

            Tab("tSettings");
            CameraPhoto();
            w.Answering(new Action<Form>[] { f => f.Close() }, "PrintFtsb_Click", null, EventArgs.Empty);
            Assert.Equal("Camera", w.Get<object>("PrintMode").ToString());
            Assert.Single(PreviewPages());
            Tab("tEvents");
        }

        [Fact]
        public void Job09_SettingsAreReadIntoTheForm()
        {
            w.Connected();
            w.Device.Settings = new byte[] { 0x08 | 0x04 | 0x03 | 0xE0, 60, 45, 20, 4 | 0xF0, 9, 0x40 | 12 };
            w.Run("btnGetSettings_Click", null, EventArgs.Empty);
            Window.Until(() => w.Call(() => Control<TrackBar>("trackBar1").Value) == 60);
            Assert.True(w.Call(() => Control<RadioButton>("rb640x480").Checked && Control<RadioButton>("rbColor").Checked &&
                Control<RadioButton>("rbQ4").Checked && Control<CheckBox>("cbRB").Checked && !Control<CheckBox>("cbLT").Checked));
            Assert.Equal(new[] { 60, 45, 20, 5, 9 }, w.Call(() => new[] { 1, 2, 3, 4, 5 }.Select(i => Control<TrackBar>("trackBar" + i).Value).ToArray()));
            Assert.True(w.Call(() => new[] { "cbEconomyBat", "cbSoundOff", "cbRecordCikle", "cbMode" }.All(c => Control<CheckBox>(c).Checked)));
            Assert.Equal(1, w.Call(() => Control<ComboBox>("comboBox1").SelectedIndex));
            Assert.Equal(12m, w.Call(() => Control<NumericUpDown>("numericUpDown1").Value));
        }

        [Fact]
        public void Job10_SettingsAreWrittenAndReadBackTheSame()
        {
            w.Connected();
            w.Do(() =>
            {
                Control<RadioButton>("rb320x240").Checked = true;
                Control<RadioButton>("rbBlackWhite").Checked = true;
                Control<RadioButton>("rbQ2").Checked = true;
                foreach (string c in new[] { "cbLT", "cbRT", "cbRB", "cbEconomyBat", "cbRecordCikle" })
                    Control<CheckBox>(c).Checked = false;
                Control<CheckBox>("cbLB").Checked = true;
                Control<CheckBox>("cbSoundOff").Checked = true;
                Control<CheckBox>("cbMode").Checked = true;
                Control<TrackBar>("trackBar1").Value = 29;
                Control<TrackBar>("trackBar2").Value = 100;
                Control<TrackBar>("trackBar3").Value = 0;
                Control<TrackBar>("trackBar4").Value = 16;
                Control<TrackBar>("trackBar5").Value = 12;
                Control<ComboBox>("comboBox1").SelectedIndex = 0;
                Control<NumericUpDown>("numericUpDown1").Value = 45;
            });
            w.Run("btnSetSettings_Click", null, EventArgs.Empty);
            byte[] expected = { 0x01 | 0xA0, 29, 100, 0, 15 | 0x20 | 0x80, 12, 45 };
            Window.Until(() => w.Device.Settings.SequenceEqual(expected));

            w.Do(() => { Control<TrackBar>("trackBar2").Value = 15; Control<RadioButton>("rbQ1").Checked = true; Control<CheckBox>("cbLB").Checked = false; });
            w.Run("btnGetSettings_Click", null, EventArgs.Empty);
            Window.Until(() => w.Call(() => Control<TrackBar>("trackBar2").Value) == 100);
            Assert.True(w.Call(() => Control<RadioButton>("rbQ2").Checked && Control<CheckBox>("cbLB").Checked && Control<RadioButton>("rbBlackWhite").Checked));
            Assert.Equal(45m, w.Call(() => Control<NumericUpDown>("numericUpDown1").Value));
        }

        private Bitmap CameraPhoto()
        {
            w.Do(() => typeof(frmMain).GetField("lastFotoFromCamera", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(w.Form, null));
            w.Run("btnGetFotoWhisParametrs_Click", null, EventArgs.Empty);
            Window.Until(() => w.Get<Bitmap>("lastFotoFromCamera") != null && w.Driver.CountCommand == 0);
            return w.Get<Bitmap>("lastFotoFromCamera");
        }

        [Fact]
        public void Job11_CameraPhotoComesInTheChosenSizeAndColour()
        {
            w.Connected();
            Tab("tSettings");
            w.Do(() =>
            {
                Control<RadioButton>("rb640x480").Checked = true;
                Control<RadioButton>("rbBlackWhite").Checked = true;
                Control<RadioButton>("rbQ3").Checked = true;
                foreach (string c in new[] { "cbLT", "cbRT", "cbRB" })
                    Control<CheckBox>(c).Checked = false;
                Control<CheckBox>("cbLB").Checked = true;
            });
            Bitmap photo = CameraPhoto();
            w.Do(() =>
            {
                Assert.Equal(new Size(640, 480), photo.Size);
                Assert.Same(photo, Control<PictureBox>("pictureBox1").Image);
                for (int x = 0; x < 640; x += 7)
                    for (int y = 0; y < 480; y += 7)
                    {
                        Color c = photo.GetPixel(x, y);
                        Assert.True(Math.Abs(c.R - c.G) < 12 && Math.Abs(c.G - c.B) < 12, "not grey at " + x + "," + y);
                    }
                // the time label, bottom left: light text on the dark ground
                int light = 0;
                for (int x = 0; x < 17 * 16; x++)
                    for (int y = 13 * 32; y < 14 * 32; y++)
                        if (photo.GetPixel(x, y).R > 200) light++;
                Assert.True(light > 100, "no time label");
            });

            // the picture's last byte comes alone, after a pause
            w.Device.PictureTail = 1;
            try
            {
                Assert.Equal(new Size(640, 480), CameraPhoto().Size);
            }
            finally
            {
                w.Device.PictureTail = 0;
            }
            Tab("tEvents");
        }

        [Fact]
        public void Job12_DeviceClockIsRead()
        {
            w.Connected();
            // a clock never set answers day and month 0: the answer is taken, the window goes on
            w.Device.ClockUnset = true;
            w.Run("btnGetTime_Click", null, EventArgs.Empty);
            Window.Until(() => w.Driver.CountCommand == 0 && w.Driver.SendMode == TypeCommand.None);
            w.Device.ClockUnset = false;

            w.Device.ClockOffset = TimeSpan.FromHours(-2);
            w.Run("btnGetTime_Click", null, EventArgs.Empty);
            Window.Until(() => Math.Abs((w.Call(() => Control<DateTimePicker>("dtpDevice").Value) - DateTime.Now.AddHours(-2)).TotalSeconds) < 5);
            Assert.True(Math.Abs((w.Call(() => Control<DateTimePicker>("dtpComputer").Value) - DateTime.Now).TotalSeconds) < 5);
        }

        [Fact]
        public void Job13_DeviceClockIsSet()
        {
            w.Connected();
            w.Device.ClockOffset = TimeSpan.FromDays(3);
            w.Run("btnSetTime_Click", null, EventArgs.Empty);
            Window.Until(() => Math.Abs(w.Device.ClockOffset.TotalSeconds) < 2);
            w.Run("btnGetTime_Click", null, EventArgs.Empty);
            Window.Until(() => Math.Abs((w.Call(() => Control<DateTimePicker>("dtpDevice").Value) - DateTime.Now).TotalSeconds) < 5);
        }

        [Fact]
        public void Job14_RadioDeviceIsDeletedOnlyWhenConfirmed()
        {
            w.Connected();
            DataGridView grid = w.Get<DataGridView>("dgvRdevice");
            Func<string[]> names = () => w.Call(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
            Window.Until(() => names().Length > 0);
            Assert.Equal(new[] { "Брелок 1", "Брелок 2", "Брелок 3", "Сирена" }, names());

            w.Answering(new Action<Form>[] { Window.Press("No") }, "dgvRdevice_CellClick", grid, new DataGridViewCellEventArgs(2, 1));
            w.Answering(new Action<Form>[] { Window.Press("Yes") }, "dgvRdevice_CellClick", grid, new DataGridViewCellEventArgs(2, 3));
            Window.Until(() => names().Length == 3);
            Assert.Equal(new[] { "Брелок 1", "Брелок 2", "Брелок 3" }, names());
            Assert.Equal(0x07, w.Device.RadioDevices);
        }

        private static byte[] Bytes(int length, int seed)
        {
            return Enumerable.Range(0, length).Select(i => (byte)(i * 7 + seed)).ToArray();
        }

        // A firmware file as button1_Click reads it: "Solo", a byte 1..10, three sections.
        private static string FirmwareFile(byte[][] images)
        {
            string path = Temp("firmware.bin");
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(Encoding.ASCII.GetBytes("Solo"));
                bw.Write((byte)3);
                foreach (byte[] image in images)
                {
                    bw.Write(new byte[] { 0x02, 0x15, 4 });
                    bw.Write(Encoding.ASCII.GetBytes("chip"));
                    bw.Write((ulong)image.Length);
                    bw.Write(image);
                }
            }
            return path;
        }

        private void Flashed(byte[][] images)
        {
            Window.Until(() => w.Text("sslVerSW") == " Идет запись... ", 30000);
            Window.Until(() => w.Device.Firmware.Count == 3, 120000);
            for (int i = 0; i < 3; i++)
            {
                byte[] padded = new byte[(images[i].Length + 127) / 128 * 128];
                images[i].CopyTo(padded, 0);
                Assert.Equal(padded, w.Device.Firmware[i]);
            }
            w.Connected();
            Assert.False(w.Device.InBootLoader);
        }

        [Fact]
        public void Job15_FirmwareIsFlashedAndOtherFilesRefused()
        {
            w.Connected();
            Tab("tInfo");
            string text = Temp("notes.bin");
            File.WriteAllText(text, "not a firmware file");
            w.Answering(new Action<Form>[] { Window.FileName(text, "Open"), Window.Press("OK") }, "button1_Click", null, EventArgs.Empty);
            Assert.Equal(TypeCommand.None, w.Driver.SendMode);

            byte[][] images = { Bytes(300, 1), Bytes(256, 2), Bytes(130, 3) };
            w.Answering(new Action<Form>[] { Window.FileName(FirmwareFile(images), "Open"), Window.Press("Yes") }, "button1_Click", null, EventArgs.Empty);
            Flashed(images);
            Tab("tEvents");
        }

        [Fact]
        public void Job15_DeviceThatDoesNotResetIsFlashedInManualMode()
        {
            w.Connected();
            Tab("tInfo");
            w.Device.AnswersReset = false;
            try
            {
                byte[][] images = { Bytes(129, 4), Bytes(128, 5), Bytes(10, 6) };
                w.Answering(new Action<Form>[] { Window.FileName(FirmwareFile(images), "Open"), Window.Press("Yes"), f =>
                {
                    // the steps the message asks for: unplug, hold the button and plug in again
                    w.Device.Unplug();
                    w.Device.PlugIn(true);
                    Window.Press("Yes")(f);
                } }, "button1_Click", null, EventArgs.Empty);
                Flashed(images);
            }
            finally
            {
                w.Device.AnswersReset = true;
                Tab("tEvents");
            }
        }

        [Fact]
        public void Job16_UnplugClearsTheWindowAndPlugInReconnects()
        {
            w.Connected();
            w.Device.Unplug();
            Window.Until(() => w.Text("sddbCountPocket") == "Идет поиск устройства...", 10000);
            Assert.Equal(0, w.Call(() => Journal.RowCount));
            Assert.False(w.Call(() => Control<Button>("btnGetSettings").Enabled || Control<ToolStrip>("toolStrip1").Enabled));
            int before = w.Call(() => Control<TrackBar>("trackBar3").Value);
            w.Run("pltb1_Click", Control<PictureBox>("pltb3"), EventArgs.Empty);
            Assert.Equal(before, w.Call(() => Control<TrackBar>("trackBar3").Value));

            w.Device.PlugIn(false);
            w.Connected();
            Assert.True(w.Call(() => Control<Button>("btnGetSettings").Enabled));
        }

        [Fact]
        public void Job17_FormHelpers()
        {
            w.Connected();
            Tab("tSettings");
            w.Do(() => Control<TrackBar>("trackBar1").Value = 30);
            w.Run("mntb1_Click", Control<PictureBox>("mntb1"), EventArgs.Empty);
            w.Run("mntb1_Click", Control<PictureBox>("mntb1"), EventArgs.Empty);
            Assert.Equal(29, w.Call(() => Control<TrackBar>("trackBar1").Value));
            Assert.Equal("Автопостановка на охрану после тревоги (нет)", w.Call(() => Control<TrackBar>("trackBar1").Parent.Text));
            w.Run("pltb1_Click", Control<PictureBox>("pltb1"), EventArgs.Empty);
            Assert.Equal("Автопостановка на охрану после тревоги 30 сек.", w.Call(() => Control<TrackBar>("trackBar1").Parent.Text));
            w.Do(() => Control<TrackBar>("trackBar5").Value = 12);
            w.Run("pltb1_Click", Control<PictureBox>("pltb5"), EventArgs.Empty);
            Assert.Equal(12, w.Call(() => Control<TrackBar>("trackBar5").Value));

            NumericUpDown count = Control<NumericUpDown>("numericUpDown1");
            w.Do(() => Control<ComboBox>("comboBox1").SelectedIndex = 3);
            Assert.False(w.Call(() => count.Visible));
            Assert.Equal(0m, w.Call(() => count.Value));
            w.Do(() => Control<ComboBox>("comboBox1").SelectedIndex = 0);
            Assert.Equal(5m, w.Call(() => count.Value));
            w.Do(() => Control<ComboBox>("comboBox1").SelectedIndex = 1);
            Assert.Equal(1m, w.Call(() => count.Minimum));
            Assert.True(w.Call(() => count.Visible));
            Tab("tEvents");
        }
    }
}
