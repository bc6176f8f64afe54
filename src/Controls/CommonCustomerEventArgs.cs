/*
 * Event data for ScanBefore; a handler sets Cancel to stop the scan.
 */
using System.ComponentModel;

namespace Torvoza.Controls
{
    public class CommonCustomerEventArgs : CancelEventArgs
    {
    }
}
