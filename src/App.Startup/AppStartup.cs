/*
 * Runs the Windows Forms application as a single instance, guarded by a named mutex whose name
 * comes from the string table. The first instance recalculates its directories and shows a message
 * if the backup working folder cannot be initialised, but it still opens the main form. It
 * releases the mutex once that form closes, while a later instance only shows a warning.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Commun;
using System.Threading;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.UI.WinForm;
using StringLookup;

namespace App.Startup
{
    static class AppStartup
    {
        /// <summary>
        /// Démarrage du projet
        /// </summary>
        [STAThread]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Main()
        {
            // Pour la gestion des mutex
            bool createdNew;
            string nomApplication = StringTable.GetString(2228);
            // The mutex is requested as initially owned, so createdNew comes back false when
            // another process already holds a mutex of this name.
            Mutex mutex = new Mutex(true, nomApplication, out createdNew);

            if (createdNew)
            {
                // Gestion de l'initialisation des répertoires
                PathRegistry.RecalculeRepertoire();
                if (!Moteur.InitialiseRepTravailSvg())
                {
                    MessageBox.Show(StringTable.GetString(2312));
                }

                Application.Run(new frTraitement());
                mutex.ReleaseMutex();
            }
            else
            {
                MessageBox.Show(StringTable.GetString(2394), StringTable.GetString(2484),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
    }
}
