// Stand-in for the Microsoft.VisualBasic runtime assembly on this machine; not part of the product.
// Debian's Mono ships only the reference assembly (no DateAndTime at run time), and no served package has one.
// Only what the program uses: the setters of DateAndTime.Today / DateAndTime.TimeOfDay, which set the handheld's
// clock (tab 4, date / time save). This machine's clock is not changed: they write what would be set to stderr.
// stubs/os.sh builds it (mcs) and puts its folder on MONO_PATH; the program is still built against the
// framework's reference assembly.
using System;
using System.Reflection;

[assembly: AssemblyVersion("10.0.0.0")]

namespace Microsoft.VisualBasic
{
    public static class DateAndTime
    {
        public static DateTime Today
        {
            set { Console.Error.WriteLine("Microsoft.VisualBasic stand-in: DateAndTime.Today = {0:yyyy/MM/dd} (this machine's clock is left alone)", value); }
        }

        public static DateTime TimeOfDay
        {
            set { Console.Error.WriteLine("Microsoft.VisualBasic stand-in: DateAndTime.TimeOfDay = {0:HH:mm:ss} (this machine's clock is left alone)", value); }
        }
    }
}
