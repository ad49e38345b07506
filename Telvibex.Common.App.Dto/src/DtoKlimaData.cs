/*
 * Plain data holder with no behavior: a classification string, an ETypeOfKlima value and two
 * description strings.
 */
using Telvibex.Constants.Enums;
using System.Security.Cryptography;
using System.Security.Policy;

namespace Telvibex.Common.App.Dto
{
    public class DtoKlimaData
    {
        public string KoeppenKlassifikationen { get; set; }
        public ETypeOfKlima TypeOfKlima { get; set; }
        public string Bezeichnung { get; set; }
        public string BezeichnungEn { get; set; }
    }
}
