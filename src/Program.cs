/*
 * Starts the application on an STA thread and runs BaseForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new BaseForm());
        }
    }
}
