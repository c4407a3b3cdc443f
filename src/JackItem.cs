using System.Windows;
using System.Windows.Controls;

namespace RalvoNia.HP
{
    /// <summary>
    /// Has no parameterless constructor, so XAML cannot create it. Row and Column remain publicly
    /// settable.
    /// </summary>
    public class JackItem : ContentControl
    {
        /// <summary>
        /// Current item row
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// Current item column
        /// </summary>
        public int Column { get; set; }

        public JackItem(int row, int column)
        {
            Row = row;
            Column = column;  
        }
    }
}
