// Stand-in for the Xceed WPF Toolkit, which is not available here: the Material* controls are the
// plain WPF controls under the toolkit's names.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class MaterialTabControl : TabControl
    {
    }

    public class MaterialTabItem : TabItem
    {
    }

    public class MaterialCheckBox : CheckBox
    {
    }
}
