using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The program keeps its parts in static fields: its tests run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiChAnemo1.Tests
{
    /// <summary>
    /// Starts the program once for the tests that need it, as Program.Main does: a BaseForm run by
    /// Application.Run on its own thread, until BaseForm_Load has run to its end.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public BaseForm Form;
        readonly Thread UiThread;
        readonly Process Device;
        public readonly string DeviceLog = Path.GetFullPath("device.log");

        // What the tests change on this machine: the card (DATA1: Set.Xml, CSV1, CSV_WORK1), the USB stick and the
        // language key. The files are moved aside while the tests run and put back when they end.
        static readonly string[] Kept = { "/Storage_Card", "/Hard Disk" };
        /// <summary>
        /// Whether each folder existed, so Dispose removes only the folders the tests made.
        /// </summary>
        readonly bool[] Existed = new bool[Kept.Length];
        readonly string Backup = Path.Combine(Path.GetTempPath(), "MultiChAnemo1.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A field initializer runs before the constructor body, so this holds the value from
        /// before the constructor sets 1041.
        /// </summary>
        readonly object CurLang = Registry.GetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", null);

        /// <summary>Moves the files of a folder tree into another folder; the folders stay.</summary>
        static void MoveFiles(string From, string To)
        {
            if (!Directory.Exists(From)) return;
            foreach (string FromFile in Directory.GetFiles(From, "*", SearchOption.AllDirectories))
            {
                // The path below From is kept: /Hard Disk/a/b.csv becomes To/a/b.csv.
                string ToFile = To + FromFile.Substring(From.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(ToFile));
                // File.Move throws if the target exists; Dispose empties the folders before moving
                // the kept files back.
                File.Move(FromFile, ToFile);
            }
        }

        public ProgramFixture()
        {
            // The program starts from its defaults: no Set.Xml, no CSV files, an empty USB stick
            for (int i = 0; i < Kept.Length; i++)
            {
                Existed[i] = Directory.Exists(Kept[i]);
                MoveFiles(Kept[i], Path.Combine(Backup, i.ToString()));
            }
            // The program finds DATA1 even when /Storage_Card did not exist before.
            Directory.CreateDirectory("/Storage_Card/DATA1");

            // The handheld's OS always has the language key (stubs/os.sh provides it for the program's start): Japanese
            Registry.SetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", 1041);
            // The PIC board with its hubs: the device stand-in on a pty linked as COM5 where the program opens it
            // (the test command preloads the pty shim into the test host)
            string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            // The old link and log are removed, so the wait below sees only the new link and the
            // log holds only this run.
            File.Delete("COM5");
            File.Delete(DeviceLog);
            Device = Process.Start(new ProcessStartInfo("python3", "\"" + Repo + "/stubs/device.py\" --link COM5 --log \"" + DeviceLog + "\"") { UseShellExecute = false });
            // The device gets up to 10 s to create COM5; the program is started either way.
            for (int i = 0; i < 100 && !File.Exists("COM5"); i++)
            {
                Thread.Sleep(100);
            }

            // The form is made on the UI thread so its window belongs there. The wait ensures Form
            // is set before any test uses it.
            var Created = new ManualResetEvent(false);
            UiThread = new Thread(() =>
            {
                Form = new BaseForm();
                Created.Set();
                Application.Run(Form);
            });
            // A background thread does not keep the process alive if the form never closes;
            // WinForms needs STA.
            UiThread.IsBackground = true;
            UiThread.SetApartmentState(ApartmentState.STA);
            UiThread.Start();
            Created.WaitOne();
            // BaseForm_Load gets up to 60 s to finish, until FormLoadCompleted reaches 2.
            for (int i = 0; i < 600 && BaseForm.FormLoadCompleted < 2; i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>Runs an action on the program's UI thread, as a click would.</summary>
        public void Ui(Action Act)
        {
            // Invoke blocks until Act has run on the UI thread.
            Form.Invoke(Act);
        }

        public T Ui<T>(Func<T> Func)
        {
            return (T)Form.Invoke(Func);
        }

        /// <summary>A control of the main window by its designer name.</summary>
        public Control Ctl(string Name)
        {
            // Designer fields are private, hence NonPublic.
            return (Control)typeof(BaseForm).GetField(Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(Form);
        }

        internal static void Raise(Control C, string On, EventArgs E)
        {
            // The protected On* method raises the event to its handlers, as the control itself
            // would.
            typeof(Control).GetMethod(On, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(C, new object[] { E });
        }

        /// <summary>A tap on a control (its Click event).</summary>
        public void Click(string Name)
        {
            Ui(() => Raise(Ctl(Name), "OnClick", EventArgs.Empty));
        }

        /// <summary>A tap on the image tab key of a page (the keys the program makes in TabDispInit).</summary>
        public void ClickTabKey(TAB_KIND_Enum Tab)
        {
            var Keys = (System.Collections.Generic.List<PictureBox>)typeof(BaseForm).GetField("ListPictureBoxOFF", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
            Ui(() => Raise(Keys[(int)Tab], "OnClick", EventArgs.Empty));
        }

        /// <summary>Waits up to Seconds until Cond holds (checked on the UI thread).</summary>
        public bool WaitFor(Func<bool> Cond, int Seconds)
        {
            // Seconds = 30 gives 300 checks 100 ms apart. It returns false on time-out and leaves
            // the assert to the caller.
            for (int i = 0; i < Seconds * 10; i++)
            {
                if (Ui(Cond)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>A tap on an up/down key (MouseDown, MouseUp).</summary>
        public void Press(string Name)
        {
            var E = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
            Ui(() => { Raise(Ctl(Name), "OnMouseDown", E); Raise(Ctl(Name), "OnMouseUp", E); });
        }

        /// <summary>
        /// A tap on a control that asks with FormMbox2: the dialog's key KeyNo (1 left, 2 right) answers it
        /// (a one-key dialog that follows, e.g. an error message, is closed with its key).
        /// </summary>
        public void ClickAnswering(string Name, int KeyNo)
        {
            ClickAnswering(Ctl(Name), KeyNo);
        }

        /// <summary>The same for a control of another window (e.g. the lock screen's key).</summary>
        public void ClickAnswering(Control C, int KeyNo)
        {
            bool Done = false;
            // The tap's handler shows FormMbox2 modally on the UI thread, so the Invoke below
            // returns only after the dialog closes; this thread answers it meanwhile.
            var Answer = new Thread(() =>
            {
                // (until the tap has been handled, or the program has closed, e.g. for a reboot)
                try
                {
                    while (!Done)
                    {
                        Thread.Sleep(100);
                        var Box = Ui(() => Application.OpenForms.OfType<FormMbox2>().FirstOrDefault(f => f.Visible));
                        if (Box != null)
                        {
                            // It picks the last visible picture by name up to pictureBox{KeyNo}:
                            // with KeyNo 2, a dialog showing only pictureBox1 gets that one.
                            Ui(() => Raise(Box.Controls.OfType<PictureBox>().OrderBy(p => p.Name).Last(p => p.Visible && p.Name.CompareTo("pictureBox" + KeyNo) <= 0), "OnClick", EventArgs.Empty));
                        }
                    }
                }
                catch (InvalidOperationException) when (Form.IsDisposed)
                {
                }
            });
            Answer.Start();
            Ui(() => Raise(C, "OnClick", EventArgs.Empty));
            // This is set once the tap and its dialogs have finished; the answering thread ends at
            // its next check.
            Done = true;
            Answer.Join();
        }

        public void Dispose()
        {
            // The form is closed only if it loaded, via BeginInvoke since Close must run on the UI
            // thread.
            if (BaseForm.FormLoadCompleted == 2)
            {
                Form.BeginInvoke(new Action(() => Form.Close()));
                UiThread.Join(20000);
            }
            Device.Kill();

            // This machine's files and language key as they were before the tests
            for (int i = 0; i < Kept.Length; i++)
            {
                if (Directory.Exists(Kept[i]))
                {
                    // Files the tests made are deleted first, so moving the kept files back does
                    // not collide.
                    Array.ForEach(Directory.GetFiles(Kept[i], "*", SearchOption.AllDirectories), File.Delete);
                    if (!Existed[i]) Directory.Delete(Kept[i], true);
                }
                MoveFiles(Path.Combine(Backup, i.ToString()), Kept[i]);
            }
            if (Directory.Exists(Backup)) Directory.Delete(Backup, true);
            if (CurLang == null)
            {
                // There was no value before the tests, so the one they set is removed.
                Registry.CurrentUser.OpenSubKey("MUI", true).DeleteValue("CurLang", false);
            }
            else
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", CurLang);
            }
        }
    }

    /// <summary>
    /// One ProgramFixture serves every class in the Program collection, so the program starts only
    /// once.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
