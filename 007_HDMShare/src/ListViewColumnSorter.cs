using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Sorts ListView rows by one column, case-insensitively, in the order set through Order.
/// </summary>
public class ListViewColumnSorter : System.Collections.IComparer
{
    // Specifies the column to be sorted 
    private int ColumnToSort;
    // Specifies the order in which to sort (i.e. 'Ascending'). 
    private System.Windows.Forms.SortOrder OrderOfSort;
    // Case insensitive comparer object 
    private System.Collections.CaseInsensitiveComparer ObjectCompare;

    // Class constructor.  Initializes various elements 

    public ListViewColumnSorter()
    {
        // Initialize the column to '0'/ 
        ColumnToSort = 0;

        // Initialize the sort order to 'none'
        OrderOfSort = System.Windows.Forms.SortOrder.None;

        // Initialize the CaseInsensitiveComparer object 
        ObjectCompare = new System.Collections.CaseInsensitiveComparer();
    }

    // This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison. 
    // x - [in] First object to be compared 
    // y - [in] Second object to be compared 
    // The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y' 
    public int Compare(object x, object y)
    {
        int compareResult;
        ListViewItem listviewX, listviewY;

        // Cast the objects to be compared to ListViewItem objects 

        listviewX = (ListViewItem)x;
        listviewY = (ListViewItem)y;

        // Rows with a single sub-item always come before rows with more, in both sort directions.
        if (listviewX.SubItems.Count == 1)
        {
            // Two single-sub-item rows are compared only when sorting column 0, where index 0
            // always exists. Otherwise x is placed first.
            if (listviewY.SubItems.Count == 1 && ColumnToSort == 0)
            {
                compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
                // Unlike the general path below, SortOrder.None still returns the real comparison
                // here.
                if (OrderOfSort == SortOrder.Descending)
                    compareResult = -compareResult;

                return compareResult;
            }
            else
                return -1;
        }
        if (listviewY.SubItems.Count == 1)
            return 1;


        // Compare the two items 

        compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

        // Calculate correct return value based on object comparison 
        if (OrderOfSort == SortOrder.Ascending)
        {
            // Ascending sort is selected, return normal result of compare operation 
            return compareResult;
        }
        else if (OrderOfSort == SortOrder.Descending)
        {
            // Descending sort is selected, return negative result of compare operation 
            return (-compareResult);
        }
        else
        {
            // Return '0' to indicate they are equal 
            return 0;
        }
    }

    /// <summary>
    /// Not range-checked; a column beyond a row's sub-items fails only when Compare runs.
    /// </summary>
    public int SortColumn
    {
        set
        {
            ColumnToSort = value;
        }
        get
        {
            return ColumnToSort;
        }
    }

    public System.Windows.Forms.SortOrder Order
    {
        set
        {
            OrderOfSort = value;
        }
        get
        {
            return OrderOfSort;
        }
    }
} 
