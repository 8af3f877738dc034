using System.Collections.Generic;
using System.Globalization;
using ForexSimulatorMT5.installer;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5
{
    internal static class Program
    {
        /// <summary>
        /// The terminal folders ticked on the installer's search page, for its install page.
        /// </summary>
        public static List<Mql5Folder> selectedFolders = new List<Mql5Folder>();

        /// <summary>
        /// The terminal's add-on starts the program as
        /// Simulator.exe &lt;pipeName&gt; &lt;accountNumber&gt; &lt;rootMt4Hwnd&gt; &lt;commonDataFolderPath&gt;.
        /// Started without them (by the user), the program runs its installer.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length >= 4)
            {
                GlobalSettings gs = GlobalSettings.Instance;
                gs.pipeName = args[0];
                gs.accountNumber = long.Parse(args[1], CultureInfo.InvariantCulture);
                gs.rootMt4Hwnd = int.Parse(args[2], CultureInfo.InvariantCulture);
                gs.commonDataFolderPath = args[3];

                Application.Run(new StartingWindow());
            }
            else
            {
                Application.Run(new InstallerWindow());
            }
        }
    }
}
