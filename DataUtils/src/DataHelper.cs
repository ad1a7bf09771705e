/*
 * Maps country codes to display names and converts timestamps between time bases. Both members are
 * static and share no state. GetCountryName reads the CountryCodes table and upper-cases its
 * argument so that lookups match the upper-case keys. GetDateTime picks a conversion by TimeKind
 * and uses its shift argument in only one branch.
 */
using System.Collections.Generic;

namespace DataUtils
{
    /// <summary>
    /// Has no instance state: every member is static, so callers use it without creating an object.
    /// </summary>
    public class DataHelper
    {

        /// <summary>
        /// Built once when the type is initialized. The collection initializer calls Add, so a
        /// repeated key would throw here, and every first use of DataHelper would then fail with a
        /// TypeInitializationException; check for an existing key before adding one. Values need
        /// not be unique: "CD" and "CG" both map to "Congo", so turning a name back into a code is
        /// not one-to-one. readonly fixes only the reference, so any caller can still add or remove
        /// entries, and the change is seen everywhere in the process. The default comparer is
        /// ordinal and case-sensitive, which is why every key is written in upper case.
        /// </summary>
        public static readonly Dictionary<string, string> CountryCodes = new Dictionary<string, string>
        {
            {"AF", "Afghanistan"},
            {"AL", "Albania"},
            {"DZ", "Algeria"},
            {"AD", "Andorra"},
            {"AO", "Angola"},
            {"AI", "Anguilla"},
            {"AQ", "Antarctica"},
            {"AG", "Antigua and Barbuda"},
            {"SA", "Saudi Arabia"},
            {"AR", "Argentina"},
            {"AM", "Armenia"},
            {"AW", "Aruba"},
            {"AU", "Australia"},
            {"AT", "Austria"},
            {"AZ", "Azerbaijan"},
            {"BS", "Bahamas"},
            {"BH", "Bahrain"},
            {"BD", "Bangladesh"},
            {"BB", "Barbados"},
            {"BE", "Belgium"},
            {"BZ", "Belize"},
            {"BJ", "Benin"},
            {"BM", "Bermuda"},
            {"BT", "Bhutan"},
            {"BY", "Belarus"},
            {"BO", "Bolivia"},
            {"BQ", "Bonaire"},
            {"BA", "Bosnia and Herzegovina"},
            {"BW", "Botswana"},
            {"BR", "Brazil"},
            {"BN", "Brunei Darussalam"},
            {"IO", "British Indian Ocean Territory"},
            {"VG", "Virgin Islands, British"},
            {"BG", "Bulgaria"},
            {"BF", "Burkina Faso"},
            {"BI", "Burundi"},
            {"CL", "Chile"},
            {"CN", "China"},
            {"HR", "Croatia"},
            {"CW", "Curaçao"},
            {"CY", "Cyprus"},
            {"TD", "Chad"},
            {"ME", "Montenegro"},
            {"CZ", "Czech Republic"},
            {"UM", "United States Minor Outlying Islands"},
            {"DK", "Denmark"},
            {"CD", "Congo"},
            {"DM", "Dominica"},
            {"DO", "Dominican Republic"},
            {"DJ", "Djibouti"},
            {"EG", "Egypt"},
            {"EC", "Ecuador"},
            {"ER", "Eritrea"},
            {"EE", "Estonia"},
            {"ET", "Ethiopia"},
            {"FK", "Falkland Islands"},
            {"FJ", "Fiji"},
            {"PH", "Philippines"},
            {"FI", "Finland"},
            {"FR", "France"},
            {"TF", "French Southern Territories"},
            {"GA", "Gabon"},
            {"GM", "Gambia"},
            {"GS", "South Georgia and the South Sandwich Islands"},
            {"GH", "Ghana"},
            {"GI", "Gibraltar"},
            {"GR", "Greece"},
            {"GD", "Grenada"},
            {"GL", "Greenland"},
            {"GE", "Georgia"},
            {"GU", "Guam"},
            {"GG", "Guernsey"},
            {"GF", "French Guiana"},
            {"GY", "Guyana"},
            {"GP", "Guadeloupe"},
            {"GT", "Guatemala"},
            {"GW", "Guinea-Bissau"},
            {"GQ", "Equatorial Guinea"},
            {"GN", "Guinea"},
            {"HT", "Haiti"},
            {"ES", "Spain"},
            {"NL", "Netherlands"},
            {"HN", "Honduras"},
            {"HK", "Hong Kong"},
            {"IN", "India"},
            {"ID", "Indonesia"},
            {"IQ", "Iraq"},
            {"IR", "Iran"},
            {"IE", "Ireland"},
            {"IS", "Iceland"},
            {"IL", "Israel"},
            {"JM", "Jamaica"},
            {"JP", "Japan"},
            {"YE", "Yemen"},
            {"JE", "Jersey"},
            {"JO", "Jordan"},
            {"KY", "Cayman Islands"},
            {"KH", "Cambodia"},
            {"CM", "Cameroon"},
            {"CA", "Canada"},
            {"QA", "Qatar"},
            {"KZ", "Kazakhstan"},
            {"KE", "Kenya"},
            {"KG", "Kyrgyzstan"},
            {"KI", "Kiribati"},
            {"CO", "Colombia"},
            {"KM", "Comoros"},
            {"CG", "Congo"},
            {"KR", "South Korea"},
            {"KP", "North Korea"},
            {"CR", "Costa Rica"},
            {"CU", "Cuba"},
            {"KW", "Kuwait"},
            {"LA", "Lao People's Democratic Republic"},
            {"LS", "Lesotho"},
            {"LB", "Lebanon"},
            {"LR", "Liberia"},
            {"LY", "Libyan Arab Jamahiriya"},
            {"LI", "Liechtenstein"},
            {"LT", "Lithuania"},
            {"LU", "Luxembourg"},
            {"LV", "Latvia"},
            {"MK", "Macedonia"},
            {"MG", "Madagascar"},
            {"YT", "Mayotte"},
            {"MO", "Macao"},
            {"MW", "Malawi"},
            {"MV", "Maldives"},
            {"MY", "Malaysia"},
            {"ML", "Mali"},
            {"MT", "Malta"},
            {"MP", "Northern Mariana Islands"},
            {"MA", "Morocco"},
            {"MQ", "Martinique"},
            {"MR", "Mauritania"},
            {"MU", "Mauritius"},
            {"MX", "Mexico"},
            {"FM", "Micronesia"},
            {"MM", "Myanmar"},
            {"MD", "Moldova"},
            {"MC", "Monaco"},
            {"MN", "Mongolia"},
            {"MS", "Montserrat"},
            {"MZ", "Mozambique"},
            {"NA", "Namibia"},
            {"NR", "Nauru"},
            {"NP", "Nepal"},
            {"DE", "Germany"},
            {"NE", "Niger"},
            {"NG", "Nigeria"},
            {"NI", "Nicaragua"},
            {"NU", "Niue"},
            {"NF", "Norfolk Island"},
            {"NO", "Norway"},
            {"NC", "New Caledonia"},
            {"NZ", "New Zealand"},
            {"OM", "Oman"},
            {"PK", "Pakistan"},
            {"PW", "Palau"},
            {"PS", "Palestinian Territory"},
            {"PA", "Panama"},
            {"PG", "Papua New Guinea"},
            {"PY", "Paraguay"},
            {"PE", "Peru"},
            {"PN", "Pitcairn"},
            {"PF", "French Polynesia"},
            {"PL", "Poland"},
            {"PR", "Puerto Rico"},
            {"PT", "Portugal"},
            {"ZA", "South Africa"},
            {"CF", "Central African Republic"},
            {"CV", "Cape Verde"},
            {"RE", "Réunion"},
            {"RU", "Russian Federation"},
            {"RO", "Romania"},
            {"RW", "Rwanda"},
            {"EH", "Western Sahara"},
            {"KN", "Saint Kitts and Nevis"},
            {"LC", "Saint Lucia"},
            {"VC", "Saint Vincent and the Grenadines"},
            {"BL", "Saint Barthélemy"},
            {"MF", "Saint Martin"},
            {"PM", "Saint Pierre and Miquelon"},
            {"SV", "El Salvador"},
            {"AS", "American Samoa"},
            {"WS", "Samoa"},
            {"SM", "San Marino"},
            {"SN", "Senegal"},
            {"RS", "Serbia"},
            {"SC", "Seychelles"},
            {"SL", "Sierra Leone"},
            {"SG", "Singapore"},
            {"SX", "Sint Maarten"},
            {"SK", "Slovakia"},
            {"SI", "Slovenia"},
            {"SO", "Somalia"},
            {"LK", "Sri Lanka"},
            {"US", "United States"},
            {"SZ", "Swaziland"},
            {"S1", "Scotland"},
            {"SD", "Sudan"},
            {"SS", "South Sudan"},
            {"SR", "Suriname"},
            {"SJ", "Svalbard and Jan Mayen"},
            {"SY", "Syrian Arab Republic"},
            {"CH", "Switzerland"},
            {"SE", "Sweden"},
            {"TJ", "Tajikistan"},
            {"TH", "Thailand"},
            {"TW", "Taiwan"},
            {"TZ", "Tanzania"},
            {"TL", "Timor-Leste"},
            {"TG", "Togo"},
            {"TK", "Tokelau"},
            {"TO", "Tonga"},
            {"TT", "Trinidad and Tobago"},
            {"TN", "Tunisia"},
            {"TR", "Turkey"},
            {"TM", "Turkmenistan"},
            {"TC", "Turks and Caicos Islands"},
            {"TV", "Tuvalu"},
            {"UG", "Uganda"},
            {"UA", "Ukraine"},
            {"UY", "Uruguay"},
            {"UZ", "Uzbekistan"},
            {"VU", "Vanuatu"},
            {"WF", "Wallis and Futuna"},
            {"VA", "Holy See"},
            {"VE", "Venezuela"},
            {"HU", "Hungary"},
            {"GB", "United Kingdom"},
            {"VN", "Viet Nam"},
            {"IT", "Italy"},
            {"CI", "Côte d'Ivoire"},
            {"BV", "Bouvet Island"},
            {"CX", "Christmas Island"},
            {"IM", "Isle of Man"},
            {"SH", "Saint Helena"},
            {"AX", "Åland Islands"},
            {"CK", "Cook Islands"},
            {"VI", "Virgin Islands, U.S."},
            {"HM", "Heard Island and McDonald Islands"},
            {"CC", "Cocos (Keeling) Islands"},
            {"MH", "Marshall Islands"},
            {"FO", "Faroe Islands"},
            {"SB", "Solomon Islands"},
            {"ST", "Sao Tome and Principe"},
            {"ZM", "Zambia"},
            {"ZW", "Zimbabwe"},
            {"AE", "United Arab Emirates"},
            {"XX", "International"}
        };

        /// <summary>
        /// Returns time in the base chosen by kind. shift is in hours and matters only for
        /// TimeKind.EventLocal. Each conversion follows time.Kind, so the result depends on how the
        /// caller's DateTime is marked.
        /// </summary>
        public static System.DateTime GetDateTime(System.DateTime time, TimeKind kind, double shift)
        {
            // Local: ToLocalTime treats an Unspecified value as UTC and leaves a value already
            // marked Local as it is. The result is marked Local.
            if (TimeKind.Local == kind)
            {
                return time.ToLocalTime();
            }
            else if (TimeKind.UTC == kind)
            {
                // UTC: no conversion is done, so a value marked Local or Unspecified comes back
                // unchanged rather than being turned into UTC.
                return time;
            }
            else if (TimeKind.EventLocal == kind)
            {
                // EventLocal: first normalizes to UTC, and here an Unspecified value is taken as
                // local time, the opposite of the Local branch. It then adds shift hours, and
                // AddHours keeps the Utc kind, so the result carries event-local clock time while
                // marked Utc. Example: 10:00 UTC with shift 2.5 gives 12:30. A negative shift
                // moves the time back.
                return time.ToUniversalTime().AddHours(shift);
            }
            // Reached for any TimeKind value not matched above, and returns time as passed.
            return time;
        }

        /// <summary>
        /// Returns the name for code regardless of letter case. Example: "gb" becomes "GB" and
        /// yields "United Kingdom", while "zz" yields an empty string. code must not be null,
        /// because ToUpper is called on it directly and a null throws NullReferenceException.
        /// </summary>
        public static string GetCountryName(string code)
        {
            // The upper-cased code is computed twice, once for the check and once for the index.
            // Both must use the same conversion, or the index could throw KeyNotFoundException
            // after a passing check. Surrounding whitespace is not trimmed, so " GB" is not found.
            if (CountryCodes.ContainsKey(code.ToUpper()))
            {
                return CountryCodes[code.ToUpper()];
            }
            return "";
        }
    }
}
