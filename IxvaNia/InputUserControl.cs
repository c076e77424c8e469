/*
 * User control whose constructor builds the designer-laid-out device, COM port and TCP/IP settings
 * controls.
 */
using System.Windows.Forms;

namespace IxvaNia;

public partial class InputUserControl : UserControl
{
    public InputUserControl()
    {
        InitializeComponent();
    }
}
