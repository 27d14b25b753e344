/*
 * Sends plain-text mail through one shared SMTP client and reports the outcome as text rather than
 * throwing. The path-based attachment overload opens the file as an Attachment and passes it to
 * the list-based overload. That overload builds the message, adds the attachments, sends, and then
 * disposes the attachments and the message whether the send worked or not. Send errors are logged
 * through SSException.Log and returned as the exception message, and an empty string means
 * success. TestEmail runs the same send steps with fixed sample addresses and reports the result
 * in a Windows Forms message box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.Windows.Forms;

namespace DalvoVel
{
    public static class SSEmail
    {
        /// <summary>
        /// Every send method in this class uses this one static client and sets its DeliveryMethod
        /// to Network before sending, so any change to this object reaches all callers.
        /// </summary>
        public static SmtpClient TheClient = new SmtpClient("203.0.113.10", 25);


        /// <summary>
        /// Sends an email with an attachment FileAttachment.
        /// </summary>
        public static string SendEmailWithAttachments(string MailFrom, string MailTo, string MailSubject, string MailBody, string FileAttachment)
        {
            List<Attachment> lstAttachments = new List<Attachment>();
            // A null or empty path sends the mail with no attachments; a path that cannot be
            // opened returns the error text before any message is built.
            if (FileAttachment != null && FileAttachment != "")
            {
                try
                {
                    Attachment MessageAttachment = new Attachment(FileAttachment);
                    lstAttachments.Add(MessageAttachment);

                }
                catch (Exception excError)
                {
                    SSException.Log("Attachment not found", excError);
                    return "Attachment not found, aborting: \r\n" + excError.Message;
                }
            }

            // The attachment list is handed over here and disposed by the overload it is passed
            // to.
            return SendEmailWithAttachments(MailFrom, MailTo, MailSubject, MailBody, lstAttachments);

        }

        /// <summary>
        /// Sends an email
        /// (Requires a valid email structure)
        /// </summary>
        /// <returns> string containing error message or "" if no error was encountered</returns>
        public static string SendEmailWithAttachments(string MailFrom, string MailTo, string MailSubject, string MailBody, List<Attachment> Attachments)
        {
            string textResult = "";
            MailMessage TheMail;
            // The MailMessage constructor throws on null or malformed addresses; this is the only
            // failure that is rethrown, and the caller's attachments are disposed first so their
            // files are not left open.
            try
            {
                TheMail = new MailMessage(MailFrom, MailTo, MailSubject, MailBody);
            }
            catch
            {
                foreach (Attachment thisAttachment in Attachments)
                {
                    thisAttachment.Dispose();
                }
                throw;
            }

            // Body text is encoded as ASCII.
            TheMail.BodyEncoding = System.Text.Encoding.ASCII;

            foreach (Attachment thisAttachment in Attachments)
            {
                TheMail.Attachments.Add(thisAttachment);
            }
            TheClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            try
            {
                TheClient.Send(TheMail);

            }
            catch (Exception excError)
            {
                SSException.Log("Message send failed", excError);
                textResult = excError.Message;
            }
            // Disposal runs after Send whether it succeeded or failed, so the caller's Attachment
            // objects cannot be reused after this call returns.
            foreach (Attachment thisAttachment in Attachments)
            {
                thisAttachment.Dispose();
            }
            TheMail.Dispose();
            return textResult;
        }


        /// <summary>
        /// Unlike the send failure, a bad address here throws from the MailMessage constructor
        /// instead of coming back as text.
        /// </summary>
        public static string SendEmail(string MailFrom, string MailTo, string MailSubject, string MailBody)
        {
            string textResult = "";
            MailMessage TheMail = new MailMessage(MailFrom, MailTo, MailSubject, MailBody);
            TheMail.BodyEncoding = System.Text.Encoding.ASCII;
            TheClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            try
            {
                TheClient.Send(TheMail);
            }
            catch (Exception excError)
            {
                SSException.Log("Message send failed", excError);
                textResult = excError.Message;
            }
            TheMail.Dispose();
            return textResult;
        }

        /// <summary>
        /// Builds the addresses with display names, and on failure shows the exception message in
        /// the box.
        /// </summary>
        public static void TestEmail()
        {
            bool blnSuccess = false;
            string strMessage = "";
            System.Net.Mail.MailAddress SendTo = new System.Net.Mail.MailAddress("recipient@mail.example", "Sample Recipient");
            System.Net.Mail.MailAddress SendFrom = new System.Net.Mail.MailAddress("sender@mail.example", "Sample Sender");
            System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage(SendFrom, SendTo);
            mailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            mailMessage.Subject = "Test Subject";
            mailMessage.Body = "Test Body";
            TheClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            try
            {
                TheClient.Send(mailMessage);
                blnSuccess = true;
            }
            catch (Exception excError)
            {
                SSException.Log("Message failed", excError);
                strMessage = excError.Message;
            }
            mailMessage.Dispose();
            if (blnSuccess)
                System.Windows.Forms.MessageBox.Show("Mail sent succesfully");
            else
                System.Windows.Forms.MessageBox.Show("Mail not sent: " + strMessage);
        }

    }
}
