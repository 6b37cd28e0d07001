/*
 * Handles the three exception paths. First-chance exceptions are only traced. UI-thread exceptions
 * show the error dialog and exit unless the user chooses Continue. Unhandled exceptions show the
 * dialog without Continue and always exit. GenerateEmailReport is a separate path: it gathers the
 * exception, the loaded assemblies and WMI operating-system and processor data into an
 * ErrorReport, serializes it to XML and mails it through AppEmail, tracing any send failure
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.Shell.Emailing;

namespace Sytebex.Shell.ExceptionHandling
{
    public class ExceptionHelper
    {
        #region Fields
        private static readonly string _mailTo = "bugreport@errors.example";
        private static readonly string _subject = @"Bug Report - ID: {0}";
        #endregion

        #region Methods
        /// <summary>
        /// If tracing itself throws, that new exception is escalated to HandleUnhandledException,
        /// which shows the dialog and ends the application.
        /// </summary>
        public static void HandleFirstChanceException(Exception exception)
        {

            try
            {
                Trace.TraceError("First Chance Exception: {0}\nStack trace: {1}", exception.Message, exception.StackTrace);
            }
            catch (Exception generatedException)
            {
                HandleUnhandledException(generatedException); // log excpetions caused during first chance
            }
        }

        public static void HandleThreadException(Exception exception)
        {
            Trace.TraceError("Thread Exception: {0}\nStack trace: {1}", exception.Message, exception.StackTrace);
            // True unless the user pressed Continue, so closing the dialog with Exit or the
            // window's close box also exits.
            bool exit = ShowExceptionForm(exception);
            // Processes pending window messages after the modal dialog closes, before the wait
            // cursor is shown for the exit.
            System.Windows.Forms.Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            if (exit)
            {
                // Resets the default MVVM Light messenger before Application.Exit closes the open
                // forms.
                Messenger.Reset();
                System.Windows.Forms.Application.Exit();
            }
            Cursor.Current = Cursors.Default;
        }

        public static void HandleUnhandledException(Exception exception)
        {
            Trace.TraceError("Unhandled Exception: {0}\nStack trace: {1}", exception.Message, exception.StackTrace);
            // The result is ignored: Continue is hidden, and the application exits whatever the
            // user does.
            ShowExceptionForm(exception, false);
            System.Windows.Forms.Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            Messenger.Reset();
            System.Windows.Forms.Application.Exit();
            Cursor.Current = Cursors.Default;
        }

        private static bool ShowExceptionForm(Exception exception, bool continueEnabled = true)
        {
            ExceptionForm exceptionForm = new ExceptionForm(continueEnabled);
            exceptionForm.SetExceptionInfo(exception.ToString(), exception);
            // Only DialogResult.OK maps to false (keep running); Cancel, from Exit or from closing
            // the window, maps to true (exit).
            return !(exceptionForm.ShowDialog() == DialogResult.OK);
        }

        /// <summary>
        /// Returns a newline, the title, then one "  Name: Value" line for each property of each
        /// instance of the WMI class. For example, with one processor it gives "\nCPU
        /// Information\n" followed by that processor's properties. If the class has no instances,
        /// or anything throws (the empty catch), it returns an empty string.
        /// </summary>
        private static string ManagementClassProperties(string managementClassPath, string title)
        {
            string result = "";
            try
            {
                var mangClass = new System.Management.ManagementClass(managementClassPath);
                if (mangClass != null)
                {
                    var managementObjectCollection = mangClass.GetInstances();
                    if (managementObjectCollection.Count > 0)
                    {
                        result += "\n" + title + "\n";
                        foreach (var managementObject in managementObjectCollection)
                        {
                            foreach (var property in managementObject.Properties)
                            {
                                result += string.Format("  {0}: {1}\n", property.Name, property.Value);
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Builds the report and sends it; the new GUID also goes into the email subject, so one
        /// report matches one email.
        /// </summary>
        public static void GenerateEmailReport(Exception exception)
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.ReportId = Guid.NewGuid();
            errorReport.Exception = new SytebexException(exception);
            errorReport.AssembliesInfo = GetAssembliesInfo();
            // Concatenating onto the null property gives just the WMI text, because null + string
            // in C# yields the string.
            errorReport.OSInfo += ManagementClassProperties("Win32_OperatingSystem", "OperatingSystem");       
            errorReport.HardwareInfo += ManagementClassProperties("Win32_Processor", "CPU Information"); 
            SendErrorReport(errorReport);
        }

        /// <summary>
        /// Each line is "full name, code base". Dynamic assemblies get a marker instead, because
        /// they have no code base to read. The lines are sorted, so their order does not depend on
        /// load order.
        /// </summary>
        private static string GetAssembliesInfo()
        {
            var result = "\nLoaded Assemblies\n";

            var assemblyInfoList = new List<string>();
            foreach (Assembly currentAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string assemblyFileLocation = currentAssembly.IsDynamic
                    ? "[Dynamic Assembly]"
                    : currentAssembly.CodeBase;

                assemblyInfoList.Add(string.Format(
                    "{0}, {1}\n", currentAssembly, assemblyFileLocation));
            }
            assemblyInfoList.Sort();
            assemblyInfoList.ForEach(x => result += x);

            return result + Environment.NewLine;
        }

        /// <summary>
        /// Serialization runs outside the try, so a serializer failure reaches the caller. Mail
        /// failures, SMTP or any other kind, are only traced.
        /// </summary>
        private static void SendErrorReport(ErrorReport errorReport)
        {
            var emailBody = new System.Text.StringBuilder();
            var xs = new System.Xml.Serialization.XmlSerializer(errorReport.GetType());
            xs.Serialize(new System.IO.StringWriter(emailBody), errorReport);
            try
            {
                string subject = string.Format(_subject, errorReport.ReportId);
                AppEmail.Send(_mailTo, subject, emailBody.ToString(), false);
            }
            catch (System.Net.Mail.SmtpException se)
            {
                Trace.TraceError(se.Message);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }

        }
        #endregion
    }
}
