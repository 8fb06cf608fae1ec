using System.IO.Ports;
using System.Threading;  // 导入多线程
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using System.Linq.Expressions;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using static RF_Setting.Module;

namespace RF_Setting
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
