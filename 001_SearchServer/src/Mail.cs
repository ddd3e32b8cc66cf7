using System;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Sends mails over the configured SMTP server.
	/// </summary>
	public class MailSender
	{
		/// <summary>
		/// Copied from Settings once, at type initialization; later Settings changes need this
		/// field reassigned.
		/// </summary>
		public static string MailServer = Settings.MailServerHost;
		public static string SenderAddress = Settings.MailSenderAddress;
		/// <summary>
		/// Returns true only when Send completes; every failure is written to the console and
		/// returned as false, never rethrown.
		/// </summary>
		public static bool SendMail(string mailAnSender, string mailAn, string mailAnCc, string mailAnBcc, string bet, string Text)
		{
			bool mailSend=false;
			try
			{
				System.Web.Mail.MailMessage Mail = new System.Web.Mail.MailMessage();
				Mail.To = mailAn;
				Mail.From = SenderAddress ;
				Mail.Cc = mailAnCc;
				Mail.Bcc = mailAnBcc;
				Mail.Subject = bet;
				Mail.Body = Text;
				try
				{
					// SmtpServer is process-wide static state, so it is set right before each
					// send.
					System.Web.Mail.SmtpMail.SmtpServer = MailServer; 
					System.Web.Mail.SmtpMail.Send(Mail);
					mailSend=true;
				}
				catch (System.Web.HttpException mailhe)
				{
					Console.WriteLine("{0}", mailhe.Message);
					Console.WriteLine("Here is the full error message output");
					Console.Write("{0}", mailhe.ToString());
					mailSend=false;
				}
			}
				// Catch an error while parsing the list of mail addresses into a MailMessage object
			catch (IndexOutOfRangeException)
			{mailSend=false;}
				// Catch any unknown exception
			catch (Exception mlex)
			{
				Console.WriteLine("Unknown Exception occurred {0}", mlex.Message);
				Console.WriteLine("Here is the Full Message output");
				Console.WriteLine("{0}", mlex.ToString());
				mailSend=false;
			}
			return mailSend;
		}
	}
}
