/*
 * Overrides DispRefExternal with an empty body, so presses of this key trigger no extra display
 * action.
 */
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public class PictureKey_Pk209_Class : PictureKey_Class
    {
        /// <summary>
        /// PictureKey_ClassのDispRefExternal関数を書き換え（処理なし）
        /// </summary>
        public override void DispRefExternal(uint Cnt, object sender)
        {
        }
    }
}
