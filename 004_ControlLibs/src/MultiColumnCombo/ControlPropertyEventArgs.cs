/*
 * Declares handler types for column add, remove and display-change events; add and remove share
 * one argument type.
 */
namespace ControlLibs.MultiColumnCombo
{
    public delegate void AddCCBColumnHandler(object sender, CCBColumnCollectionEventArgs e);

    public delegate void ChangeColumnDisplayHandler(object sender, CCBColumnEventArgs e);

    public delegate void RemoveCCBColumnHandler(object sender, CCBColumnCollectionEventArgs e);
}
