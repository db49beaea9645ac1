/*
 * Spreads a control's children evenly across its width by setting only each child's Left, with the
 * last child leftmost.
 */
using System.Windows.Forms;

namespace ZalleDor
{
    public static class GroupBoxItemSpace
    {

        public static void GroupBoxCenterControlsHorizontally(Control c)
        {
            
            int i = 1;
            for (int i2 = c.Controls.Count - 1; i2 > -1; i2--)
            {
                // With 3 children and a Width of 400, the children at indexes 2, 1 and 0 get Lefts
                // of 100, 200 and 300.
                double left = c.Width * (i / (double)(c.Controls.Count + 1));
                c.Controls[i2].Left = (int)left;
                i++;
            }
            
            

        }
    }
}
