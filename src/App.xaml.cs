using System.Windows;

namespace 栄養バランサー_WPF__20190728__
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
    }
}
