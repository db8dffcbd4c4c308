/*
 * Holds host CAD details: version, bitness, OS version, attached screens, and callbacks that
 * return printer folder paths.
 */
using System;

namespace DormeLix.Presenter.App
{
    public class AcadInfo
    {
        public string AcadVersion { get; set; }

        public string AcadBit { get; set; }

        public string SystemVersion { get; set; }

        public System.Windows.Forms.Screen[] Screens { get; set; }

        /// <summary>
        /// These are delegates, so each read calls the function and gets the path as it is at that
        /// moment.
        /// </summary>
        public Func<string> PrinterConfigDir { get; set; }

        public Func<string> PrinterDescDir { get; set; }

        public Func<string> PrinterStyleSheetDir { get; set; }
    }
}
