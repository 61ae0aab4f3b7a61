// Stand-in for Janus GridEX written for this project: a grid on DataGridView.
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEX : DataGridView
    {
    }
}
