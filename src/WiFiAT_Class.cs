/*
 * Parses a host's own address, subnet mask and gateway from colon-separated text into string and
 * IPAddress fields. It also counts devices on the local network whose MAC begins with a fixed
 * three-byte prefix. The count comes from an ARP sweep over the last octet of a given address. The
 * constructor fills fixed lookup string tables and creates the empty lists and the lock object
 * used with them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using static MultiChAnemo1.BaseForm;

namespace MultiChAnemo1
{
    public class WiFiAT_Class
    {
        public BaseForm Form1Obj;

        public List<Struct_ClientInfo> ListClientInfo;

        public string DHCP_OwnIpAddressStr;     //IPアドレス文字列
        public string DHCP_SubNetAddressStr;     //サブネットマスク文字列
        public string DHCP_GatewayAddressStr;     //ゲートウエイアドレス文字列
        public System.Net.IPAddress DHCP_OwnIpAddress;       //IPアドレス
        public System.Net.IPAddress DHCP_SubNetAddress;       //サブネットマスク
        public System.Net.IPAddress DHCP_GatewayAddress;       //ゲートウエイアドレス
        /// <summary>
        /// Expects at least three colon-separated fields: own address, subnet mask and gateway.
        /// Fields beyond the third are ignored, and each field is trimmed before IPAddress.Parse.
        /// Returns false for null or empty input, fewer than three fields, or any parse failure. On
        /// a parse failure the string fields, and any addresses parsed before the failing one, keep
        /// their new values.
        /// </summary>
        public bool GetContainIPstrFromAP(string StrFromAP)
        {
            if (string.IsNullOrEmpty(StrFromAP) == true)
                return false;

            string[] sep = new string[] { ":" };

            string[] AryPacketFromAP = StrFromAP.Split(sep, StringSplitOptions.None);

            if (AryPacketFromAP.Length < 3)
            {
                return false;
            }

            try
            {
                DHCP_OwnIpAddressStr = AryPacketFromAP[0].Trim();
                DHCP_SubNetAddressStr = AryPacketFromAP[1].Trim();
                DHCP_GatewayAddressStr = AryPacketFromAP[2].Trim();

                DHCP_OwnIpAddress = System.Net.IPAddress.Parse(DHCP_OwnIpAddressStr);
                DHCP_SubNetAddress = System.Net.IPAddress.Parse(DHCP_SubNetAddressStr);
                DHCP_GatewayAddress = System.Net.IPAddress.Parse(DHCP_GatewayAddressStr);
            }
            catch (Exception exception)
            {
                return false;
            }

            return true;
        }

        //コンストラクタ
        public WiFiAT_Class()
        {
            // 22 marks, each made of ESC, 'Z' and one character from 0–9, A–F or a–f, in that
            // order.
            ListDataHandlingMark = new List<string>();
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "0");       //{ESC}Z0
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "1");       //{ESC}Z1
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "2");       //{ESC}Z2
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "3");       //{ESC}Z3
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "4");       //{ESC}Z4
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "5");       //{ESC}Z5
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "6");       //{ESC}Z6
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "7");       //{ESC}Z7
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "8");       //{ESC}Z8
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "9");       //{ESC}Z9
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "A");       //{ESC}ZA
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "B");       //{ESC}ZB
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "C");       //{ESC}ZC
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "D");       //{ESC}ZD
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "E");       //{ESC}ZE
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "F");       //{ESC}ZF
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "a");       //{ESC}Za
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "b");       //{ESC}Zb
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "c");       //{ESC}Zc
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "d");       //{ESC}Zd
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "e");       //{ESC}Ze
            ListDataHandlingMark.Add("" + (char)0x1B + "" + (char)'Z' + "f");       //{ESC}Zf


            ListClientInfo = new List<Struct_ClientInfo>();

            DHCP_OwnIpAddressStr = "";
            DHCP_SubNetAddressStr = "";
            DHCP_GatewayAddressStr = "";



            // Each prefix is one character followed by a tab, in character order, so
            // ListStartStrCID1[3] holds 3 and a tab.
            ListStartStrCID1 = new List<string>();
            ListStartStrCID1.Add("0\t");
            ListStartStrCID1.Add("1\t");
            ListStartStrCID1.Add("2\t");
            ListStartStrCID1.Add("3\t");
            ListStartStrCID1.Add("4\t");
            ListStartStrCID1.Add("5\t");
            ListStartStrCID1.Add("6\t");
            ListStartStrCID1.Add("7\t");
            ListStartStrCID1.Add("8\t");
            ListStartStrCID1.Add("9\t");

            ListStartStrCID2 = new List<string>();
            ListStartStrCID2.Add("a\t");
            ListStartStrCID2.Add("b\t");
            ListStartStrCID2.Add("c\t");
            ListStartStrCID2.Add("d\t");
            ListStartStrCID2.Add("e\t");
            ListStartStrCID2.Add("f\t");

            ListStartStrCID3 = new List<string>();
            ListStartStrCID3.Add("A\t");
            ListStartStrCID3.Add("B\t");
            ListStartStrCID3.Add("C\t");
            ListStartStrCID3.Add("D\t");
            ListStartStrCID3.Add("E\t");
            ListStartStrCID3.Add("F\t");

            ListInfoCID = new List<StructInfoCID>();

            LockInfoCID = new object();
        }




        /// <summary>
        /// Keeps the first three bytes of OwnIpAddressStr and walks the last octet from 1 to 255,
        /// skipping the own address. It sends an ARP request to each address through
        /// GetMacAddr_SendARP. A reply (return 0) whose first three MAC bytes equal the constant
        /// prefix counts as a hit, and the sweep stops once hits reach SearchUnitVol. It returns
        /// false only when the own address fails to parse; finding fewer devices still returns
        /// true.
        /// </summary>
        public bool StartUpClientIP_SearchARP(string OwnIpAddressStr, int SearchUnitVol)
        {
            IPEndPoint ownIpEp;

            try
            {
                ownIpEp =
                    new IPEndPoint(System.Net.IPAddress.Parse(OwnIpAddressStr), IPEndPoint.MinPort);    //ここまで自IPアドレス記録
            }
            catch (Exception e)
            {
                return false;
            }


            // Each candidate address is built by changing byte 3; the subnet mask is not
            // consulted.
            var ownBytes = ownIpEp.Address.GetAddressBytes();
            int UnitSearch = 0;
            for (var i = 1; i < 256; ++i)
            {
                ownBytes[3] = (byte)(i & 0xFF);
                var ip = new System.Net.IPAddress(ownBytes);
                if (ownIpEp.Address.Equals(ip) == false)
                {
                    //自身のIPと、引数のIPが異なる場合

                    byte[] MacAddr = new byte[6];

                    int Ret = BaseUnit1.Form1Obj.GetMacAddr_SendARP(ip, ref MacAddr);

                    if (Ret == 0)
                    {
                        if ((MacAddr[0] == CONST.DeltaElectronicsMAC[0]) && (MacAddr[1] == CONST.DeltaElectronicsMAC[1]) && (MacAddr[2] == CONST.DeltaElectronicsMAC[2]))
                        {

                            //デルタ電子にヒット

                            UnitSearch++;             //ヒット数カウント
                        }


                        // Checked only after a successful ARP reply, so with SearchUnitVol 0 or
                        // less the sweep ends at the first reply from any device.
                        if (UnitSearch >= SearchUnitVol)
                        {
                            break;
                        }
                    }

                }

            }

            return true;
        }





        private List<string> ListDataHandlingMark;





        /// <summary>
        /// Starts at the character code of '0', which is 48.
        /// </summary>
        private int FreeCnt = (int)'0';

        public List<string> ListStartStrCID1;         //スタッタスの先頭キーワードと値1
        public List<string> ListStartStrCID2;         //スタッタスの先頭キーワードと値2
        public List<string> ListStartStrCID3;         //スタッタスの先頭キーワードと値3



        /// <summary>
        /// The constructor creates this list empty, together with LockInfoCID, a separate object
        /// for use with lock.
        /// </summary>
        public List<StructInfoCID> ListInfoCID;     //コマンド MID7111のパケットと設定値はリストで保持

        public object LockInfoCID;


    }
}
