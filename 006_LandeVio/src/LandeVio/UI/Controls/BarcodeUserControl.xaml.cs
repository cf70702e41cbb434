/*
 * Builds the barcode control and subscribes it to changes on the inner Barcode element, then
 * removes those subscriptions when it is disposed. Changes to code, checksum, start/stop
 * characters and symbology rebuild the displayed text through BuildHumanReadableText. Changes to
 * quiet zone, bar height, bar width and stretch, and resizes of the control itself, rerun the
 * font-fitting pass in BarcodeSizeChanged. Dispose removes every handler the constructor adds.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Controls
{
    /// <summary>
    /// Interaction logic for BarcodeUserControl.xaml
    /// </summary>
    public sealed partial class BarcodeUserControl : UserControl, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeUserControl"/> class.
        /// </summary>
        public BarcodeUserControl()
        {
            // Must run first, because it creates Barcode and the two text blocks that the calls
            // below use.
            InitializeComponent();

            AttachProperties(Neodynamic.WPF.BarcodeProfessional.CodeProperty, Barcode);
            AttachProperties(Neodynamic.WPF.BarcodeProfessional.AddChecksumProperty, Barcode);
            AttachProperties(Neodynamic.WPF.BarcodeProfessional.DisplayChecksumProperty, Barcode);
            AttachProperties(Neodynamic.WPF.BarcodeProfessional.DisplayStartStopCharProperty, Barcode);
            AttachProperties(Neodynamic.WPF.BarcodeProfessional.SymbologyProperty, Barcode);
            // The property callbacks only fire on later changes, so the text and quiet zone are
            // computed once here from the defaults.
            BuildHumanReadableText();
            HandleQuietZoneChanged();

            // These are attached after the initial quiet zone is set, so that first assignment to
            // Barcode.QuietZone does not start a size pass.
            AttachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.QuietZoneProperty, Barcode);
            AttachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.BarHeightProperty, Barcode);
            AttachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.BarWidthProperty, Barcode);
            AttachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.StretchProperty, Barcode);

            this.SizeChanged += new SizeChangedEventHandler(BarcodeSizeChanged);

            Barcode.Pdf417Rows = 0;
            Barcode.Pdf417Columns = 0;
        }

        private bool disposed = false;
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // The flag is set before detaching, so a repeated Dispose call never removes the
            // handlers twice.
            disposed = true;
            if (disposing)
            {
                // dispose managed resources
                if (Barcode != null)
                {
                    DetachProperties(Neodynamic.WPF.BarcodeProfessional.CodeProperty, Barcode);
                    DetachProperties(Neodynamic.WPF.BarcodeProfessional.AddChecksumProperty, Barcode);
                    DetachProperties(Neodynamic.WPF.BarcodeProfessional.DisplayChecksumProperty, Barcode);
                    DetachProperties(Neodynamic.WPF.BarcodeProfessional.DisplayStartStopCharProperty, Barcode);
                    DetachProperties(Neodynamic.WPF.BarcodeProfessional.SymbologyProperty, Barcode);
                    DetachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.QuietZoneProperty, Barcode);
                    DetachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.BarHeightProperty, Barcode);
                    DetachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.BarWidthProperty, Barcode);
                    DetachFontChangedProperties(Neodynamic.WPF.BarcodeProfessional.StretchProperty, Barcode);
                    this.SizeChanged -= new SizeChangedEventHandler(BarcodeSizeChanged);
                }
                // Barcode is cleared only after detaching, because each detach call looks up the
                // property descriptor on this element.
                Barcode = null;
            }
        }

        /// <summary>
        ///  Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
