/*
 * Holds four strings for one mail: a user address, subject, body and a Bcc address.
 */
namespace Telvibex.Common.App.Dto
{
    public class NewsEMail
    {
        public string SwUserEMail { get; set; }
        public string Body { get; set; }
        public string Subject { get; set; }
        public string BccEMail { get; set; }
    }
}
