/*
 * Parses date text exactly under the invariant culture, as dd/MM/yyyy by default or with a pattern
 * the caller gives; text that does not match throws FormatException.
 */
using System;
using System.Globalization;

namespace MeldeVel
{
    internal class DateParser
    {
        public DateTime ParseThisDate(string dateAsString)
        {
            return DateTime.ParseExact(dateAsString, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        public DateTime ParseThisDate(string dateAsString, string dateFormat)
        {
            return DateTime.ParseExact(dateAsString, dateFormat, CultureInfo.InvariantCulture);
        }
    }
}
