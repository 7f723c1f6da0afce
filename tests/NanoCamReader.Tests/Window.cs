using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Stubs;
using Xunit;

namespace NanoCamReader.Tests
{
    // The program's window, started once for all tests on a thread of its own, as Program.Main
    // starts it: its FotoExpress keeps the port it opens. The device stand-in is unplugged at the
    // start, so that the window is first seen searching.
    public class Window
    {
        public readonly frmMain Form;
        public readonly DeviceStandIn Device;
        public readonly string StartStatus;

        public Window()
        {
            // frmMain loads its pictures from the program's folder, which under the test host is the
            // host's own folder (Mono takes it from the command line).
            foreach (string png in new[] { "connect.png", "device.png", "disconnect.png" })
                if (!System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, png)))
                    System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, png), System.IO.Path.Combine(Application.StartupPath, png));
            DeviceStandIn.PlugInDefault();
            Device = DeviceStandIn.Default;
            Device.Unplug();
            frmMain form = null;
            ManualResetEventSlim shown = new ManualResetEventSlim();
            Thread ui = new Thread(() =>
            {
                form = new frmMain();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.Wait(30000), "the window did not open");
            Form = form;
            Until(() => Text("sddbCountPocket") != "", 5000);
            StartStatus = Text("sddbCountPocket");
            Device.PlugIn(false);
        }

        public FotoExpress Driver
        {
            get { return Get<FotoExpress>("device"); }
        }

        public T Call<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Do(Action a)
        {
            Form.Invoke(a);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form);
        }

        public string Text(string field)
        {
            return Call(() => Get<ToolStripItem>(field).Text);
        }

        // A handler of the window, called on its thread as the control would call it.
        public void Run(string handler, params object[] args)
        {
            MethodInfo m = typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            Do(() => m.Invoke(Form, args));
        }

        public static void Until(Func<bool> done, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(50);
            }
        }

        // Connected, the journal loaded and nothing left in the command queue.
        public void Connected(int rows = 6)
        {
            Until(() => Driver.Connection && Driver.SendMode == TypeCommand.None && Driver.CountCommand == 0 &&
                Call(() => Get<DataGridView>("dGVEvents").RowCount) == rows && Call(() => Get<TabControl>("tabControl1").Enabled), 60000);
        }

        // Calls a handler that opens modal dialogs and answers them, one step each, as a user
        // would; a dialog still open when the steps are done is closed and the test fails.
        public void Answering(Action<Form>[] steps, string handler, params object[] args)
        {
            bool over = false;
            Func<Form> dialog = () => Call(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Modal && f.Visible));
            Thread t = new Thread(() =>
            {
                foreach (Action<Form> step in steps)
                {
                    Form open = null;
                    while (!over && (open = dialog()) == null)
                        Thread.Sleep(100);
                    if (over)
                        return;
                    Do(() => step(open));
                    while (!over && dialog() == open)
                        Thread.Sleep(100);
                }
            });
            t.IsBackground = true;
            t.Start();
            IAsyncResult call = Form.BeginInvoke((Action)(() => typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args)));
            bool answered = call.AsyncWaitHandle.WaitOne(60000) && t.Join(60000);
            over = true;
            if (!answered)
                for (Form open = dialog(); open != null; open = dialog())
                    Do(() => open.Close());
            Form.EndInvoke(call);
            Assert.True(answered, "a dialog was left unanswered");
        }

        public static Action<Form> Press(string button)
        {
            return f => Controls(f).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        public static Action<Form> FileName(string path, string button)
        {
            return f =>
            {
                Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Press(button)(f);
            };
        }

        public static IEnumerable<Control> Controls(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control d in Controls(k))
                    yield return d;
            }
        }
    }

    [CollectionDefinition("window")]
    public class WindowCollection : ICollectionFixture<Window>
    {
    }
}
