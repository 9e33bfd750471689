using System.Windows;

namespace MideRia
{
    public partial class App : Application
    {
    }
}
