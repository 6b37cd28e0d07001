using System.Net.Mail;

namespace Sytebex.BusinessLogic.Security
{
    /// <summary>
    /// Provides a function to send email messages. 
    /// </summary>
    public interface IEmailSender
    {
        /// <summary>
        /// Sends an email to a specified destination.
        /// </summary>
        /// <param name="to">
        /// Email address.
        /// </param>
        /// <param name="subject">
        /// Subject text.
        /// </param>
        /// <param name="body">
        /// Body text.
        /// </param>
        /// <param name="isHtml">
        /// Whether to send body as HTML or not.
        /// </param>
        /// <exception cref="FormatException">
        /// Incorrect email address provided.
        /// </exception>
        /// <exception cref="SmtpFailedRecipientException">
        /// The message cannot be delivered to the email address.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Email to no recipient(s) has been provided.
        /// </exception>
        void Send(string to, string subject, string body, bool isHtml);
    }
}
