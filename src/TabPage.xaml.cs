/*
 * Tabbed page whose constructor only loads its XAML-defined content.
 */
using Xamarin.Forms;

namespace BRAVELIO
{
    public partial class TabPage : TabbedPage
    {
        public TabPage()
        {
            InitializeComponent();
        }
    }
}
