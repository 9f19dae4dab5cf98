/*
 * Sends one HTML email over SMTP with STARTTLS and attaches the ticket PDF. Sender, host, port and
 * credentials come from the injected configuration under "Email:". Recipient, subject and body
 * come from the EmailDTO. The attachment is the file named by App.Namepdf in the local application
 * data folder, the same name RepositoryService.GetPdfSource sets, so that file must exist before
 * this is called.
 */
using System;
using RenmeRel.Models;
using MailKit.Security;
using Microsoft.Extensions.Configuration;
using MimeKit;
using MailKit.Net.Smtp;
using System.IO;

namespace RenmeRel.Services
{
    public class EmailService
    {
        private readonly IConfiguration _config;
        public EmailService(IConfiguration config)
        {
            _config = config;
        }

        public void SendEmail(EmailDTO request)
        {
            try
            {


                var email = new MimeMessage();
                // The sender address is the same account used to authenticate below.
                email.From.Add(MailboxAddress.Parse(_config.GetSection("Email:UserName").Value));
                email.To.Add(MailboxAddress.Parse(request.Para));
                email.Subject = request.Asunto;


                var builder = new BodyBuilder();
                var appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                var barra = "//";
                var filePath = appDataPath + barra + App.Namepdf;
                // The whole file is read into memory, and a missing file throws here before any
                // connection is opened.
                var fileBytes = File.ReadAllBytes(filePath);
                builder.Attachments.Add(App.Namepdf, fileBytes, MimeKit.ContentType.Parse("application/pdf"));
                builder.HtmlBody = request.Contenido;

                email.Body = builder.ToMessageBody();
                using var smtp = new SmtpClient();
                // Convert.ToInt32 turns a missing port value into 0 rather than throwing.
                smtp.Connect(_config.GetSection("Email:Host").Value, Convert.ToInt32(_config.GetSection("Email:Port").Value), SecureSocketOptions.StartTls);
                smtp.Authenticate(_config.GetSection("Email:UserName").Value, _config.GetSection("Email:Password").Value);
                smtp.Send(email);
                smtp.Disconnect(true);

            }catch (Exception)
            {
                // The caller is told that the mail did not go out.
                throw;
            }

        }
    }
}
