/*
 * Shared constants for names, file extensions and wizard status colors, plus two helpers that time
 * an action with a Stopwatch and print the elapsed milliseconds to the console.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace Sytebex.Shell
{
    public static class Global
    {
        public const string APP_NAME = "CyriRel";
        public const string EXTENSION_NAME = "CyriRel";
        public const string NORMEVEX_EXTENSION_NAME = "pjy";

        public readonly static string NEW_PROJECT_NAME = $"New Project";
        public readonly static Color IMP_EXP_WIZ_ERROR_COLOR = Color.Red;
        public readonly static Color IMP_EXP_WIZ_WARNING_COLOR = Color.SaddleBrown;
        public readonly static Color IMP_EXP_WIZ_SUCCESS_COLOR = Color.Green;
        public readonly static string NEW_PROJECT_CMD = "*newProject*";

        public static void Measure(Action method, string msg)
        {
            var sw = Stopwatch.StartNew();
            // If the action throws, the exception propagates and no time is printed.
            method();
            sw.Stop();
            Console.WriteLine(msg + " " + sw.Elapsed.TotalMilliseconds);
        }

        /// <summary>
        /// The message delegate runs only after the action finishes, so it can report state the
        /// action produced.
        /// </summary>
        public static void Measure(Action method, Func<string> message)
        {
            var sw = Stopwatch.StartNew();
            method();
            sw.Stop();
            Console.WriteLine("{0} : {1}", message(), sw.Elapsed.TotalMilliseconds);
        }
    }
}
