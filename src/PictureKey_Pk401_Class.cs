/*
 * Uses PictureKey_Class behavior unchanged and adds nothing of its own.
 */
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public class PictureKey_Pk401_Class : PictureKey_Class
    {
    }
}
