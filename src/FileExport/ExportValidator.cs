namespace FileExport
{
    using Quatevia.Pmsi.LamdaHad.Metier;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    internal class ExportValidator
    {
        [DllImport("Trific.dll", EntryPoint = "trific", CallingConvention = CallingConvention.Cdecl)]
        private static extern int NativeQueryFileSizes([MarshalAs(UnmanagedType.LPStr)] string path, out ulong fileSize, out ulong errorSize);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RunStatusCheck()
        {
            bool result;
            ulong fileSize;
            ulong errorSize;
            string message = string.Empty;
            string errorMessage = string.Empty;

            try
            {
                WriteStatusScript();
                QueryFileSizes(PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(48732), out fileSize, out errorSize);
                if (errorSize == 0x0ul)
                {
                    result = true;
                }
                else
                {
                    message = StringLookup.StringTable.ETISmH2hG(48766);
                    MessageBox.Show(message, StringLookup.StringTable.ETISmH2hG(49078), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = StringLookup.StringTable.ETISmH2hG(49206);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(49384), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                result = false;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteStatusScript()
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
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(49492);
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(49526);
                    outputPath = Moteur.FichierStaAfter;
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(49568) + inputPath + StringLookup.StringTable.ETISmH2hG(49592));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(49598) + outputPath + StringLookup.StringTable.ETISmH2hG(49624));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(49630) + '"' + StringLookup.StringTable.ETISmH2hG(49672) + '"' + StringLookup.StringTable.ETISmH2hG(49684) + '"' + StringLookup.StringTable.ETISmH2hG(49692) + '"' + StringLookup.StringTable.ETISmH2hG(49714));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(49720) + 9 + StringLookup.StringTable.ETISmH2hG(49758));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(49768) + 14 + StringLookup.StringTable.ETISmH2hG(49806));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(49816) + 18 + StringLookup.StringTable.ETISmH2hG(49854));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.ETISmH2hG(49864);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(50008), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertLegacyFile()
        {
            StreamReader reader = null;
            StreamWriter writer = null;
            string line = string.Empty;

            bool result;
            try
            {
                ulong fileSize;
                ulong errorSize;
                string message = string.Empty;
                string errorMessage = string.Empty;

                try
                {
                    if (File.Exists(PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(50082)) == false)
                    {
                        writer = new StreamWriter(Moteur.FichierLegAfter, false, Encoding.Default);
                    }
                    else
                    {
                        WriteLegacyScript();
                        QueryFileSizes(PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(50124), out fileSize, out errorSize);
                        if (errorSize != 0x0ul)
                        {
                            message = StringLookup.StringTable.ETISmH2hG(50158);
                            MessageBox.Show(message, StringLookup.StringTable.ETISmH2hG(50470), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            result = false;
                            return result;
                        }

                        reader = new StreamReader(PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(50598), Encoding.Default);
                        writer = new StreamWriter(Moteur.FichierLegAfter, false, Encoding.Default);
                        while ((line = reader.ReadLine()) != null)
                        {
                            writer.WriteLine(line.Substring(13));
                        }
                    }

                    result = true;
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.ETISmH2hG(50634);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(50812), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    result = false;
                }
            }
            finally
            {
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteLegacyScript()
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
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(50920);
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(50954);
                    outputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(50996);
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(51032) + inputPath + StringLookup.StringTable.ETISmH2hG(51056));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(51062) + outputPath + StringLookup.StringTable.ETISmH2hG(51088));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(51094) + '"' + StringLookup.StringTable.ETISmH2hG(51136) + '"' + StringLookup.StringTable.ETISmH2hG(51148) + '"' + StringLookup.StringTable.ETISmH2hG(51156) + '"' + StringLookup.StringTable.ETISmH2hG(51178));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(51184));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(51230));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(51276));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.ETISmH2hG(51322);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(51466), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckRapssStatus()
        {
            ulong fileSize;
            ulong errorSize;
            string message;
            string errorMessage;

            try
            {
                WriteRapssScript();
                QueryFileSizes(PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(51540), out fileSize, out errorSize);

                if (errorSize == 0ul)
                {
                    return true;
                }
                else
                {
                    message = StringLookup.StringTable.ETISmH2hG(51578);
                    MessageBox.Show(message, StringLookup.StringTable.ETISmH2hG(51894), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = StringLookup.StringTable.ETISmH2hG(52026);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(52208), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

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
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(52320);
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(52358);
                    outputPath = Moteur.FichierRapssAfter;
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(52404) + inputPath + StringLookup.StringTable.ETISmH2hG(52428));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(52434) + outputPath + StringLookup.StringTable.ETISmH2hG(52460));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(52466) + '"' + StringLookup.StringTable.ETISmH2hG(52508) + '"' + StringLookup.StringTable.ETISmH2hG(52520) + '"' + StringLookup.StringTable.ETISmH2hG(52528) + '"' + StringLookup.StringTable.ETISmH2hG(52550));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(52556) + 21 + StringLookup.StringTable.ETISmH2hG(52594));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(52604) + 62 + StringLookup.StringTable.ETISmH2hG(52642));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(52652) + 112 + StringLookup.StringTable.ETISmH2hG(52690));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.ETISmH2hG(52700);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(52848), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckAnoStatus()
        {
            ulong fileSize;
            ulong errorSize;
            string message;
            string errorMessage;

            try
            {
                WriteAnoScript();
                QueryFileSizes(PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(52926), out fileSize, out errorSize);

                if (errorSize == 0ul)
                {
                    return true;
                }
                else
                {
                    message = StringLookup.StringTable.ETISmH2hG(52960);
                    MessageBox.Show(message, StringLookup.StringTable.ETISmH2hG(53276), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = StringLookup.StringTable.ETISmH2hG(53408);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(53590), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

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
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(53702);
                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    inputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(53736);
                    outputPath = Moteur.FichierAnoAfter;
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(53778) + inputPath + StringLookup.StringTable.ETISmH2hG(53802));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(53808) + outputPath + StringLookup.StringTable.ETISmH2hG(53834));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(53840) + '"' + StringLookup.StringTable.ETISmH2hG(53882) + '"' + StringLookup.StringTable.ETISmH2hG(53894) + '"' + StringLookup.StringTable.ETISmH2hG(53902) + '"' + StringLookup.StringTable.ETISmH2hG(53924));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(53930) + 59 + StringLookup.StringTable.ETISmH2hG(53968));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.ETISmH2hG(53978);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(54122), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckWithSource(string source)
        {
            ulong fileSize;
            ulong errorSize;
            string message;
            string errorMessage;

            try
            {
                WriteSourceScript(source);
                QueryFileSizes(PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(54196), out fileSize, out errorSize);

                if (errorSize == 0ul)
                {
                    return true;
                }
                else
                {
                    message = StringLookup.StringTable.ETISmH2hG(54220);
                    MessageBox.Show(message, StringLookup.StringTable.ETISmH2hG(54426), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = StringLookup.StringTable.ETISmH2hG(54546) + source + StringLookup.StringTable.ETISmH2hG(54660);
                errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(54722), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSourceScript(string source)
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
                    scriptPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(54822);
                    if (File.Exists(scriptPath) == true)
                    {
                        File.Delete(scriptPath);
                    }

                    scriptStream = new FileStream(scriptPath, FileMode.Create, FileAccess.ReadWrite);
                    scriptWriter = new StreamWriter(scriptStream, Encoding.Default);
                    outputPath = PathRegistry.WorkspaceFolder + StringLookup.StringTable.ETISmH2hG(54846);
                    if (File.Exists(outputPath) == true)
                    {
                        File.Delete(outputPath);
                    }

                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(54878) + source + StringLookup.StringTable.ETISmH2hG(54902));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(54908) + outputPath + StringLookup.StringTable.ETISmH2hG(54934));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(54940) + '"' + StringLookup.StringTable.ETISmH2hG(54982) + '"' + StringLookup.StringTable.ETISmH2hG(54994) + '"' + StringLookup.StringTable.ETISmH2hG(55002) + '"' + StringLookup.StringTable.ETISmH2hG(55024));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(55030) + 17 + StringLookup.StringTable.ETISmH2hG(55068));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(55078) + 22 + StringLookup.StringTable.ETISmH2hG(55116));
                    scriptWriter.WriteLine(StringLookup.StringTable.ETISmH2hG(55126) + 26 + StringLookup.StringTable.ETISmH2hG(55164));
                }
                catch (Exception ex)
                {
                    errorMessage = StringLookup.StringTable.ETISmH2hG(55174) + source + StringLookup.StringTable.ETISmH2hG(55254);
                    errorMessage = errorMessage + Environment.NewLine + Environment.NewLine;
                    errorMessage = errorMessage + ex.Message;
                    MessageBox.Show(errorMessage, StringLookup.StringTable.ETISmH2hG(55316), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int QueryFileSizes(string path, out ulong fileSize, out ulong errorSize)
        {
            return NativeQueryFileSizes(path, out fileSize, out errorSize);
        }
    }
}
