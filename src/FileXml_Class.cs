/*
 * Keeps the device settings (measurement, environment, analog outputs and the Modbus address and
 * serial number) and moves them to and from an XML file with XmlSerializer. Init first builds
 * fresh defaults, then reads the saved file only during the early load stages, so a failed or
 * skipped read leaves the defaults in place. Set1 is replaced only when deserialization succeeds.
 * After any replacement, TimeSpanSet must run, because the two TimeSpan values are rebuilt from
 * their second counts.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace MultiChAnemo1
{
    /// <summary>
    /// 設定ファイル(Set.Xml)クラス
    /// </summary>
    public class FileXml_Class
    {
        /// <summary>
        /// Set.Xmlに保存する設定
        /// </summary>
        public class SetXml_Class
        {
            /// <summary>
            /// 計測設定
            /// </summary>
            public BaseForm.KeisokuSettings_Class KeisokuSettei = new BaseForm.KeisokuSettings_Class();

            /// <summary>
            /// 環境設定
            /// </summary>
            public BaseForm.KankyouSettings_Class KankyouSettei = new BaseForm.KankyouSettings_Class();

            /// <summary>
            /// ｱﾅﾛｸﾞ出力設定
            /// </summary>
            public AnalogSettings_Class[] ListAnalog = new AnalogSettings_Class[CONST.ANALOG_UNIT_MAX_VOL];

            /// <summary>
            /// Modbus 自局アドレス
            /// </summary>
            public int ModbusMyAddr = CONST.MODBUS_MY_ADDR_DEFAULT;

            /// <summary>
            /// Modbus 自局シリアル番号
            /// </summary>
            public int ModbusMySerialNo = CONST.MODBUS_MY_SERIAL_NO_DEFAULT;

            /// <summary>
            /// XmlSerializer needs this public parameterless constructor. Filling each slot means a
            /// new object never holds null analog entries. On deserialization, the serializer
            /// builds the array from the file's elements, so the length after Read1 follows the
            /// file.
            /// </summary>
            public SetXml_Class()
            {
                for (int i = 0; i < ListAnalog.Length; i++)
                {
                    ListAnalog[i] = new AnalogSettings_Class();
                }
            }
        }

        /// <summary>
        /// オリジナルのフォーム クラスのオブジェクト
        /// </summary>
        public BaseForm Form1Obj;

        /// <summary>
        /// 設定
        /// </summary>
        public SetXml_Class Set1;

        /// <summary>
        /// 設定ファイルクラスの初期化
        /// </summary>
        /// <param name="Form1_OrgObj">オリジナルのフォーム クラスのオブジェクト</param>
        public FileXml_Class(BaseForm Form1_OrgObj)
        {
            //オリジナルのフォーム クラスのオブジェクト
            Form1Obj = Form1_OrgObj;
        }

        ~FileXml_Class()
        {
        }

        /// <summary>
        /// 工場出荷時の設定にする。起動時は前回保存した設定(Set.Xml)があれば読み込む。
        /// </summary>
        public void Init()
        {
            // Defaults replace any earlier Set1 before the saved file is tried, so a missing file
            // still leaves a complete setting set.
            Set1 = new SetXml_Class();
            TimeSpanSet();

            //起動中(BaseForm_Load)のみ前回設定を読み込む
            if (BaseForm.FormLoadCompleted < 2)
            {
                // If this read fails, the defaults built above stay in Set1.
                Read1(CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME);
            }
        }

        /// <summary>
        /// 設定をXMLファイルから読み込む
        /// </summary>
        /// <param name="PathFile">ファイル名</param>
        /// <returns>true:成功</returns>
        public bool Read1(string PathFile)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SetXml_Class));
                using (StreamReader sr = new StreamReader(PathFile))
                {
                    // Set1 is assigned only after Deserialize returns, so malformed XML cannot
                    // leave a half-read object in Set1.
                    Set1 = (SetXml_Class)serializer.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or bad XML, ends up here and skips
                // TimeSpanSet.
                return false;
            }
            TimeSpanSet();
            return true;
        }

        /// <summary>
        /// 設定をXMLファイルに保存する
        /// </summary>
        /// <param name="PathFile">ファイル名</param>
        /// <returns>true:成功</returns>
        public bool Save1(string PathFile)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SetXml_Class));
                // false overwrites the whole file rather than appending to it.
                using (StreamWriter sw = new StreamWriter(PathFile, false))
                {
                    serializer.Serialize(sw, Set1);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// TimeSpanはXMLに保存されないので秒数から戻す
        /// </summary>
        private void TimeSpanSet()
        {
            // For example, a Pk541Second of 90 gives a Pk541Ts of 00:01:30.
            Set1.KeisokuSettei.Pk541Ts = TimeSpan.FromSeconds(Set1.KeisokuSettei.Pk541Second);
            Set1.KeisokuSettei.Pk543Ts = TimeSpan.FromSeconds(Set1.KeisokuSettei.Pk543Second);
        }
    }
}
