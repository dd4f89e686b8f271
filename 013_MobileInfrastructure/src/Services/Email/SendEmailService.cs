/*
 * Opens the device's email composer through Xamarin.Essentials with one recipient, the subject and
 * the body; the user sends or discards the message, and the returned task only reflects the
 * compose call.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Services.Email;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services.Email
{
    [Export(InstanceKind.Single, typeof(ISendEmailService))]
    public class SendEmailService : ISendEmailService
    {
        public async Task SendEmail(string recipient, string subject, string body)
        {
            await Xamarin.Essentials.Email.ComposeAsync(new EmailMessage
            {
                To = recipient.AsList(),
                Subject = subject,
                Body = body
            });
        }
    }
}
