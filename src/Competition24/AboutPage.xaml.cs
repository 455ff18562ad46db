/*
 * Builds the about page from its markup; the page has no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Competition24
{
    public partial class AboutPage : PhoneApplicationPage
    {
        // 构造函数
        public AboutPage()
        {
            InitializeComponent();
        }

    }
}
