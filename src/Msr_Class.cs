/*
 * Holds the measurement screen's selection state, a running flag and the selected channel, Hub and
 * analog output numbers, which start at -1 until Init sets them to 0. It also offers two text
 * helpers for serial port traffic: ControlCodeToMark turns control characters into readable tags,
 * and ExtractStrList splits raw received text into its non-empty lines.
 */
using System.Collections.Generic;


namespace MultiChAnemo1
{
    /// <summary>
    /// メインメニューの測定設定と測定（カウント）処理のクラス
    /// </summary>
    public class Msr_Class
    {
        /// <summary>
        /// 測定処理中かどうかを表すフラグ
        /// </summary>
        public bool DuringFlag = false;

        /// <summary>
        /// 表示中のチャンネルの番号
        /// </summary>
        public int SelectChNo = -1;

        /// <summary>
        /// 表示中のHubユニットの番号
        /// </summary>
        public int SelectHubNo = -1;

        /// <summary>
        /// 表示中のAnalog出力の番号
        /// </summary>
        public int SelectAnalogNo = -1;


        /// <summary>
        /// メインメニューの測定設定と測定（カウント）処理の初期化
        /// </summary>
        public Msr_Class()
        {
        }

        ~Msr_Class()
        {
        }

        /// <summary>
        /// 変数の初期化をメイン以外でも行えるメソッド
        /// </summary>
        public void Init()
        {
            DuringFlag = false;		//測定中なら真、そうでなければ偽

            // Init moves all three selections from their initial -1 to 0, the first page.
            SelectChNo = 0;		//表示ページの先頭チャンネル
            SelectHubNo = 0;    //Hubユニットを表示ページの先頭にセット
            SelectAnalogNo = 0;  //Analog出力を表示ページの先頭にセット
        }

        /// <summary>
        /// 制御コードを"<CR>"のような文字列に変更して、変換した文字列を返す
        /// </summary>
        /// <param name="s">制御コードを含む文字列</param>
        /// <returns>制御コードを文字列で表現した文字列</returns>
        public string ControlCodeToMark(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                // An empty result is returned only for null or empty input. A non-empty input
                // always appends at least one piece, so NewStr never stays null.
                return "";
            }

            string NewStr = null;

            for (int i = 0; i < s.Length; i++)
            {
                // Works one UTF-16 code unit at a time, so a surrogate pair is handled as two
                // separate characters.
                string Str1 = s.Substring(i, 1);

                switch (Str1)
                {
                    // For example, "A\r\n" becomes "A<CR><LF>".
                    case "\r":
                        NewStr += "<CR>";
                        break;

                    case "\n":
                        NewStr += "<LF>";
                        break;

                    case "\u001B":
                        NewStr += "<ESC>";
                        break;

                    case "\t":
                        NewStr += "<TAB>";
                        break;

                    default:

                        int keyValue;

                        keyValue = Str1[0];
                        // Characters inside the CONST.ASCII_CODE_TOP to ASCII_CODE_END range are
                        // copied as they are. Others become hex tags, and X2 is a minimum width,
                        // so 0x3042 prints as "<0x3042>".
                        if (keyValue >= CONST.ASCII_CODE_TOP && keyValue <= CONST.ASCII_CODE_END)
                        {
                            NewStr += Str1;
                        }
                        else
                        {
                            NewStr += string.Format("<0x{0:X2}>", keyValue);
                        }
                        break;
                }
            }

            return NewStr;
        }

        /// <summary>
        /// ComPortからの生の文字列を解析してComポートで受信したデータの感じの文字列にして返す
        /// </summary>
        /// <param name="s">ComPortからの生の文字列</param>
        /// <returns>解析、分割した文字列のリスト</returns>
        public List<string> ExtractStrList(string s)
        {
            List<string> ListStr = new List<string>();

            if (string.IsNullOrEmpty(s))
            {
                return ListStr;
            }

            char[] delimiter = new char[] { '\r', '\n' };
            // Splitting on each of CR and LF separately leaves an empty piece inside every CRLF
            // pair. The check below drops those pieces, so "OK\r\nERR\r\n" yields just "OK" and
            // "ERR".
            string[] split = s.Split(delimiter);
            for (int i = 0; i < split.Length; i++)
            {
                // Reuses the parameter s as the loop variable. The original text is no longer
                // needed at this point.
                s = split[i];

                if (!string.IsNullOrEmpty(s))
                {
                    ListStr.Add(s);
                }
            }

            return ListStr;
        }
    }
}
