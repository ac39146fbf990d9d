using System;
using System.Windows.Forms;

namespace ConID1356
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ConIDHFForm());
        }
    }
}
