/*
 * Builds small text scripts in the workspace folder and runs a native routine from Trific.dll for
 * five kinds of files (Sta, Leg, Rapss, Ano and Med). Each public Sort method first calls its
 * private Write script method and only then calls RunTrific with a workspace path, so that order
 * must be kept. A zero errorSize from the native call counts as success; any other value, or any
 * exception, ends in a message box and a false result. The methods share no fields and read their
 * paths from PathRegistry.WorkspaceFolder and the Moteur output properties. SortLegFile also
 * copies the native output line by line, cutting a fixed prefix from each line.
 */
namespace FileExport
{
    using Quatevia.Pmsi.LamdaHad.Metier;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Has only static members and keeps no state of its own, so any call order is possible, but
    /// each script must be written before its native run.
    /// </summary>
    internal class ExportValidator
    {
        /// <summary>
        /// Binds the cdecl export named "trific" in Trific.dll; the path is marshalled as a
        /// null-terminated ANSI string, and the native code fills both out values, of which callers
        /// here only test errorSize.
        /// </summary>
        [DllImport("Trific.dll", EntryPoint = "trific", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Trific([MarshalAs(UnmanagedType.LPStr)] string path, out ulong fileSize, out ulong errorSize);

        /// <summary>
        /// Writes the Sta script, runs the native step and returns true only when the reported
        /// error size is zero; it shows a box itself on failure, so callers only need the bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SortStaFile()
        {
            bool result;
            ulong fileSize;
            ulong errorSize;
            string errorMessage = string.Empty;

            try
            {
                // WriteStaScript catches its own exceptions and returns normally, so if writing
                // fails the user sees that box and control still reaches RunTrific here.
                WriteStaScript();
                RunTrific(PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(48732), out fileSize, out errorSize);
                // Only errorSize decides the result; the int returned by RunTrific and the
                // fileSize value are not read.
                if (errorSize == 0ul)
                {
                    result = true;
                }
                else
                {
                    // A nonzero error size leaves the files as they are and returns false after
                    // the warning.
                    MessageBox.Show(StringLookup.StringTable.GetString(48766), StringLookup.StringTable.GetString(49078), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from RunTrific as well, for example DllNotFoundException or
                // EntryPointNotFoundException when the native library or its export cannot be
                // loaded; the text is a fixed table string, a blank line, then the exception
                // message.
                errorMessage = StringLookup.StringTable.GetString(49206);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(49384), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Creates or truncates the Sta script and writes six lines into it: input path, output
        /// path, a quoted line and three lines each carrying an integer literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteStaScript()
        {
            // Both start as null so the finally block closes only what was actually opened.
            FileStream scriptStream = null;
            StreamWriter scriptWriter = null;

            try
            {
                string scriptPath;
                string inputPath;
                string outputPath;
                string errorMessage;
                try
                {
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(49492);
                    // FileMode.Create truncates an existing script, so no lines from an earlier
                    // call survive.
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    // Encoding.Default is the system ANSI code page on .NET Framework, which
                    // matches the ANSI string the native call receives.
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(49526);
                    // The output path comes from Moteur rather than the workspace folder, so the
                    // result lands where other code reads it.
                    outputPath = Moteur.FichierStaAfter;
                    // Deleting the old output first means that, if the native step later writes
                    // nothing, no file from an earlier run remains at this path.
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    // Each of the first two lines puts a path between two fixed table fragments;
                    // the paths are inserted as they are, with no escaping.
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(49568) + inputPath + StringLookup.StringTable.GetString(49592));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(49598) + outputPath + StringLookup.StringTable.GetString(49624));
                    // Four literal double-quote characters are placed between table strings, so
                    // two quoted values end up in this line.
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(49630) + '"' + StringLookup.StringTable.GetString(49672) + '"' + StringLookup.StringTable.GetString(49684) + '"' + StringLookup.StringTable.GetString(49692) + '"' + StringLookup.StringTable.GetString(49714));
                    // Concatenation turns the integer into its decimal text, so fragment + 9 +
                    // fragment yields the digit 9 between the two fragments; the same holds for 14
                    // and 18 below.
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(49720) + 9 + StringLookup.StringTable.GetString(49758));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(49768) + 14 + StringLookup.StringTable.GetString(49806));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(49816) + 18 + StringLookup.StringTable.GetString(49854));
                }
                catch (Exception ex)
                {
                    // The exception is reported here and not rethrown, so SortStaFile is never
                    // told that the script could not be written.
                    errorMessage = StringLookup.StringTable.GetString(49864);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(50008), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                // The writer is closed first so its buffered text is flushed into the stream;
                // closing the stream afterwards does nothing more, because closing the
                // StreamWriter has already closed it.
                if (scriptWriter != null)
                {
                    scriptWriter.Close();
                }
                if (scriptStream != null)
                {
                    scriptStream.Close();
                }
            }
        }

        /// <summary>
        /// Has two paths: if a certain workspace file is missing it only creates an empty Leg
        /// output; otherwise it writes the Leg script, runs the native step and copies the native
        /// output to Moteur.FichierLegAfter with the first 13 characters of every line removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SortLegFile()
        {
            StreamReader reader = null;
            StreamWriter writer = null;
            string line = string.Empty;

            bool result;
            try
            {
                ulong fileSize;
                ulong errorSize;
                string errorMessage = string.Empty;

                try
                {
                    // When this file is absent no script is written and no native call is made;
                    // opening the writer with append false creates or empties the output, and the
                    // method still returns true.
                    if (File.Exists(PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(50082)) == false)
                    {
                        writer = new StreamWriter(Moteur.FichierLegAfter, false, Encoding.Default);
                    }
                    else
                    {
                        WriteLegScript();
                        RunTrific(PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(50124), out fileSize, out errorSize);
                        // This return sits inside the try, so the finally block still runs; reader
                        // and writer are both null at this point, and nothing is closed.
                        if (errorSize != 0ul)
                        {
                            MessageBox.Show(StringLookup.StringTable.GetString(50158), StringLookup.StringTable.GetString(50470), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            result = false;
                            return result;
                        }

                        // The reader opens before the writer, so if the file to read is missing
                        // the exception comes before Moteur.FichierLegAfter is touched.
                        reader = new StreamReader(PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(50598), Encoding.Default);
                        writer = new StreamWriter(Moteur.FichierLegAfter, false, Encoding.Default);
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Substring(13) keeps everything from index 13 onward: a 20-character
                            // line keeps its last 7 characters, a 13-character line becomes an
                            // empty line, and a shorter line throws ArgumentOutOfRangeException,
                            // which the catch below turns into false, leaving the lines already
                            // written in the output.
                            writer.WriteLine(line.Substring(13));
                        }
                    }

                    // Reached by both paths, including the one where only an empty output file is
                    // created.
                    result = true;
                }
                catch (Exception ex)
                {
                    // The message adds the exception text after a blank line; the caller sees only
                    // false.
                    errorMessage = StringLookup.StringTable.GetString(50634);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(50812), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    result = false;
                }
            }
            finally
            {
                // Both are closed whatever happens, and closing the writer flushes the copied
                // lines to disk.
                if (reader != null)
                {
                    reader.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same pattern as WriteStaScript, but its last three lines are fixed table
        /// strings with no number, and the output stays in the workspace folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteLegScript()
        {
            FileStream scriptStream = null;
            StreamWriter scriptWriter = null;

            try
            {
                string scriptPath;
                string inputPath;
                string outputPath;
                string errorMessage;
                try
                {
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(50920);
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(50954);
                    // The native output goes to the workspace, not to Moteur; SortLegFile then
                    // reads a workspace file and produces the final Moteur.FichierLegAfter from
                    // it.
                    outputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(50996);
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(51032) + inputPath + StringLookup.StringTable.GetString(51056));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(51062) + outputPath + StringLookup.StringTable.GetString(51088));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(51094) + '"' + StringLookup.StringTable.GetString(51136) + '"' + StringLookup.StringTable.GetString(51148) + '"' + StringLookup.StringTable.GetString(51156) + '"' + StringLookup.StringTable.GetString(51178));
                    // These three lines carry only table text, unlike the Sta, Rapss and Med
                    // scripts, which put integers into the same positions.
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(51184));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(51230));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(51276));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.GetString(51322);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(51466), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                if (scriptWriter != null)
                {
                    scriptWriter.Close();
                }
                if (scriptStream != null)
                {
                    scriptStream.Close();
                }
            }
        }

        /// <summary>
        /// Does the same as SortStaFile for the Rapss file, returning straight from each branch
        /// instead of through a result variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SortRapssFile()
        {
            ulong fileSize;
            ulong errorSize;
            string errorMessage;

            try
            {
                WriteRapssScript();
                // Runs only after WriteRapssScript has returned, whether or not that method
                // managed to write the script.
                RunTrific(PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(51540), out fileSize, out errorSize);

                if (errorSize == 0ul)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show(StringLookup.StringTable.GetString(51578), StringLookup.StringTable.GetString(51894), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = StringLookup.StringTable.GetString(52026);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(52208), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Writes the Rapss script in six lines; its output path is Moteur.FichierRapssAfter, and
        /// its three integer lines carry 21, 62 and 112.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRapssScript()
        {
            FileStream scriptStream = null;
            StreamWriter scriptWriter = null;

            try
            {
                string scriptPath;
                string inputPath;
                string outputPath;
                string errorMessage;
                try
                {
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(52320);
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(52358);
                    // Any existing file at this Moteur path is deleted below before the native
                    // step runs.
                    outputPath = Moteur.FichierRapssAfter;
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(52404) + inputPath + StringLookup.StringTable.GetString(52428));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(52434) + outputPath + StringLookup.StringTable.GetString(52460));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(52466) + '"' + StringLookup.StringTable.GetString(52508) + '"' + StringLookup.StringTable.GetString(52520) + '"' + StringLookup.StringTable.GetString(52528) + '"' + StringLookup.StringTable.GetString(52550));
                    // As in the Sta script, each integer becomes decimal text, so 112 appears as
                    // three digits between its two fragments.
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(52556) + 21 + StringLookup.StringTable.GetString(52594));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(52604) + 62 + StringLookup.StringTable.GetString(52642));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(52652) + 112 + StringLookup.StringTable.GetString(52690));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.GetString(52700);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(52848), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                if (scriptWriter != null)
                {
                    scriptWriter.Close();
                }
                if (scriptStream != null)
                {
                    scriptStream.Close();
                }
            }
        }

        /// <summary>
        /// Does the same as SortStaFile for the Ano file and reports failure in the same two ways:
        /// a warning for a nonzero error size and an error box for an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SortAnoFile()
        {
            ulong fileSize;
            ulong errorSize;
            string errorMessage;

            try
            {
                WriteAnoScript();
                RunTrific(PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(52926), out fileSize, out errorSize);

                if (errorSize == 0ul)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show(StringLookup.StringTable.GetString(52960), StringLookup.StringTable.GetString(53276), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = StringLookup.StringTable.GetString(53408);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(53590), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Writes a four-line Ano script: input, output, the quoted line and a single integer line
        /// carrying 59, with Moteur.FichierAnoAfter as the output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteAnoScript()
        {
            FileStream scriptStream = null;
            StreamWriter scriptWriter = null;
            try
            {
                string scriptPath;
                string inputPath;
                string outputPath;
                string errorMessage;
                try
                {
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(53702);
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(53736);
                    // Deleting this file below means a failed native run leaves no Ano output at
                    // all rather than an old one.
                    outputPath = Moteur.FichierAnoAfter;
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(53778) + inputPath + StringLookup.StringTable.GetString(53802));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(53808) + outputPath + StringLookup.StringTable.GetString(53834));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(53840) + '"' + StringLookup.StringTable.GetString(53882) + '"' + StringLookup.StringTable.GetString(53894) + '"' + StringLookup.StringTable.GetString(53902) + '"' + StringLookup.StringTable.GetString(53924));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(53930) + 59 + StringLookup.StringTable.GetString(53968));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.GetString(53978);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(54122), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                if (scriptWriter != null)
                {
                    scriptWriter.Close();
                }
                if (scriptStream != null)
                {
                    scriptStream.Close();
                }
            }
        }

        /// <summary>
        /// Unlike the other Sort methods, it takes the input path from the caller; the same source
        /// string goes into the script and, on failure, into the error message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SortMedFile(string source)
        {
            ulong fileSize;
            ulong errorSize;
            string errorMessage;

            try
            {
                WriteMedScript(source);
                // The script is written before this call; errorSize decides the result, as in the
                // other Sort methods.
                RunTrific(PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(54196), out fileSize, out errorSize);

                if (errorSize == 0ul)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show(StringLookup.StringTable.GetString(54220), StringLookup.StringTable.GetString(54426), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The source path is placed between two table fragments, so the user can see which
                // input failed.
                errorMessage = StringLookup.StringTable.GetString(54546) + source + StringLookup.StringTable.GetString(54660);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(54722), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Writes the Med script with the caller's source as its input line and a workspace output;
        /// the integer lines carry 17, 22 and 26.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteMedScript(string source)
        {
            FileStream scriptStream = null;
            StreamWriter scriptWriter = null;

            try
            {
                string scriptPath;
                string outputPath;
                string errorMessage;
                try
                {
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(54822);
                    // The script is deleted explicitly here, although FileMode.Create below would
                    // truncate it anyway; the other script writers rely on truncation alone.
                    if (File.Exists(scriptPath) == true)
                    {
                        File.Delete(scriptPath);
                    }

                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    // The output is a workspace file, so no Moteur path is removed or replaced by
                    // this method.
                    outputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.GetString(54846);
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    // The source is inserted as it is and is not joined with the workspace folder,
                    // so a relative source is resolved by whatever reads the script.
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(54878) + source + StringLookup.StringTable.GetString(54902));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(54908) + outputPath + StringLookup.StringTable.GetString(54934));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(54940) + '"' + StringLookup.StringTable.GetString(54982) + '"' + StringLookup.StringTable.GetString(54994) + '"' + StringLookup.StringTable.GetString(55002) + '"' + StringLookup.StringTable.GetString(55024));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(55030) + 17 + StringLookup.StringTable.GetString(55068));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(55078) + 22 + StringLookup.StringTable.GetString(55116));
                    scriptWriter.WriteLine(StringLookup.StringTable.GetString(55126) + 26 + StringLookup.StringTable.GetString(55164));
                }
                catch (Exception ex)
                {
                    // The source appears in this message too, so write errors and run errors both
                    // name the input.
                    errorMessage = StringLookup.StringTable.GetString(55174) + source + StringLookup.StringTable.GetString(55254);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.GetString(55316), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                if (scriptWriter != null)
                {
                    scriptWriter.Close();
                }
                if (scriptStream != null)
                {
                    scriptStream.Close();
                }
            }
        }

        /// <summary>
        /// Public wrapper around the native call that passes the path through and returns the
        /// native int and both out values unchanged; callers in this class look only at errorSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RunTrific(string path, out ulong fileSize, out ulong errorSize)
        {
            return Trific(path, out fileSize, out errorSize);
        }
    }
}
