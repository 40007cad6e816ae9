/*
 * A key type that adds nothing to PictureKey_Class.
 */
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public class PictureKey_Pk3031_Class : PictureKey_Class
    {
    }
}
