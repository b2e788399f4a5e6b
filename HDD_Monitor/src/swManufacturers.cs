/*
 * Maps a key of three two-digit uppercase hexadecimal bytes joined by hyphens to a manufacturer
 * display name, using one switch in one static method with no shared state. Matching is exact,
 * case-sensitive string equality, so the caller must already format the key this way: "00-14-ee"
 * or "0014EE" match no label. Every unlisted key falls to the default and yields "Unknown", so the
 * method never returns null.
 */
namespace HDD_Monitor {
    public static class swManufacturers {
        /// <summary>
        /// Returns the name attached to the case group that contains pHex. For example, "E8-9D-87"
        /// falls through the stacked Toshiba labels and returns "Toshiba", while "00-30-05" returns
        /// "Fujitsu Siemens Computers". A null pHex matches no case label in a C# string switch, so
        /// it also reaches the default and returns "Unknown".
        /// </summary>
        public static string GetManufactuerName(string pHex) {
            switch (pHex) {
                // Each key appears under only one return, because C# rejects duplicate case labels
                // at compile time. Adding a key that already exists elsewhere in the switch fails
                // to build rather than changing its mapping.
                case "00-14-EE":
                    return "Western Digital";
                // Consecutive case labels with no statements between them share the return that
                // follows. A new key for an existing name is added as one more label in that
                // group.
                case "00-23-18":
                case "38-01-97":
                case "98-6D-C8":
                case "E8-9D-87":
                case "E8-E0-B7":
                    return "Toshiba";
                // This key returns its own longer name, not "Toshiba". A caller that compares the
                // result with "Toshiba" exactly will not count this key among them.
                case "FC-00-12":
                    return "Toshiba Samsung Storage Technolgoy Korea Corporation";
                case "00-04-CF":
                case "00-0C-50":
                case "00-11-C6":
                case "00-14-C3":
                case "00-18-62":
                case "00-1D-38":
                case "00-20-37":
                case "00-24-B6":
                case "B4-52-53":
                    return "Seagate Technology";
                case "00-10-75":
                case "00-10-B9":
                    return "Maxtor Corporation";
                // These twelve keys return "Fujitsu Limited", a different string from the single
                // key below that returns "Fujitsu Siemens Computers". Code that groups results by
                // exact name sees them as two manufacturers.
                case "00-00-0E":
                case "00-02-DC":
                case "00-0B-5D":
                case "00-0D-57":
                case "00-10-55":
                case "00-10-8C":
                case "00-17-42":
                case "00-23-26":
                case "00-E0-00":
                case "5C-9A-D8":
                case "8C-73-6E":
                case "B0-99-28":
                    return "Fujitsu Limited";
                case "00-30-05":
                    return "Fujitsu Siemens Computers";
                // Label order inside a group and between groups has no effect on the result, since
                // a string switch matches by value. The sorted order only helps a reader find a
                // key.
                case "00-01-E6":
                case "00-01-E7":
                case "00-02-A5":
                case "00-04-EA":
                case "00-08-02":
                case "00-08-83":
                case "00-08-C7":
                case "00-0B-CD":
                case "00-0D-9D":
                case "00-0E-7F":
                case "00-0E-B3":
                case "00-0F-20":
                case "00-0F-61":
                case "00-10-83":
                case "00-10-E3":
                case "00-11-0A":
                case "00-11-85":
                case "00-12-79":
                case "00-13-21":
                case "00-14-38":
                case "00-14-C":
                case "00-15-60":
                case "00-16-35":
                case "00-17-08":
                case "00-17-A4":
                case "00-18-71":
                case "00-18-FE":
                case "00-19-BB":
                case "00-1A-4B":
                case "00-1B-78":
                case "00-1C-C4":
                case "00-1E-0B":
                case "00-1F-29":
                case "00-21-5A":
                case "00-22-64":
                case "00-23-7D":
                case "00-24-81":
                case "00-25-B3":
                case "00-26-55":
                case "00-30-6E":
                case "00-30-C1":
                case "00-50-8B":
                case "00-60-B0":
                case "00-80-5F":
                case "08-00-09":
                case "10-1F-74":
                case "18-A9-05":
                case "1C-C1-DE":
                case "2C-27-D7":
                case "2C-41-38":
                case "2C-76-8A":
                case "3C-4A-92":
                case "3C-D9-2B":
                case "44-1E-A1":
                case "64-31-50":
                case "68-B5-99":
                case "78-AC-C0":
                case "78-E3-B5":
                case "78-E7-D1":
                case "98-4B-E1":
                case "9C-8E-99":
                case "B4-99-BA":
                case "B8-AF-67":
                case "D4-85-64":
                case "D8-D3-85":
                case "F4-CE-46":
                    return "Hewlett-Packard";
                // Fifteen keys map to "Hitachi". As in every group, a key written with lowercase
                // letters or another separator does not reach this return.
                case "00-00-87":
                case "00-02-05":
                case "00-03-46":
                case "00-04-D5":
                case "00-08-F7":
                case "00-0C-09":
                case "00-0C-CA":
                case "00-0E-66":
                case "00-10-2D":
                case "00-14-80":
                case "00-1F-67":
                case "00-60-E8":
                case "00-80-BC":
                case "D0-5F-CE":
                case "DC-17-5A":
                    return "Hitachi";
                // The ninety-one keys in this group all return "Samsung". A new key for the same
                // name is added as another label here instead of as a new return.
                case "00-00-F0":
                case "00-02-78":
                case "00-07-AB":
                case "00-09-18":
                case "00-12-47":
                case "00-12-FB":
                case "00-13-77":
                case "00-15-99":
                case "00-15-B9":
                case "00-16-32":
                case "00-16-6B":
                case "00-16-DB":
                case "00-17-C9":
                case "00-17-D5":
                case "00-18-AF":
                case "00-1A-8A":
                case "00-1B-98":
                case "00-1C-43":
                case "00-1D-25":
                case "00-1D-F6":
                case "00-1E-7D":
                case "00-1E-E1":
                case "00-1E-E2":
                case "00-1F-CC":
                case "00-1F-CD":
                case "00-21-19":
                case "00-21-4C":
                case "00-21-D1":
                case "00-21-D2":
                case "00-23-39":
                case "00-23-3A":
                case "00-23-C2":
                case "00-23-D6":
                case "00-23-D7":
                case "00-24-54":
                case "00-24-90":
                case "00-24-91":
                case "00-24-E9":
                case "00-25-38":
                case "00-25-66":
                case "00-25-67":
                case "00-26-37":
                case "00-26-5D":
                case "00-26-5F":
                case "00-E0-64":
                case "04-18-0F":
                case "0C-DF-A4":
                case "10-1D-C0":
                case "18-46-17":
                case "20-13-E0":
                case "34-C3-AC":
                case "38-16-D1":
                case "3C-5A-37":
                case "3C-62-00":
                case "3C-8B-FE":
                case "44-4E-1A":
                case "44-F4-59":
                case "54-92-BE":
                case "54-9B-12":
                case "60-A1-0A":
                case "60-D0-A9":
                case "68-EB-AE":
                case "78-25-AD":
                case "78-47-1D":
                case "78-D6-F0":
                case "8C-71-F8":
                case "8C-77-12":
                case "94-51-03":
                case "94-63-D1":
                case "98-0C-82":
                case "A0-07-98":
                case "A0-0B-BA":
                case "A0-75-91":
                case "A8-F2-74":
                case "B4-07-F9":
                case "BC-47-60":
                case "C8-7E-75":
                case "CC-05-1B":
                case "CC-F9-E8":
                case "D0-17-6A":
                case "D0-66-7B":
                case "D4-88-90":
                case "D4-E8-B2":
                case "E4-7C-F9":
                case "E4-E0-C5":
                case "E8-11-32":
                case "E8-E5-D6":
                case "EC-E0-9B":
                case "F4-9F-54":
                case "F4-D9-FB":
                case "FC-A1-3E":
                    return "Samsung";
                // Reached for null and for every key not listed, including keys in another format.
                // Callers can test for "Unknown" to detect an unmatched key, but they cannot tell
                // a malformed key from a well-formed key that is not listed.
                default:
                    return "Unknown";
            }
        }
    }
}
