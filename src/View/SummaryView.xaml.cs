/*
 * Code-behind for the session summary window; once the native window exists it applies two
 * WpfWindowHelper adjustments before running the base handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Dravadex.Fx;

namespace Dravadex.View
{
    public partial class SummaryView
    {
        public SummaryView()
        {
            InitializeComponent();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            WpfWindowHelper.HideMinimizeAndMaximizeBoxes(this);
            WpfWindowHelper.HideSysMenu(this);
            base.OnSourceInitialized(e);
        }
    }
}
