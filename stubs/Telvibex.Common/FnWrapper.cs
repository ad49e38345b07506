// Stand-in for the maker's hidden key getters (Telvibex.Common.FnWrapper), which are not part of
// the source. It holds no key and decodes nothing. Each getter returns null where nothing here
// checks the value: the database cipher password and the cipher licence key go to the
// Devart.Data.SQLite stand-in, whose database is not encrypted.
namespace Telvibex.Common
{
    public static class FnWrapper
    {
        public static string GetT56ffgHm()
        {
            return null;
        }

        public static string GetAXsdfrTTz7()
        {
            return null;
        }
    }
}
