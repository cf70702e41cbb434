using Neodynamic.WPF;

namespace LandeVio.UI.Controls
{
    /// <summary>
    /// Creates the barcode control of barcode elements.
    /// </summary>
    public static class BarcodeFactory
    {
        public static BarcodeUserControl CreateForSymbology(Symbology symbology)
        {
            var control = new BarcodeUserControl();
            control.Symbology = symbology;
            return control;
        }
    }

    /// <summary>
    /// Check characters shown in the human readable text of barcodes.
    /// </summary>
    public static class BarcodeUtils
    {
        private const string Code39Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        /// <summary>
        /// Code 39 modulo 43 check character; characters outside the set are skipped.
        /// </summary>
        public static string GetCode39Checksum(string code)
        {
            var sum = 0;
            foreach (var c in code.ToUpperInvariant())
            {
                var value = Code39Characters.IndexOf(c);
                if (value >= 0) sum += value;
            }
            return Code39Characters[sum % 43].ToString();
        }

        /// <summary>
        /// Code 93 check characters C and K (weights 1-20 and 1-15 from the right). The four
        /// shift characters (values 43-46) are shown as ($), (%), (/) and (+).
        /// </summary>
        public static string GetCode93Checksum(string code)
        {
            var values = new System.Collections.Generic.List<int>();
            foreach (var c in code.ToUpperInvariant())
            {
                var value = Code39Characters.IndexOf(c);
                if (value >= 0) values.Add(value);
            }

            var c1 = Weighted(values, 20);
            values.Add(c1);
            var k = Weighted(values, 15);
            return Code93Text(c1) + Code93Text(k);
        }

        /// <summary>
        /// Modulo 10 check digit (weights 3 and 1 from the right, as in EAN/UPC/ITF); non-digits
        /// are skipped.
        /// </summary>
        public static int GetModulus10Checksum(string code)
        {
            var sum = 0;
            var weight = 3;
            for (int i = code.Length - 1; i >= 0; i--)
            {
                if (!char.IsDigit(code[i])) continue;
                sum += (code[i] - '0') * weight;
                weight = weight == 3 ? 1 : 3;
            }
            return (10 - sum % 10) % 10;
        }

        private static int Weighted(System.Collections.Generic.IList<int> values, int maxWeight)
        {
            var sum = 0;
            var weight = 1;
            for (int i = values.Count - 1; i >= 0; i--)
            {
                sum += values[i] * weight;
                weight = weight == maxWeight ? 1 : weight + 1;
            }
            return sum % 47;
        }

        private static string Code93Text(int value)
        {
            switch (value)
            {
                case 43: return "($)";
                case 44: return "(%)";
                case 45: return "(/)";
                case 46: return "(+)";
                default: return Code39Characters[value].ToString();
            }
        }
    }
}
