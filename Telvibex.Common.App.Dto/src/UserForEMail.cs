/*
 * Plain data holder for one user's mail-related data: language, names, ids, address and two flags,
 * with no behavior.
 */
namespace Telvibex.Common.App.Dto
{
    public class UserForEMail
    {
        public string Language { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Unlike the string ids, this is a nullable number, where null means no value.
        /// </summary>
        public long? NeukundenId { get; set; }
        public string Anrede { get; set; }
        public string KundenNummer { get; set; }
        public string SwUserEMail { get; set; }
        public bool MailUnsubscribe { get; set; }
        public bool BestellungenVorhanden { get; set; }
        public string SoftwareName { get; set; }
    }
}
