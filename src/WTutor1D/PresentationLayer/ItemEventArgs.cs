/*
 * Event arguments carrying one item of any type, settable after construction.
 */
using System;

namespace WTutor1D.PresentationLayer
{
    public class ItemEventArgs<TItem> : EventArgs
    {
        public TItem Item { get; set; }

        public ItemEventArgs(TItem item) { Item = item; }
    }
}
