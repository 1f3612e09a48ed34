using System;

namespace ControlLibs.MultiColumnCombo
{
    /// <summary>
    /// Raised when a column is added to or removed from the combo's columns.
    /// </summary>
    public class CCBColumnCollectionEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Raised when a column's display changes.
    /// </summary>
    public class CCBColumnEventArgs : EventArgs
    {
    }
}
