namespace ControlLibs.MultiColumnCombo
{

    /* Sort the datasource based on a column.
     * DESC = Descending Arrangement
     * ASC = Ascending Arrangement
    */
    public enum SortOrder
    {
        /// <summary>
        /// DESC is 0, so an unset SortOrder means descending.
        /// </summary>
        DESC = 0,
        ASC = 1
    }

}
