using System;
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

        public ProgramFixture()
        {
            // The handheld's OS always has the language key (stubs/os.sh provides it for the program's start)
            if (Registry.GetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", null) == null)
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\MUI", "CurLang", "1041");
            }
            var Created = new ManualResetEvent(false);
            UiThread = new Thread(() =>
            {
                Form = new BaseForm();
                Created.Set();
                Application.Run(Form);
            });
            UiThread.IsBackground = true;
            UiThread.Start();
            Created.WaitOne();
            for (int i = 0; i < 600 && BaseForm.FormLoadCompleted < 2; i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>Runs an action on the program's UI thread, as a click would.</summary>
        public void Ui(Action Act)
        {
            Form.Invoke(Act);
        }

        public T Ui<T>(Func<T> Func)
        {
            return (T)Form.Invoke(Func);
        }

        public void Dispose()
        {
            if (BaseForm.FormLoadCompleted == 2)
            {
                Form.BeginInvoke(new Action(() => Form.Close()));
                UiThread.Join(20000);
            }
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
