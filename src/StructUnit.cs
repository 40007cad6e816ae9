namespace MultiChAnemo1
{
    /// <summary>
    /// Index and number fields start at -1, UnitKind at NON_EXISTENT and RecvSpn at ENUM_MAX rather
    /// than 0, so a new unit is distinguishable from one whose index or number is 0. Flags without
    /// an initializer, such as RecvEndPointFlag and the send and receive request and complete
    /// flags, start false by C# default; Name starts empty, not null.
    /// </summary>
    public class StructUnit
    {
        /// <summary>
        /// 受信したユニットのリスト配列用のID番号
        /// </summary>
        public int ID_No = -1;

        /// <summary>
        /// G/JC／ｺｰｸﾄﾞ
        /// </summary>
        public int Group_JI_Code = -1;

        /// <summary>
        /// 受信したユニットの使用種別
        /// </summary>
        public UNIT_KIND_Enum UnitKind = UNIT_KIND_Enum.NON_EXISTENT;

        /// <summary>
        /// 接続しているのためのフラグ
        /// </summary>
        public bool ConnectFlag = false;

        /// <summary>
        /// シリアルポートが切り替えるまでたっているフラグ
        /// </summary>
        public bool RecvEndPointFlag;


        /// <summary>
        /// 受信したユニットのユニット番号
        /// </summary>
        public int UnitNo = -1;

        /// <summary>
        /// ユニットの計測ポイント
        /// </summary>
        public UnitInfoEnum UnitInfo;

        /// <summary>
        /// 受信したユニットのシリアル番号
        /// </summary>
        public int RecvSerialNo = -1;

        /// <summary>
        /// 受信したユニットのファームウェアバージョン
        /// </summary>
        public int RecvFirmwareVersion = -1;

        /// <summary>
        /// 受信したユニットの製番（ユニットの情報を保存しておくファイル名の一部に使っている）
        /// </summary>
        public string Name = "";


        /// <summary>
        /// 取り付けたプローブでの変換した値が使用可能か？
        /// </summary>
        public bool MissingOperationFlag;


        /// <summary>
        /// 本プログラムのPortNo
        /// </summary>
        public OcnPortNoEnum RecvSpn = OcnPortNoEnum.ENUM_MAX;

        /// <summary>
        /// Hubのｲﾝﾃﾞｯｸｽに対する山積み箇数
        /// </summary>
        public int MountainCnt = -1;


        /// <summary>
        /// Cidｺﾝﾊﾟｲﾙキーの値
        /// </summary>
        public int CidNo = -1;


        /// <summary>
        /// ユニットの種類が存在する個数分の配列に使用しているので、その配列の要素
        /// </summary>
        public int SendUnitNo = -1;

        /// <summary>
        /// 送信済み受信データが詰まらないためのリスト配列番号
        /// </summary>
        public int ListNo = -1;

        /// <summary>
        /// 送信リクエストがあり、送信を引き受けたのを送受信のやり取りで知っている時にたつフラグ
        /// </summary>
        public bool SendRequestFlag;

        /// <summary>
        /// 送信リクエストがあり、送信を引き受けたので、送信が行われた後にたつ送信完了のフラグ。
        /// </summary>
        public bool SendCompleteFlag;

        /// <summary>
        /// 受信リクエストがあり、受信を引き受けたかどうか
        /// </summary>
        public bool RecvRequestFlag;

        /// <summary>
        /// 受信リクエストがあり、受信を引き受けて、受信が完了したかどうか
        /// </summary>
        public bool RecvCompleteFlag;
    }
}
