/*
 * Runs a background thread that checks every 500 ms how long the stopwatch has run since its last
 * reset. Once the configured number of minutes has passed, it marks the backlight off and hides
 * the tab control on the UI thread. Settings are read under the form's lock, and the elapsed time
 * under TimeOutSwLock. Init must run first, because it creates that lock and the stopwatch before
 * starting the thread.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace MultiChAnemo1
{
    /// <summary>
    /// LCDバックライトクラス（無操作時間でバックライト消灯）
    /// </summary>
    public class Lcd_Class
    {
        /// <summary>
        /// オリジナルのフォーム クラスのオブジェクト
        /// </summary>
        public BaseForm Form1Obj;

        /// <summary>
        /// Clearing this makes the loop exit on its next pass; the loop also clears it when it
        /// ends.
        /// </summary>
        public bool DoFlag;
        public Thread Thread1;

        /// <summary>
        /// 無操作時間（タッチでリセット）
        /// </summary>
        public Stopwatch TimeOutSw;
        /// <summary>
        /// Guards TimeOutSw between this thread and any code that resets it.
        /// </summary>
        public object TimeOutSwLock;

        /// <summary>
        /// バックライト点灯中
        /// </summary>
        public bool LcdPwmOn;

        /// <summary>
        /// LCDバックライトクラスの初期化
        /// </summary>
        /// <param name="Form1_OrgObj">オリジナルのフォーム クラスのオブジェクト</param>
        public Lcd_Class(BaseForm Form1_OrgObj)
        {
            //オリジナルのフォーム クラスのオブジェクト
            Form1Obj = Form1_OrgObj;
        }

        ~Lcd_Class()
        {
        }

        public void Init()
        {
            TimeOutSwLock = new object();
            TimeOutSw = new Stopwatch();
            TimeOutSw.Start();
            LcdPwmOn = true;

            Thread1Start();
        }

        public void DoWork1()
        {
            while (true)
            {
                // for Suspend()
                if (BaseForm.AutoEventSuspendFlag[(int)ThreadEnum.Lcd01] == true)
                {
                    BaseForm.AutoEvent[(int)ThreadEnum.Lcd01].WaitOne();
                }

                // The thread ends when the load stage drops below 1 or DoFlag is cleared.
                if ((BaseForm.FormLoadCompleted < 1) || !DoFlag)
                {
                    break;
                }
                Thread.Sleep(500);

                // Below stage 2 the loop only idles, so no timeout is checked before the form has
                // finished loading.
                if (BaseForm.FormLoadCompleted >= 2)
                {
                    bool OffFlag;
                    int OffTime;
                    lock (Form1Obj.LcdBackLightOffTimeLock)
                    {
                        OffFlag = BaseForm.FileXml1.Set1.KankyouSettei.checkBox_LcdBackLightOff_Checked;
                        OffTime = BaseForm.FileXml1.Set1.KankyouSettei.LcdBackLightOffTimeDef;
                    }

                    TimeSpan Elapsed;
                    lock (TimeOutSwLock)
                    {
                        Elapsed = TimeOutSw.Elapsed;
                    }

                    //無操作時間(分)が過ぎたらバックライト消灯（タッチでBaseForm_Clickが戻す）
                    if (OffFlag && (OffTime > 0) && LcdPwmOn && (Elapsed >= TimeSpan.FromMinutes(OffTime)))
                    {
                        LcdPwmSet(false);
                        try
                        {
                            // Invoke marshals the change to the UI thread. Its exceptions, for
                            // example when the form's handle is gone, are swallowed so the loop
                            // keeps running.
                            Form1Obj.Invoke(new Action(() => Form1Obj.tabControl1.Visible = false));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            //スレッド終了処理-->
            DoFlag = false;
        }

        public void Thread1Start()
        {
            // Thread開始 ->
            DoFlag = true;
            Thread1 = new Thread(DoWork1);
            // As a background thread, it does not keep the process alive at exit.
            Thread1.IsBackground = true;
            Thread1.Priority = ThreadPriority.BelowNormal;
            Thread1.Name = "Lcd01";
            Thread1.Start();
        }

        /// <summary>
        /// バックライト点灯/消灯
        /// </summary>
        /// <param name="On">true:点灯</param>
        public void LcdPwmSet(bool On)
        {
            // Sets only the flag that the loop tests.
            LcdPwmOn = On;
        }
    }
}
