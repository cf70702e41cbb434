/*
 * Splits the numeric key space into fixed ranges, one for each license kind, and maps a key's
 * value back to its kind. The static constructor builds the lookup dictionary once. GetRange reads
 * that dictionary by kind, and GetRegion scans it and returns the kind of the first range that
 * holds LicenseInfo.KeyValue, or Unknown if no range does.
 */
using System;
using System.Collections.Generic;
using LandeVio.Core;

namespace App.Printing
{
    internal static class RegionLookup
    {
        private static readonly Dictionary<RegionCode, Range<int>> _licenceValidationPool;
        private static readonly Range<int> _demoLicense;
        private static readonly Range<int> _standardStudio;
        private static readonly Range<int> _proStudio;
        private static readonly Range<int> _standardWi;
        private static readonly Range<int> _msQl;
        private static readonly Range<int> _msMl;
        private static readonly Range<int> _ciQl;
        private static readonly Range<int> _ciMl;
        private static readonly Range<int> _goldEdition;
        private static readonly Range<int> _reserved;

        static RegionLookup()
        {
            _demoLicense = new Range<int>(0, 5999999);
            _standardStudio = new Range<int>(6000000, 11999999);
            _proStudio = new Range<int>(12000000, 17999999);
            _standardWi = new Range<int>(18000000, 23999999);
            _msQl = new Range<int>(24000000, 29999999);
            _msMl = new Range<int>(30000000, 35999999);
            _ciQl = new Range<int>(36000000, 41999999);
            _ciMl = new Range<int>(42000000, 47999999);
            _goldEdition = new Range<int>(48000000, 59999999);
            _reserved = new Range<int>(60000000, 60466176); //36^5

            // Only the ranges added here take part in lookups; a range field that is never added
            // is never matched by GetRegion or returned by GetRange.
            var dictionary = new Dictionary<RegionCode, Range<int>>();
            dictionary.Add(RegionCode.DemoLicense, _demoLicense);
            dictionary.Add(RegionCode.CiQl, _ciQl);
            dictionary.Add(RegionCode.StandardStudio, _standardStudio);
            dictionary.Add(RegionCode.ProStudio, _proStudio);
            dictionary.Add(RegionCode.StandardWi, _standardWi);
            dictionary.Add(RegionCode.MsQl, _msQl);
            dictionary.Add(RegionCode.MsMl, _msMl);
            dictionary.Add(RegionCode.CiMl, _ciMl);
            dictionary.Add(RegionCode.Reserved, _reserved);

            _licenceValidationPool = dictionary;            
        }

        public static Range<int> GetRange(RegionCode licenseType)
        {
            // The dictionary indexer throws KeyNotFoundException for any code that was never
            // added, Unknown among them.
            return _licenceValidationPool[licenseType];
        }

        public static RegionCode GetRegion(LicenseInfo key)
        {
            int val = key.KeyValue;
            // The added ranges do not overlap, so the order of enumeration cannot change the
            // result; for example, a key value of 13000000 lies inside 12000000–17999999 and
            // yields ProStudio.
            foreach (var kvp in _licenceValidationPool)
            {
                if (kvp.Value.ContainsValue(val))
                {
                    return kvp.Key;
                }
            }
            return RegionCode.Unknown;
        }


    }
}
