/*
 * Holds one setting as a string Value beside a System.Type; Updated may be null.
 */
using System;

namespace Telvibex.Common.App.Dto
{
    public class UserSetting
    {
        public string Key { get; set; }
        public Type Type { get; set; }
        public string Value { get; set; }
        public DateTime? Updated { get; set; }
    }
}
