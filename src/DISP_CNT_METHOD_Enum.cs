/*
 * Defines the display count methods as bit flags. Each member except ENUM_MAX holds its own single
 * bit, from 1 to 8192, so members can be joined with | and tested with &.
 */
using System.Runtime.InteropServices;           // DllImport定数の表示に使用
using System.Threading;                         // Threadを扱うために必要

using System.Windows.Forms;                     // Paintイベントで使用

namespace MultiChAnemo1
{
//==============================================================================================================================================================
/* 表示カウント方式定義 *///======================================================================================================
public enum DISP_CNT_METHOD_Enum
{
    NORMAL          = 1 << 0,
    POWER10_MINUS_1 = 1 << 1,
    SECx1           = 1 << 2,
    SECx10          = 1 << 3,
    SECx100         = 1 << 4,
    SECx1000        = 1 << 5,
    MINUTE          = 1 << 6,
    HOUR            = 1 << 7,
    DAY             = 1 << 8,
    COUNTx1         = 1 << 9,
    COUNTx10        = 1 << 10,
    COUNTx100       = 1 << 11,
    COUNTx1000      = 1 << 12,
    MIN_MAX_STOP    = 1 << 13,
    /// <summary>
    /// ENUM_MAX is 0, the value with no bits set. It is not a member count, and an &amp; test
    /// against it always yields 0.
    /// </summary>
    ENUM_MAX        = 0,
};

}
