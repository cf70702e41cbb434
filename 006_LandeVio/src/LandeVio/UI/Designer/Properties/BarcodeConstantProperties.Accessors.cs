using System.Windows.Media;
using Neodynamic.WPF;

namespace LandeVio.UI.Designer.Properties
{
    /// <summary>
    /// The accessors of the barcode options whose descriptors the static constructor builds
    /// (BarcodeConstantProperties.StaticConstructor.cs) and that no other part holds: each reads
    /// or writes the control property of the same name.
    /// </summary>
    public partial class BarcodeConstantProperties
    {
        private static Neodynamic.WPF.Stretch GetStretch(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Stretch;
        }

        private static void SetStretch(Neodynamic.WPF.BarcodeProfessional barcode, Neodynamic.WPF.Stretch value)
        {
            barcode.Stretch = value;
        }

        private static bool GetConformToStandard(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.ConformToStandard;
        }

        private static void SetConformToStandard(LandeVio.UI.Controls.BarcodeUserControl barcode, bool value)
        {
            barcode.ConformToStandard = value;
        }

        private static bool GetAntiAlias(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AntiAlias;
        }

        private static void SetAntiAlias(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.AntiAlias = value;
        }

        private static bool GetExtended(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Extended;
        }

        private static void SetExtended(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.Extended = value;
        }

        private static string GetAztecCodeByteEncodingName(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AztecCodeByteEncodingName;
        }

        private static void SetAztecCodeByteEncodingName(Neodynamic.WPF.BarcodeProfessional barcode, string value)
        {
            barcode.AztecCodeByteEncodingName = value;
        }

        private static int GetAztecCodeErrorCorrection(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AztecCodeErrorCorrection;
        }

        private static void SetAztecCodeErrorCorrection(Neodynamic.WPF.BarcodeProfessional barcode, int value)
        {
            barcode.AztecCodeErrorCorrection = value;
        }

        private static AztecCodeFormat GetAztecCodeFormat(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AztecCodeFormat;
        }

        private static void SetAztecCodeFormat(Neodynamic.WPF.BarcodeProfessional barcode, AztecCodeFormat value)
        {
            barcode.AztecCodeFormat = value;
        }

        private static double GetAztecCodeModuleSize(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AztecCodeModuleSize;
        }

        private static void SetAztecCodeModuleSize(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.AztecCodeModuleSize = value;
        }

        private static bool GetAztecCodeProcessTilde(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AztecCodeProcessTilde;
        }

        private static void SetAztecCodeProcessTilde(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.AztecCodeProcessTilde = value;
        }

        private static int GetAztecCodeRune(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AztecCodeRune;
        }

        private static void SetAztecCodeRune(Neodynamic.WPF.BarcodeProfessional barcode, int value)
        {
            barcode.AztecCodeRune = value;
        }

        private static BarcodeAlignment GetBarcodeAlignment(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.BarcodeAlignment;
        }

        private static void SetBarcodeAlignment(Neodynamic.WPF.BarcodeProfessional barcode, BarcodeAlignment value)
        {
            barcode.BarcodeAlignment = value;
        }

        private static bool GetAddChecksum(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.AddChecksum;
        }

        private static void SetAddChecksum(Neodynamic.WPF.BarcodeProfessional barcode, bool value)
        {
            barcode.AddChecksum = value;
        }

        private static Brush GetBackground(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.Background;
        }

        private static void SetBackground(Neodynamic.WPF.BarcodeProfessional barcode, Brush value)
        {
            barcode.Background = value;
        }

        private static System.Windows.Media.Color GetBarColor(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.BarColor;
        }

        private static void SetBarColor(Neodynamic.WPF.BarcodeProfessional barcode, System.Windows.Media.Color value)
        {
            barcode.BarColor = value;
        }

        private static double GetBarHeight(LandeVio.UI.Controls.BarcodeUserControl barcode)
        {
            return barcode.BarHeight;
        }

        private static void SetBarHeight(LandeVio.UI.Controls.BarcodeUserControl barcode, double value)
        {
            barcode.BarHeight = value;
        }

        private static double GetBarWidth(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.BarWidth;
        }

        private static void SetBarWidth(Neodynamic.WPF.BarcodeProfessional barcode, double value)
        {
            barcode.BarWidth = value;
        }

        private static double GetBarRatio(Neodynamic.WPF.BarcodeProfessional barcode)
        {
            return barcode.BarRatio;
        }
    }
}
