using System.Windows.Forms;
using EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20
{
	public partial class GradientBrushPanel : UserControl
	{
	}
}
