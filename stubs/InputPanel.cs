// Stand-in for the Windows CE handheld's soft keyboard (SIP) positioning, built into the program on this machine;
// not part of the product. A desktop has no SIP, so there is nothing to move.
namespace MultiChAnemo1
{
    public class InputPanel
    {
        public void SetInputPanel(int X, int Y)
        {
        }
    }
}
