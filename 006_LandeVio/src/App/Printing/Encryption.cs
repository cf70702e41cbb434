/*
 * Checks license keys and builds regular expressions that a license string must match.
 * LicenseValidator.Validate trims the input and rejects it on length, dash layout or check digit.
 * Otherwise it reads a five-character key out of it with the first key constant and hands both to
 * LicenseInfo. GenerateLicense turns a LicenseInfo back into an anchored LicensePattern, seeding
 * Random with its KeyValue so that one KeyValue gives one expression, and MatchesLicense tests the
 * info's LicenseString against that pattern. The reader and the generator both walk a key constant
 * four bits at a time, one nibble per group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LandeVio.Core.Extensions;

namespace App.Printing
{
    /// <summary>
    /// Wraps a regular expression; the parameterless form sets a flag that makes Matches return
    /// false without running any regex.
    /// </summary>
    internal sealed class LicensePattern
    {
        readonly bool _allow_all_for_design_time;

        string _test_expression;

        public LicensePattern()
        {
            _allow_all_for_design_time = true;
        }

        public LicensePattern(string test_expression)
        {
            this.TestExpression = test_expression;
        }

        public string TestExpression
        {
            get { return _test_expression; }
            private set { _test_expression = value; }
        }

        /// <summary>
        /// With the flag unset, Regex.IsMatch tests the input against TestExpression, so the
        /// anchors GenerateLicense adds turn this into a whole-string match.
        /// </summary>
        public bool Matches(string input)
        {
            if (_allow_all_for_design_time)
            {
                return false;
            }

            return Regex.IsMatch(input, TestExpression);
        }
    }

    internal sealed class LicenseValidator
    {
        const string _dictionary_1 = "E6TDVFU5XCYWGRN94VO3C33TK820Y03CRMTCR7EGWR7HGBHH2C7OPYNZA9Y3";
        const string _dictionary_2 = "2KCVMGN30HDRV19GWZBN3SSUR7UF9353V2KJWY9DR6Z586FCTK0FE7KM14QI";
        const string _dictionary_3 = "1GVON0UZHFKMK7BS9XM5TKPAMP00LMYXE1ZBMJM11ZURJHG9H39T1F76QW9Z";
        const int _key_1 = 213505;
        const int _key_2 = 629049;
        const int _key_3 = 629136;
        const int _key_4 = 629145;
        const int _key_5 = 592281;

        /// <summary>
        /// Indexed by position in the 29-character template GenerateLicense builds; entry n holds
        /// the characters that may fill position n, and only entries 0, 9 and 18 are non-empty.
        /// </summary>
        ReadOnlyCollection<string> _readonly_dictionary;

        readonly Regex dash_check = new Regex("^[a-zA-Z0-9]{4}\\-[a-zA-Z0-9]{4}\\-[a-zA-Z0-9]{4}\\-[a-zA-Z0-9]{4}\\-[a-zA-Z0-9]{4}\\-[a-zA-Z0-9]{4}\\-[a-zA-Z0-9]{1}$", RegexOptions.Compiled);

        internal LicenseValidator()
        {
            this._readonly_dictionary = (
                new List<string>
                {
                    "Y",
                    string.Empty, /*1*/
                    string.Empty, /*2*/
                    string.Empty, /*3*/
                    string.Empty, /*4*/
                    string.Empty, /*5*/
                    string.Empty, /*6*/
                    string.Empty, /*7*/
                    string.Empty, /*8*/
                    "Z",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "Y",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty
                }
            ).AsReadOnly();
        }

        /// <summary>
        /// The checks run in this order and the first one that fails decides the returned status.
        /// </summary>
        internal LicenseInfo Validate(string input)
        {
            input = input.Trim();

            if (input.Length != 29)
                return LicenseInfo.FromStatus(LicenseStatus.BadFormat);

            // The pattern wants six four-character alphanumeric groups and one final character,
            // all separated by dashes.
            if (!dash_check.IsMatch(input))
                return LicenseInfo.FromStatus(LicenseStatus.BadDashSpacing);

            bool checksum_result = this.VerifyCheckSum(input);

            if (!checksum_result)
                return LicenseInfo.FromStatus(LicenseStatus.BadChecksum);

            // Reads five characters using the nibbles of the first key, the same nibbles
            // GenerateLicense uses for key 0.
            string key = GetCharByIndex(input, _key_1);
            return LicenseInfo.FromLicense(input, key);
        }

        /// <summary>
        /// Computes a weighted mod-10 check digit over the text with its dashes removed. Characters
        /// at even indexes are summed and tripled, characters at odd indexes are summed once, and
        /// index 21 is skipped. For example, sums of 100 and 57 give 357, remainder 7, digit
        /// 10-7=3, so input[25] must be '3'; a remainder of 0 gives '0'.
        /// </summary>
        private bool VerifyCheckSum(string input)
        {
            var string_without_dashes = input.Replace("-", string.Empty);

            int sum_1 = 0;
            int sum_2 = 0;

            for (int i = 0; i < string_without_dashes.Length; i++)
            {
                if (i == 21) // ignore [2][1], checklum field
                    continue;

                // The sums add character codes, not digit values, because each char converts to
                // its int code.
                if ((i + 1) % 2 == 0)
                    sum_2 += string_without_dashes[i];
                else
                    sum_1 += string_without_dashes[i];
            }

            sum_1 *= 3;
            int sum_final = (sum_1 + sum_2) % 10;

            if (sum_final > 0)
                sum_final = 10 - sum_final;

            char check_sum = (char)(48 + sum_final);
            return input[25] == check_sum;
        }

        internal LicensePattern GenerateLicense(LicenseInfo result)
        {
            try
            {
                Random r = new Random(result.KeyValue);
                StringBuilder string_builder = new StringBuilder();

                // Builds "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", putting a dash wherever Length % 6 == 5,
                // at indexes 5, 11, 17 and 23.
                while (string_builder.Length < 29)
                {
                    string_builder.Append(string_builder.Length % 6 == 5 ? "-" : "X");
                }

                // Keys 0 to 4 each write one character into each of the five groups, and a later
                // key overwrites an earlier one where their positions meet.
                foreach (var i in Enumerable.Range(0, 5))
                {
                    int key = _GetKeyValueById(i);

                    for (int j = 0; j < 5; j++)
                    {
                        var last_4 = key & 0xF;
                        // The low nibble is the offset inside group j, which starts at j*6; for
                        // example, nibble 2 in group 1 targets index 8.
                        var real_index = last_4 + (j * 6);

                        // Nibble 9 leaves the template character at that position untouched.
                        if (last_4 == 9)
                        {
                            int chance = r.Next(0, 1);
                        }
                        else if (i == 0) // put in our normal stuff
                        {
                            string_builder[real_index] = result.KeyString[j];
                        }
                        else
                        {
                            string_builder[real_index] = _readonly_dictionary[real_index][r.Next(0, _readonly_dictionary[real_index].Length-1)];
                        }

                        key >>= 4;
                    }
                }

                // The anchors make the Regex.IsMatch call in LicensePattern require the whole
                // string to match.
                string_builder.Insert(0, "^");
                string_builder.Append("$");

                return new LicensePattern(string_builder.ToString());
            }
            catch (Exception)
            {

            }

            // Reached only when building the pattern throws, and then returns the parameterless
            // pattern, whose Matches returns false.
            return new LicensePattern();
        }

        /// <summary>
        /// Null arguments throw, and an info whose IsValid is false never matches.
        /// </summary>
        internal bool MatchesLicense(LicenseInfo result, LicensePattern lte)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            if (lte == null)
            {
                throw new ArgumentNullException("lte");
            }

            if (result.IsValid)
                return lte.Matches(result.LicenseString);

            return false;
        }

        /// <summary>
        /// Maps ids 0 to 4 to the five key constants in order; any other id throws
        /// ArgumentException.
        /// </summary>
        static int _GetKeyValueById(int input)
        {
            switch (input)
            {
                case 0:
                    return _key_1;
                case 1:
                    return _key_2;
                case 2:
                    return _key_3;
                case 3:
                    return _key_4;
                case 4:
                    return _key_5;

                default:
                    throw new ArgumentException("The _key_{0} does not exist".Format(input));
            }
        }

        /// <summary>
        /// Builds one character per group, five in all, taking the key's nibbles from the lowest
        /// up: character i comes from input[nibble + i*6], and nibble 9 yields "X". For example,
        /// low nibbles 2 then 3 read input[2] and then input[9].
        /// </summary>
        static string GetCharByIndex(string input, int index)
        {
            var string_builder = new StringBuilder();
            var key = index;
            while (string_builder.Length < 5)
            {
                var last_4 = key & 0xF;
                var real_index = last_4 + (string_builder.Length * 6);

                string_builder.Append(last_4 == 9 ? "X" : input[real_index].ToString());
                key >>= 4;
            }

            return string_builder.ToString();
        }
    }
}
