/*
 * Plain, settable copy of an exception's text fields that can be written by XmlSerializer inside
 * an ErrorReport. The copying constructor recurses through InnerException, so the whole chain
 * becomes nested SytebexException objects. The parameterless constructor is the one XmlSerializer
 * needs.
 */
using System;

namespace Sytebex.Shell.ExceptionHandling
{
    [Serializable]
    public class SytebexException
    {
        #region Construct

        public SytebexException()
        {
        }

        public SytebexException(Exception exception)
        {
            HelpLink = exception.HelpLink;
            Message = exception.Message;
            Source = exception.Source;
            StackTrace = exception.StackTrace;
            // Keeps the full ToString output, inner exceptions included, alongside the separate
            // fields.
            ExceptionString = exception.ToString();
            // TargetSite can be null; both target-site fields then stay null.
            if (exception.TargetSite != null)
            {
                TargetSiteName = exception.TargetSite.Name;
                TargetSiteDeclaringType = exception.TargetSite.DeclaringType.ToString();
            }
            
            if (exception.InnerException != null)
            {
                // Nesting depth equals the length of the inner-exception chain.
                InnerException = new SytebexException(exception.InnerException);
            }
        }
        #endregion

        #region Properties

        public virtual string HelpLink
        {
            get;
            set;
        }

        public SytebexException InnerException
        {
            get;
            set;
        }

        public virtual string Message
        {
            get;
            set;
        }

        public virtual string Source
        {
            get;
            set;
        }

        public virtual string StackTrace
        {
            get;
            set;
        }

        public string TargetSiteName
        {
            get;
            set;
        }

        public string TargetSiteDeclaringType
        {
            get;
            set;
        }

        public string ExceptionString
        {
            get;
            set;
        }
        #endregion
    }
}
