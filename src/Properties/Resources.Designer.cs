namespace MultiChAnemo1.Properties {
    using System;
    
    
    /// <summary>
    ///   厳密に型指定されたリソース クラスなどを検索するためのメソッドを提供します。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MultiChAnemo1.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、現在のスレッドのカレント カルチャに対する
        ///   リソース検索をオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   _0 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _0 {
            get {
                object obj = ResourceManager.GetObject("_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   _1 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _1 {
            get {
                object obj = ResourceManager.GetObject("_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   _2 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _2 {
            get {
                object obj = ResourceManager.GetObject("_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   _3 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _3 {
            get {
                object obj = ResourceManager.GetObject("_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   入力設定 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AN_INPUT_CH_SETTING {
            get {
                return ResourceManager.GetString("AN_INPUT_CH_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   206 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AN_KEY206 {
            get {
                return ResourceManager.GetString("AN_KEY206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力設定 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AN_OUTPUT_CH_SETTING {
            get {
                return ResourceManager.GetString("AN_OUTPUT_CH_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   電圧 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ANALOG_IV_STRING1 {
            get {
                return ResourceManager.GetString("ANALOG_IV_STRING1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   電流 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ANALOG_IV_STRING2 {
            get {
                return ResourceManager.GetString("ANALOG_IV_STRING2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ---- に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ANALOG_UNIT_NONE {
            get {
                return ResourceManager.GetString("ANALOG_UNIT_NONE", resourceCulture);
            }
        }

        /// <summary>
        ///   Arrow に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Arrow {
            get {
                object obj = ResourceManager.GetObject("Arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   - に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AVERAGE_SUB_STR_CLOSE {
            get {
                return ResourceManager.GetString("AVERAGE_SUB_STR_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   UVからIRモードに変更してください。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string BACK_MODE_TRANS {
            get {
                return ResourceManager.GetString("BACK_MODE_TRANS", resourceCulture);
            }
        }

        /// <summary>
        ///   btn_d に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_d {
            get {
                object obj = ResourceManager.GetObject("btn_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_down_n に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_down_n {
            get {
                object obj = ResourceManager.GetObject("btn_down_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_gray1 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_gray1 {
            get {
                object obj = ResourceManager.GetObject("btn_gray1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_left_n に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_left_n {
            get {
                object obj = ResourceManager.GetObject("btn_left_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_n に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_n {
            get {
                object obj = ResourceManager.GetObject("btn_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_number_d に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_number_d {
            get {
                object obj = ResourceManager.GetObject("btn_number_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_number_n に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_number_n {
            get {
                object obj = ResourceManager.GetObject("btn_number_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_right_n に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_right_n {
            get {
                object obj = ResourceManager.GetObject("btn_right_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_start に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_start {
            get {
                object obj = ResourceManager.GetObject("btn_start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_stop に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_stop {
            get {
                object obj = ResourceManager.GetObject("btn_stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   btn_up_n に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_up_n {
            get {
                object obj = ResourceManager.GetObject("btn_up_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   CH1 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME01 {
            get {
                return ResourceManager.GetString("CH_NAME01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH1 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME01_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME01_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH2 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME02 {
            get {
                return ResourceManager.GetString("CH_NAME02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH2 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME02_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME02_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH3 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME03 {
            get {
                return ResourceManager.GetString("CH_NAME03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH3 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME03_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME03_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH4 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME04 {
            get {
                return ResourceManager.GetString("CH_NAME04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH4 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME04_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME04_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH5 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME05 {
            get {
                return ResourceManager.GetString("CH_NAME05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH5 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME05_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME05_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH6 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME06 {
            get {
                return ResourceManager.GetString("CH_NAME06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH6 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME06_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME06_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH7 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME07 {
            get {
                return ResourceManager.GetString("CH_NAME07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH7 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME07_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME07_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH8 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME08 {
            get {
                return ResourceManager.GetString("CH_NAME08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH8 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME08_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME08_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH9 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME09 {
            get {
                return ResourceManager.GetString("CH_NAME09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH9 　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME09_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME09_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH10 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME10 {
            get {
                return ResourceManager.GetString("CH_NAME10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH10　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME10_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME10_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH11 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME11 {
            get {
                return ResourceManager.GetString("CH_NAME11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH11　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME11_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME11_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH12 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME12 {
            get {
                return ResourceManager.GetString("CH_NAME12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH12　に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CH_NAME12_SPACE {
            get {
                return ResourceManager.GetString("CH_NAME12_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3410 {
            get {
                return ResourceManager.GetString("CHART_radioButton3410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3410FPM {
            get {
                return ResourceManager.GetString("CHART_radioButton3410FPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダンパ開度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3411 {
            get {
                return ResourceManager.GetString("CHART_radioButton3411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダンパ開度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3411FPM {
            get {
                return ResourceManager.GetString("CHART_radioButton3411FPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   圧力 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3412 {
            get {
                return ResourceManager.GetString("CHART_radioButton3412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   圧力 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3412FPM {
            get {
                return ResourceManager.GetString("CHART_radioButton3412FPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   動圧 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3413 {
            get {
                return ResourceManager.GetString("CHART_radioButton3413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   動圧 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3413FPM {
            get {
                return ResourceManager.GetString("CHART_radioButton3413FPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不使用 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3414 {
            get {
                return ResourceManager.GetString("CHART_radioButton3414", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不使用 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3414FPM {
            get {
                return ResourceManager.GetString("CHART_radioButton3414FPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3420 {
            get {
                return ResourceManager.GetString("CHART_radioButton3420", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3420F {
            get {
                return ResourceManager.GetString("CHART_radioButton3420F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダンパ開度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3421 {
            get {
                return ResourceManager.GetString("CHART_radioButton3421", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダンパ開度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3421F {
            get {
                return ResourceManager.GetString("CHART_radioButton3421F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   装着中 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3422 {
            get {
                return ResourceManager.GetString("CHART_radioButton3422", resourceCulture);
            }
        }
        
        /// <summary>
        ///   装着中 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3422F {
            get {
                return ResourceManager.GetString("CHART_radioButton3422F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   装着中 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3423 {
            get {
                return ResourceManager.GetString("CHART_radioButton3423", resourceCulture);
            }
        }
        
        /// <summary>
        ///   装着中 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_radioButton3423F {
            get {
                return ResourceManager.GetString("CHART_radioButton3423F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾚﾝｼﾞｾｯﾄ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_RangeSetKey {
            get {
                return ResourceManager.GetString("CHART_RangeSetKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レンジ は変更できません に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_RENGE_STR1 {
            get {
                return ResourceManager.GetString("CHART_RENGE_STR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レンジは{0}以内で設定してください。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_RENGE_STR2 {
            get {
                return ResourceManager.GetString("CHART_RENGE_STR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レンジは{0}以上で設定してください。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_RENGE_STR3 {
            get {
                return ResourceManager.GetString("CHART_RENGE_STR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   STOP に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_StartStopKey_Str1 {
            get {
                return ResourceManager.GetString("CHART_StartStopKey_Str1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   START に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_StartStopKey_Str2 {
            get {
                return ResourceManager.GetString("CHART_StartStopKey_Str2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トリガー to START に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_VTH_Str1 {
            get {
                return ResourceManager.GetString("CHART_VTH_Str1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トリガー stop に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_VTH_Str2 {
            get {
                return ResourceManager.GetString("CHART_VTH_Str2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示時間 は変更できません に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHART_VTH_Str3 {
            get {
                return ResourceManager.GetString("CHART_VTH_Str3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   check_off に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap check_off {
            get {
                object obj = ResourceManager.GetObject("check_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   check_on に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap check_on {
            get {
                object obj = ResourceManager.GetObject("check_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   測定条件 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CSV_STR_conditions {
            get {
                return ResourceManager.GetString("CSV_STR_conditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続状態 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CSV_STR_Connection_Status {
            get {
                return ResourceManager.GetString("CSV_STR_Connection_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定データ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CSV_STR_Data {
            get {
                return ResourceManager.GetString("CSV_STR_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時刻 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CSV_STR_Data_header {
            get {
                return ResourceManager.GetString("CSV_STR_Data_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ハブNo. に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CSV_STR_Hub_No {
            get {
                return ResourceManager.GetString("CSV_STR_Hub_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CSV_STR_item_name {
            get {
                return ResourceManager.GetString("CSV_STR_item_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定したファイルがありません。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMessage0 {
            get {
                return ResourceManager.GetString("ErrMessage0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定したフォルダがありません。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMessage1 {
            get {
                return ResourceManager.GetString("ErrMessage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   平均値 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EX_AVERAGE_KEY_STRING {
            get {
                return ResourceManager.GetString("EX_AVERAGE_KEY_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測開始/停止 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EX_START_STOP_KEY_STRING {
            get {
                return ResourceManager.GetString("EX_START_STOP_KEY_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾄﾘｶﾞ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EX_TRIGGER_KEY_STRING {
            get {
                return ResourceManager.GetString("EX_TRIGGER_KEY_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在の接続タイプは に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_ITEM_STR1 {
            get {
                return ResourceManager.GetString("FILE_ITEM_STR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在の計測状態は に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_ITEM_STR2 {
            get {
                return ResourceManager.GetString("FILE_ITEM_STR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   センサ使用数は に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_ITEM_STR3 {
            get {
                return ResourceManager.GetString("FILE_ITEM_STR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   4デバイス接続で起動しています。
        ///
        ///しばらくお待ちください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_KEY_STR1 {
            get {
                return ResourceManager.GetString("FILE_KEY_STR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大気圧補正計算中
        ///
        ///しばらくお待ちください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_KEY_STR2 {
            get {
                return ResourceManager.GetString("FILE_KEY_STR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測データ保存中
        ///
        ///しばらくお待ちください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_KEY_STR3 {
            get {
                return ResourceManager.GetString("FILE_KEY_STR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測したデータを1つにまとめて保存
        ///
        ///しばらくお待ちください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_KEY_STR4 {
            get {
                return ResourceManager.GetString("FILE_KEY_STR4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定条件保存中
        ///
        ///しばらくお待ちください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_KEY_STR5 {
            get {
                return ResourceManager.GetString("FILE_KEY_STR5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   変更した計測条件を保存中
        ///
        ///しばらくお待ちください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_KEY_STR8 {
            get {
                return ResourceManager.GetString("FILE_KEY_STR8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾌｧｲﾙ転送中
        ///
        ///しばらくお待ちください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FILE_KEY_STR9 {
            get {
                return ResourceManager.GetString("FILE_KEY_STR9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH1 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME01 {
            get {
                return ResourceManager.GetString("HUB_NAME01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH1 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME01_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME01_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH1 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME01_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME01_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh1 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME01_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME01_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH2 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME02 {
            get {
                return ResourceManager.GetString("HUB_NAME02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH2 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME02_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME02_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH2 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME02_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME02_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh2 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME02_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME02_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH3 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME03 {
            get {
                return ResourceManager.GetString("HUB_NAME03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH3 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME03_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME03_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH3 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME03_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME03_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh3 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME03_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME03_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH4 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME04 {
            get {
                return ResourceManager.GetString("HUB_NAME04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH4 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME04_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME04_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH4 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME04_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME04_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh4 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME04_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME04_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH5 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME05 {
            get {
                return ResourceManager.GetString("HUB_NAME05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH5 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME05_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME05_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH5 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME05_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME05_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh5 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME05_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME05_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH6 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME06 {
            get {
                return ResourceManager.GetString("HUB_NAME06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH6 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME06_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME06_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH6 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME06_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME06_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh6 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME06_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME06_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH7 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME07 {
            get {
                return ResourceManager.GetString("HUB_NAME07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH7 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME07_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME07_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH7 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME07_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME07_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh7 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME07_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME07_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH8 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME08 {
            get {
                return ResourceManager.GetString("HUB_NAME08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH8 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME08_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME08_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH8 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME08_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME08_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh8 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME08_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME08_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH9 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME09 {
            get {
                return ResourceManager.GetString("HUB_NAME09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH9 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME09_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME09_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH9 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME09_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME09_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh9 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME09_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME09_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH10 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME10 {
            get {
                return ResourceManager.GetString("HUB_NAME10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH10 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME10_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME10_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH10 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME10_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME10_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh10 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME10_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME10_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH11 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME11 {
            get {
                return ResourceManager.GetString("HUB_NAME11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH11 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME11_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME11_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH11 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME11_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME11_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh11 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME11_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME11_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH12 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME12 {
            get {
                return ResourceManager.GetString("HUB_NAME12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCH12 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME12_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME12_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH12 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME12_SPACE {
            get {
                return ResourceManager.GetString("HUB_NAME12_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   芯出しCh12 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_NAME12_SPACE_ANALOG {
            get {
                return ResourceManager.GetString("HUB_NAME12_SPACE_ANALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   電圧ﾄﾘｶﾞ to START に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_VTH_STRING1 {
            get {
                return ResourceManager.GetString("HUB_VTH_STRING1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   電圧ﾄﾘｶﾞ stop に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_VTH_STRING2 {
            get {
                return ResourceManager.GetString("HUB_VTH_STRING2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   早送り時 to START に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HUB_VTH_STRING3 {
            get {
                return ResourceManager.GetString("HUB_VTH_STRING3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   icon_combo_down_1_5x に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap icon_combo_down_1_5x {
            get {
                object obj = ResourceManager.GetObject("icon_combo_down_1_5x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   icon_combo_up_1_5x に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap icon_combo_up_1_5x {
            get {
                object obj = ResourceManager.GetObject("icon_combo_up_1_5x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   入力設定 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string INPUT_CH_SETTING {
            get {
                return ResourceManager.GetString("INPUT_CH_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AD同期-CB720 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_CB720 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_CB720", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定クリア-CB730 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_CB730 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_CB730", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定取り込み-CB750 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_CB750 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_CB750", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定選択-CB770 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_CB770 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_CB770", resourceCulture);
            }
        }
        
        /// <summary>
        ///   有効-CB775 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_CB775 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_CB775", resourceCulture);
            }
        }

        /// <summary>
        ///   環境設定-KEY770 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_KEY770 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_KEY770", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定完了しました-KEY791 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_KEY791 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_KEY791", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリアしました-KEY792 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_KEY792 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_KEY792", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択-KEY796 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_KEY796 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_KEY796", resourceCulture);
            }
        }

        /// <summary>
        ///   設定項目-LB710 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB710 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB710", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同期信号-LB721 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB721 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB721", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IPアドレス-LB740 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB740 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB740", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ｾﾞﾛﾈｯﾄﾜｰｸ-LB741 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB741 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB741", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ｻﾌﾞﾈｯﾄﾜｰｸ-LB742 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB742 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB742", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続設定-LB760 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB760 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB760", resourceCulture);
            }
        }
        
        /// <summary>
        ///   【入力】-LB762 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB762 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB762", resourceCulture);
            }
        }
        
        /// <summary>
        ///   【出力】-LB764 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB764 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB764", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CB No-LB770 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB770 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB770", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CH No-LB772 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB772 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB772", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HUB-LB773 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB773 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB773", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定-LB775 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB775 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB775", resourceCulture);
            }
        }
        
        /// <summary>
        ///   解除-LB776 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_LB776 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_LB776", resourceCulture);
            }
        }
        
        /// <summary>
        ///   USBﾒﾓﾘ-RB710 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_RB710 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_RB710", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内蔵ｲﾝﾀｰﾌｪｰｽ-RB711 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_RB711 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_RB711", resourceCulture);
            }
        }
        
        /// <summary>
        ///   外部ｲﾝﾀｰﾌｪｰｽ-RB712 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_RB712 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_RB712", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LAN-RB760 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_RB760 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_RB760", resourceCulture);
            }
        }
        
        /// <summary>
        ///   RS232C-RB761 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KANKYOU_SETTEI_RB761 {
            get {
                return ResourceManager.GetString("KANKYOU_SETTEI_RB761", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾘﾝｸﾎﾟｰﾄ セットを保存する  に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_CHK506 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_CHK506", resourceCulture);
            }
        }
        
        /// <summary>
        ///   条件ｾｯﾄ から平均化数をセットする に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_CHK507 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_CHK507", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信速度の自動認識 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_CHK508 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_CHK508", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度補正 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_CHK540 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_CHK540", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定条件ｾｯﾄ保存ｷｰ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_KEY521 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_KEY521", resourceCulture);
            }
        }
        
        /// <summary>
        ///   条件ｾｯﾄ読込ｷｰ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_KEY522 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_KEY522", resourceCulture);
            }
        }
        
        /// <summary>
        ///   RPM-LABEL534 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL534 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL534", resourceCulture);
            }
        }
        
        /// <summary>
        ///   kg/m³-LABEL535 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL535 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL535", resourceCulture);
            }
        }
        
        /// <summary>
        ///   6400 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL538 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL538", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MPa-LABEL539 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL539 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL539", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEC-LABEL580 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL580 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL580", resourceCulture);
            }
        }
        
        /// <summary>
        ///   何分毎-LABEL581 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL581 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL581", resourceCulture);
            }
        }
        
        /// <summary>
        ///   平　均-LABEL582 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL582 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL582", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回数-LABEL583 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL583 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL583", resourceCulture);
            }
        }
        
        /// <summary>
        ///   個-LABEL584 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL584 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL584", resourceCulture);
            }
        }
        
        /// <summary>
        ///   個-LABEL585 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string KEISOKU_SETTEI_LABEL585 {
            get {
                return ResourceManager.GetString("KEISOKU_SETTEI_LABEL585", resourceCulture);
            }
        }
        
        /// <summary>
        ///   light_na に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap light_na {
            get {
                object obj = ResourceManager.GetObject("light_na", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   light_ng に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap light_ng {
            get {
                object obj = ResourceManager.GetObject("light_ng", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   light_ok に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap light_ok {
            get {
                object obj = ResourceManager.GetObject("light_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   logo に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap logo {
            get {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   いいえ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MBOX_KEY_STRING_NO {
            get {
                return ResourceManager.GetString("MBOX_KEY_STRING_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はい に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MBOX_KEY_STRING_YES {
            get {
                return ResourceManager.GetString("MBOX_KEY_STRING_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///  IRセンサユニットに類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeasureStrBase {
            get {
                return ResourceManager.GetString("MeasureStrBase", resourceCulture);
            }
        }
        
        /// <summary>
        /// H に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeasureStrH {
            get {
                return ResourceManager.GetString("MeasureStrH", resourceCulture);
            }
        }
        
        /// <summary>
        /// 温度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeasureStrT11 {
            get {
                return ResourceManager.GetString("MeasureStrT11", resourceCulture);
            }
        }
        
        /// <summary>
        /// 不使用 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeasureStrT12 {
            get {
                return ResourceManager.GetString("MeasureStrT12", resourceCulture);
            }
        }
        
        /// <summary>
        /// 風速V に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeasureStrV11 {
            get {
                return ResourceManager.GetString("MeasureStrV11", resourceCulture);
            }
        }
        
        /// <summary>
        /// 風速V に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeasureStrV12 {
            get {
                return ResourceManager.GetString("MeasureStrV12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ハブの電流が測定上限を超えています に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_Current_OverLoad1 {
            get {
                return ResourceManager.GetString("MessageBox_Current_OverLoad1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データが上書きされます に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_DoubleChk1 {
            get {
                return ResourceManager.GetString("MessageBox_DoubleChk1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測ﾌｧｲﾙは上書きされます、よろしいですか。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_DoubleDel1 {
            get {
                return ResourceManager.GetString("MessageBox_DoubleDel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アプリケーションを終了しますか？ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_End1 {
            get {
                return ResourceManager.GetString("MessageBox_End1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   失敗したファイルがあります に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_FailFailDel1 {
            get {
                return ResourceManager.GetString("MessageBox_FailFailDel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したファイルを削除してよろしいですか? に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_FailFailDel2 {
            get {
                return ResourceManager.GetString("MessageBox_FailFailDel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} ｺｰﾄﾞが選択ﾌｧｲﾙに無い為、同じﾌｫﾙﾀﾞに転送されました に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_FileMoveCopy1 {
            get {
                return ResourceManager.GetString("MessageBox_FileMoveCopy1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大気圧補正を行うために上部HUB IDを記録する必要があります。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_Hozon1 {
            get {
                return ResourceManager.GetString("MessageBox_Hozon1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最低,1個以上のHUBが必要です に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_NoneHUB1 {
            get {
                return ResourceManager.GetString("MessageBox_NoneHUB1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   USBﾒﾓﾘが見つからない に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_NonUSBmemory1 {
            get {
                return ResourceManager.GetString("MessageBox_NonUSBmemory1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測動作中でないと測定条件が変わりません に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_NotMsr1 {
            get {
                return ResourceManager.GetString("MessageBox_NotMsr1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測動作中でないと計測できません に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_NotMsr2 {
            get {
                return ResourceManager.GetString("MessageBox_NotMsr2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データの読み込みに失敗しました。
        ///
        /// 原因【1】転送が失敗している
        /// 原因【2】転送したファイルに上部HUB IDが記録されていない に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_NotRead1 {
            get {
                return ResourceManager.GetString("MessageBox_NotRead1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測データを保存しますか？ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_NotSave1 {
            get {
                return ResourceManager.GetString("MessageBox_NotSave1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測動作中にｾｯﾄｱｯﾌﾟは行えません に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_NotStart1 {
            get {
                return ResourceManager.GetString("MessageBox_NotStart1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再起動してください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_ReBoot1 {
            get {
                return ResourceManager.GetString("MessageBox_ReBoot1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボリュームラベルが記録されていません に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_SD_VOL1 {
            get {
                return ResourceManager.GetString("MessageBox_SD_VOL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値の入力が不正です に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_SerialInput1 {
            get {
                return ResourceManager.GetString("MessageBox_SerialInput1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   センサ No エラー に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_Title1 {
            get {
                return ResourceManager.GetString("MessageBox_Title1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定ＸＭＬファイルを選択してください に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_XmlSelect1 {
            get {
                return ResourceManager.GetString("MessageBox_XmlSelect1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データを取込むことができません に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBox_Ymikomi1 {
            get {
                return ResourceManager.GetString("MessageBox_Ymikomi1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾊﾟﾈﾙOFF に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PANEL_OFF_BTN_STR {
            get {
                return ResourceManager.GetString("PANEL_OFF_BTN_STR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続ｾﾝｻが最大数接続されています に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING_OTH1 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING_OTH1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続ｾﾝｻに初期化が失敗したセンサがあります に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING_OTH2 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING_OTH2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続ｾﾝｻの機差情報のﾘｾｯﾄに失敗 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING_OTH3 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING_OTH3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続ｾﾝｻのHUB番号に重複がある に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING_OTH4 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING_OTH4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続に失敗したHUBがあります に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING_OTH5 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING_OTH5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   電流ｵｰﾊﾞｰ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING1 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期化に失敗 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING2 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機差情報のﾘｾｯﾄに失敗 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING3 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HUB番号に重複がある に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING4 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続に失敗 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string PROBE_STATUS_STRING5 {
            get {
                return ResourceManager.GetString("PROBE_STATUS_STRING5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   REMOTE に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Remote_Btn {
            get {
                return ResourceManager.GetString("Remote_Btn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リモートモード実行中です に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Remote_Msg {
            get {
                return ResourceManager.GetString("Remote_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リモート に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Remote_Screen {
            get {
                return ResourceManager.GetString("Remote_Screen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾁｬﾝﾈﾙ当たりの計測ﾃﾞｰﾀ最大数は14533件迄です。 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Sampling_OverCount1 {
            get {
                return ResourceManager.GetString("Sampling_OverCount1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サンプリング数：に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Sampling_OverCount2 {
            get {
                return ResourceManager.GetString("Sampling_OverCount2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ｸﾞﾙｰﾌﾟﾂﾘｰ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_GROUP_STR {
            get {
                return ResourceManager.GetString("SETUZOKU_GROUP_STR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切替 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_GroupTreeDispBtn {
            get {
                return ResourceManager.GetString("SETUZOKU_GroupTreeDispBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ｸﾞﾙｰﾌﾟ 登録・変更 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_KEY391 {
            get {
                return ResourceManager.GetString("SETUZOKU_KEY391", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ｸﾞﾙｰﾌﾟ 解除・削除 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_KEY392 {
            get {
                return ResourceManager.GetString("SETUZOKU_KEY392", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続情報-LB310 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_SUB_LB310 {
            get {
                return ResourceManager.GetString("SETUZOKU_SUB_LB310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   緑-LB311 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_SUB_LB311 {
            get {
                return ResourceManager.GetString("SETUZOKU_SUB_LB311", resourceCulture);
            }
        }
        
        /// <summary>
        ///   黄-LB312 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_SUB_LB312 {
            get {
                return ResourceManager.GetString("SETUZOKU_SUB_LB312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   赤-LB313 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SETUZOKU_SUB_LB313 {
            get {
                return ResourceManager.GetString("SETUZOKU_SUB_LB313", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測中 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STATUS_RUN_STR {
            get {
                return ResourceManager.GetString("STATUS_RUN_STR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測停止 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STATUS_STOP_STR {
            get {
                return ResourceManager.GetString("STATUS_STOP_STR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   口外妙心 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_APL_NAME {
            get {
                return ResourceManager.GetString("STR_APL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   口外妙心 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_APL_NAME1595 {
            get {
                return ResourceManager.GetString("STR_APL_NAME1595", resourceCulture);
            }
        }
        
        /// <summary>
        ///   口外妙心 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_APL_NAME1596 {
            get {
                return ResourceManager.GetString("STR_APL_NAME1596", resourceCulture);
            }
        }
        
        /// <summary>
        ///   平均値 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_AVERAGE {
            get {
                return ResourceManager.GetString("STR_AVERAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   会社名を表す System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_COMPANY_NAME {
            get {
                return ResourceManager.GetString("STR_COMPANY_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カウント数 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_COUNT {
            get {
                return ResourceManager.GetString("STR_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_DAY {
            get {
                return ResourceManager.GetString("STR_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   H に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_H {
            get {
                return ResourceManager.GetString("STR_H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_HOUR {
            get {
                return ResourceManager.GetString("STR_HOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_MIN {
            get {
                return ResourceManager.GetString("STR_MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   月 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_MONTH {
            get {
                return ResourceManager.GetString("STR_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   秒 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_SEC {
            get {
                return ResourceManager.GetString("STR_SEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_T {
            get {
                return ResourceManager.GetString("STR_T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   風速 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_V {
            get {
                return ResourceManager.GetString("STR_V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   年 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR_YEAR {
            get {
                return ResourceManager.GetString("STR_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   switch_off に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap switch_off {
            get {
                object obj = ResourceManager.GetObject("switch_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   switch_on に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap switch_on {
            get {
                object obj = ResourceManager.GetObject("switch_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   switch_short_off に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap switch_short_off {
            get {
                object obj = ResourceManager.GetObject("switch_short_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   switch_short_on に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap switch_short_on {
            get {
                object obj = ResourceManager.GetObject("switch_short_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   sync に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap sync {
            get {
                object obj = ResourceManager.GetObject("sync", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   sync2 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap sync2 {
            get {
                object obj = ResourceManager.GetObject("sync2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_analogue に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_analogue {
            get {
                object obj = ResourceManager.GetObject("tab_analogue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_analogue_s に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_analogue_s {
            get {
                object obj = ResourceManager.GetObject("tab_analogue_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_connection に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_connection {
            get {
                object obj = ResourceManager.GetObject("tab_connection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_connection_s に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_connection_s {
            get {
                object obj = ResourceManager.GetObject("tab_connection_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_environment に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_environment {
            get {
                object obj = ResourceManager.GetObject("tab_environment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_environment_s に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_environment_s {
            get {
                object obj = ResourceManager.GetObject("tab_environment_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_file に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_file {
            get {
                object obj = ResourceManager.GetObject("tab_file", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_file_s に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_file_s {
            get {
                object obj = ResourceManager.GetObject("tab_file_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_graph に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_graph {
            get {
                object obj = ResourceManager.GetObject("tab_graph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_graph_s に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_graph_s {
            get {
                object obj = ResourceManager.GetObject("tab_graph_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   測定結果 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING1 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定グラフ に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING2 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測ﾌｧｲﾙ―覧 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING3 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測条件 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING4 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING5 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アナログ設定 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING6 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続情報 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING7 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   センサ機差測定 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING8 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大気圧補正値取得 に類似した System.String 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TAB_KIND_STRING9 {
            get {
                return ResourceManager.GetString("TAB_KIND_STRING9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   tab_measurement に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_measurement {
            get {
                object obj = ResourceManager.GetObject("tab_measurement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_measurement_s に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_measurement_s {
            get {
                object obj = ResourceManager.GetObject("tab_measurement_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_measurementSet に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_measurementSet {
            get {
                object obj = ResourceManager.GetObject("tab_measurementSet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   tab_measurementSet_s に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tab_measurementSet_s {
            get {
                object obj = ResourceManager.GetObject("tab_measurementSet_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   WiFiLevel0 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap WiFiLevel0 {
            get {
                object obj = ResourceManager.GetObject("WiFiLevel0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   WiFiLevel1 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap WiFiLevel1 {
            get {
                object obj = ResourceManager.GetObject("WiFiLevel1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   WiFiLevel2 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap WiFiLevel2 {
            get {
                object obj = ResourceManager.GetObject("WiFiLevel2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   WiFiLevel3 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap WiFiLevel3 {
            get {
                object obj = ResourceManager.GetObject("WiFiLevel3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   WiFiLevel4 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap WiFiLevel4 {
            get {
                object obj = ResourceManager.GetObject("WiFiLevel4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   WiFiLevel5 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap WiFiLevel5 {
            get {
                object obj = ResourceManager.GetObject("WiFiLevel5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
