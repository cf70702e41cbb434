/*
 * Holds the settings for a print with manual cuts: the row numbers to print, the cut interval and
 * an optional printer name. The constructors set everything once, and the private setters keep
 * anything else from changing them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;


using LandeVio.Data;
using LandeVio.Data.Model;
using LandeVio.UI.Core.Resources.Strings;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Composites;
using LandeVio.UI.Dialogs;

using LandeVio.UI.Modules.Core;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.ViewModels;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using System.Drawing.Printing;
using System.Windows.Documents;
using System.Windows.Xps;
using LandeVio.Core;


namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Context for manual cut option printing
    /// </summary>
    public sealed class PrintCutContext
    {
        public int CutEach
        {
            get;
            private set;
        }

        public string Printer
        {
            get;
            private set;
        }

        public int[] Rows
        {
            get;
            private set;
        }

        /// <summary>
        /// Builds an inclusive row range, and a reversed range collapses to its stop row. For
        /// example, start 7 and stop 3 give Rows {3}, while start 2 and stop 4 give {2, 3, 4}.
        /// </summary>
        public PrintCutContext(int start, int stop, int cutEach, string printer = null)
        {
            if (start > stop)
            {
                start = stop;
            }

            List<int> rows = new List<int>();

            for (int i = start; i <= stop; i++)
            {
                rows.Add(i);
            }

            Rows = rows.ToArray();
            CutEach = cutEach;

            Printer = printer;
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy, so later changes to that array show in
        /// Rows.
        /// </summary>
        public PrintCutContext(int[] rows, int cutEach, string printer = null)
        {
            Rows = rows;
            CutEach = cutEach;

            Printer = printer;
        }
    }
}
