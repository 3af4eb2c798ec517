/*
 * Holds the program's folder paths as mutable static strings. A few fixed paths are rooted at the
 * executable's startup folder or at the user's roaming application-data folder. Many working
 * folders are built by appending a subfolder name and a trailing backslash to the working root
 * RepTravail. Field initializers run once, in declaration order, before RepTravail has any value,
 * so the working-folder fields start as relative names. Calling one of the RecalculeRepertoire
 * overloads sets the root and rebuilds every derived field, and code reading these paths relies on
 * that call having happened first.
 */
#pragma warning disable
using System;
using System.Windows.Forms;
namespace Quatevia.Pmsi.LamdaHad.Metier
{
    public class PathRegistry
    {
        /// <summary>
        /// Ends with a backslash, so Doc and the overloads' SystemFolder only need to append a
        /// folder name.
        /// </summary>
        public static string Demarrage = System.Windows.Forms.Application.StartupPath + "\\";
        public static string RepTravail;
        public static string RepSauvegarde;
        /// <summary>
        /// Has no trailing backslash, so the parameterless overload appends one when it uses this
        /// value as the working root.
        /// </summary>
        public static string AppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Quatevia_Limads";
        public static string SystemFolder = System.Windows.Forms.Application.StartupPath + "\\sys\\";
        /// <summary>
        /// Built only here, from the initial SystemFolder; no overload recomputes it, and none
        /// recomputes Doc either.
        /// </summary>
        public static string FormatFolder = SystemFolder + "fmt\\";
        public static string Doc = Demarrage + "doc\\";
        /// <summary>
        /// RepTravail is still null at this point, and concatenating null yields an empty string,
        /// so this field and those below hold relative values such as "Sauvegarde\" until an
        /// overload runs.
        /// </summary>
        public static string Sauvegarde = RepTravail + "Sauvegarde" + "\\";
        public static string DatabaseFolder = RepTravail + "BD" + "\\";
        public static string Export = RepTravail + "Export" + "\\";
        public static string Exporter = RepTravail + "Exporter" + "\\";
        public static string WorkspaceFolder = RepTravail + "wks\\";
        public static string Rapss = RepTravail + "rapss\\";
        public static string Log = RepTravail + "log\\";
        public static string EhpaFolder = RepTravail + "ehpa\\";
        public static string Sign = RepTravail + "sign" + "\\";
        /// <summary>
        /// At initialization RepTravail is null and WorkspaceFolder is "wks\", so this gives
        /// "wks\temp" with no trailing backslash; the overloads rebuild it with one.
        /// </summary>
        public static string WksTemp = RepTravail + WorkspaceFolder + "temp";
        public static string Tables = RepTravail + "Tables" + "\\";
        public static string SauvInArchive = RepTravail + "SauvIN" + "\\" + "Archive" + "\\";
        public static string SauvOutArchive = RepTravail + "SauvOUT" + "\\" + "Archive" + "\\";
        public static string SauvInMiseAjour = RepTravail + "SauvIN" + "\\" + "Mise A jour" + "\\";
        public static string SauvOutMiseAjour = RepTravail + "SauvOUT" + "\\" + "Mise A jour" + "\\";
        public static string BackupInPath = RepTravail + "SauvIN" + "\\";
        public static string SauvOut = RepTravail + "SauvOUT" + "\\";
        public static string FichCompOut = RepTravail + "FichCompOUT" + "\\";
        // Les noms des fichiers de déploiement en entrée et en sortie, dans le nom des archives PAPRICA
        public static string repDeploiementIn = "sif";
        public static string repDeploiementOut = "sof";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RecalculeRepertoire()
        {
            RepTravail = AppData + "\\";
            SystemFolder = Demarrage + "sys\\";
            Sauvegarde = RepTravail + "Sauvegarde" + "\\";
            DatabaseFolder = RepTravail + "BD" + "\\";
            Export = RepTravail + "Export" + "\\";
            Exporter = RepTravail + "Exporter" + "\\";
            Log = RepTravail + "log" + "\\";
            WorkspaceFolder = RepTravail + "wks" + "\\";
            Rapss = RepTravail + "rapss\\";
            EhpaFolder = RepTravail + "ehpa\\";
            // Must come after the WorkspaceFolder assignment because it reads the new value; with
            // root C:\W\ this yields C:\W\wks\temp\.
            WksTemp = WorkspaceFolder + "temp" + "\\";
            Sign = RepTravail + "sign" + "\\";
            Tables = RepTravail + "Tables" + "\\";
            SauvInArchive = RepTravail + "SauvIN" + "\\" + "Archive" + "\\";
            SauvOutArchive = RepTravail + "SauvOUT" + "\\" + "Archive" + "\\";
            SauvInMiseAjour = RepTravail + "SauvIN" + "\\" + "Mise A jour" + "\\";
            SauvOutMiseAjour = RepTravail + "SauvOUT" + "\\" + "Mise A jour" + "\\";
            BackupInPath = RepTravail + "SauvIN" + "\\";
            SauvOut = RepTravail + "SauvOUT" + "\\";
            FichCompOut = RepTravail + "FichCompOUT" + "\\";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RecalculeRepertoire(string monRepTravail)
        {
            // The argument is used as given with no separator added, so the caller must pass a
            // trailing backslash: "D:\Travail" would give DatabaseFolder "D:\TravailBD\".
            RepTravail = monRepTravail;
            SystemFolder = Demarrage + "sys\\";
            Sauvegarde = RepTravail + "Sauvegarde" + "\\";
            DatabaseFolder = RepTravail + "BD" + "\\";
            Export = RepTravail + "Export" + "\\";
            Exporter = RepTravail + "Exporter" + "\\";
            Log = RepTravail + "log" + "\\";
            WorkspaceFolder = RepTravail + "wks" + "\\";
            Rapss = RepTravail + "rapss\\";
            EhpaFolder = RepTravail + "ehpa\\";
            WksTemp = WorkspaceFolder + "temp" + "\\";
            Sign = RepTravail + "sign" + "\\";
            Tables = RepTravail + "Tables" + "\\";
            SauvInArchive = RepTravail + "SauvIN" + "\\" + "Archive" + "\\";
            SauvOutArchive = RepTravail + "SauvOUT" + "\\" + "Archive" + "\\";
            SauvInMiseAjour = RepTravail + "SauvIN" + "\\" + "Mise A jour" + "\\";
            SauvOutMiseAjour = RepTravail + "SauvOUT" + "\\" + "Mise A jour" + "\\";
            BackupInPath = RepTravail + "SauvIN" + "\\";
            SauvOut = RepTravail + "SauvOUT" + "\\";
            FichCompOut = RepTravail + "FichCompOUT" + "\\";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RecalculeRepertoire(string monRepTravail, string monRepSauvegarde)
        {
            RepTravail = monRepTravail;
            // Only this overload sets RepSauvegarde; the other two leave whatever value it already
            // had.
            RepSauvegarde = monRepSauvegarde;
            SystemFolder = Demarrage + "sys\\";
            // Only Sauvegarde moves to the second root, and the same trailing-backslash rule
            // applies to monRepSauvegarde; the SauvIN and SauvOUT folders below stay under
            // RepTravail.
            Sauvegarde = RepSauvegarde + "Sauvegarde" + "\\";
            DatabaseFolder = RepTravail + "BD" + "\\";
            Export = RepTravail + "Export" + "\\";
            Exporter = RepTravail + "Exporter" + "\\";
            Log = RepTravail + "log" + "\\";
            WorkspaceFolder = RepTravail + "wks" + "\\";
            Rapss = RepTravail + "rapss\\";
            EhpaFolder = RepTravail + "ehpa\\";
            WksTemp = WorkspaceFolder + "temp" + "\\";
            Sign = RepTravail + "sign" + "\\";
            Tables = RepTravail + "Tables" + "\\";
            SauvInArchive = RepTravail + "SauvIN" + "\\" + "Archive" + "\\";
            SauvOutArchive = RepTravail + "SauvOUT" + "\\" + "Archive" + "\\";
            SauvInMiseAjour = RepTravail + "SauvIN" + "\\" + "Mise A jour" + "\\";
            SauvOutMiseAjour = RepTravail + "SauvOUT" + "\\" + "Mise A jour" + "\\";
            BackupInPath = RepTravail + "SauvIN" + "\\";
            SauvOut = RepTravail + "SauvOUT" + "\\";
            FichCompOut = RepTravail + "FichCompOUT" + "\\";
        }
    }
}
