/*
 * Declares an asynchronous send of one email from recipient, subject and body strings.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Services.Email
{
    public interface ISendEmailService
    {
        Task SendEmail(string recipient, string subject, string body);
    }
}
