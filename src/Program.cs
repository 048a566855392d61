/*
 * Starts the program by running the message loop of a SpoonAlarmHome form until that form closes.
 */
using System.Windows.Forms;

namespace SpoonAlarm
{
    static class Program
    {
        static void Main()
        {
            Application.Run(new SpoonAlarmHome());
        }
    }
}
