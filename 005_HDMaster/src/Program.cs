using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("HDMaster.Tests")]

namespace HDMaster
{
    internal static class Program
    {
        /// <summary>
        /// Visual styles come first: the first touch of HDMasterMainForm builds its static windows.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// The main window and every dialog read their texts from the HDMShare assembly's resource.
        /// </summary>
        internal static HDMasterMainForm CreateMainForm()
        {
            HDMasterMainForm.TranslatedResources = TranslatedTexts();
            return new HDMasterMainForm();
        }

        internal static ResourceManager TranslatedTexts()
        {
            return new ResourceManager("HDMShare.DLLTextResourceFile", typeof(HDMShare.Options).Assembly);
        }
    }
}
