using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace Sytebex.Data.Helpers
{
    // Extension Methods
    //http://msdn.microsoft.com/en-us/library/bb383977
    //http://msdn.microsoft.com/en-us/library/vstudio/bb397687.aspx

    public static class Utils
    {
        /// <summary>
        /// Writes the elapsed milliseconds to the console in invariant culture. The finally block
        /// means the timing is still logged when the method throws.
        /// </summary>
        public static void Measure(Action method, string msg)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                method();
            }
            finally
            {
                sw.Stop();
                Console.WriteLine(msg + " " + sw.Elapsed.TotalMilliseconds.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Method receives a Func<string> method as a parameter, evaluates it and returns total time.
        /// It calls the method provided.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// 
        /// var msg = Measure(() => 
        ///	{
        ///	// DO SOMETHING
        ///	// Return Message.
        ///	});
        /// 
        ///</example>
        /// <param name="method"></param>
        /// <param name="message"></param>
        public static void Measure(Action method, Func<string> message)
        {
            // Unlike the other overload, nothing is logged if the method throws. The message is
            // built only after the timing ends.
            var sw = Stopwatch.StartNew();
            method();
            sw.Stop();
            Console.WriteLine(string.Format("{0} : {1}", message(), sw.Elapsed.TotalMilliseconds));
        }

        #region Extension Methods

        /// <summary>
        /// Null Safe way to get nested properties.
        /// </summary>
        /// <example>
        /// <![CDATA[
        ///var item = entity.Get(e => e.CMSGroup.IsAvailable.Value.ToString("d"))
        ///]]>
        ///</example>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="object"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        public static TResult Get<T, TResult>(this T @object, Func<T, TResult> x)
        {
            // Only the root object is checked for null. A null deeper in the chain inside the
            // lambda still throws.
            return @object != null ? x(@object) : default(TResult);
        }

        /// <summary>
        /// Evaluate an object in a single line, with support for intellisense.
        /// </summary>
        /// <example>
        /// <![CDATA[
        /// entity.Evaluate(e => e.ContentTypeChannels.Select(c => c.CMSChannel.Name).FirstOrDefault());
        /// ]]>
        ///</example>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="object"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        public static TResult Evaluate<T, TResult>(this T @object, Func<T, TResult> x)
        {
            return x(@object);
        }

        /// <summary>
        /// Returns the DisplayAttribute value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arg"></param>
        public static string GetDisplayAttribute<T>(T arg)
        {
            try
            {
                var param = arg.ToString();
                Type type = arg.GetType();
                if (type.IsEnum)
                {
                    MemberInfo[] memInfo = type.GetMember(arg.ToString());
                    if (memInfo != null && memInfo.Length > 0)
                    {
                        object[] attrs = memInfo[0].GetCustomAttributes(typeof(DisplayAttribute), false);

                        if (attrs != null && attrs.Length > 0)
                            param = ((DisplayAttribute)attrs[0]).GetName();
                    }
                }
                return param;
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
