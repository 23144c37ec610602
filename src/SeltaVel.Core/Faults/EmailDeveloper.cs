using System;
using System.Net.Mail;
using SeltaVel.Core.Logger;

namespace SeltaVel.Core.Faults
{
	/// <summary>
	/// Sends a mail to the developers' error inbox by SMTP, through the mail server that SELTAVEL_SMTP_HOST and
	/// SELTAVEL_SMTP_PORT name (this machine, port 8025, if unset).
	/// </summary>
	public static class EmailDeveloper
	{
		public const string HostVariable = "SELTAVEL_SMTP_HOST";

		public const string PortVariable = "SELTAVEL_SMTP_PORT";

		public const string DeveloperAddress = "errors@inbox.example";

		public const string SenderAddress = "player@sender.example";

		public static Attachment MakeAttachment(string path) => new Attachment(path);

		/// <summary>Sends the mail; true if the server took it, else the failure is logged.</summary>
		public static bool SendEmail(string subject, string message, Attachment attachment)
		{
			string host = Environment.GetEnvironmentVariable(HostVariable);
			string port = Environment.GetEnvironmentVariable(PortVariable);
			try
			{
				using (var mail = new MailMessage(SenderAddress, DeveloperAddress, subject, message))
				using (var client = new SmtpClient(string.IsNullOrEmpty(host) ? "localhost" : host, string.IsNullOrEmpty(port) ? 8025 : int.Parse(port)))
				{
					mail.Attachments.Add(attachment);
					client.Send(mail);
				}
				return true;
			}
			catch (Exception e)
			{
				AdvLogger.LogException("Could not email the developer", e, LogOptions.None);
				return false;
			}
		}
	}
}
