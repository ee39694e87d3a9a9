// Plain stand-in for the AvalonDock docking library: the manager shows its layout and docks
// nothing.
using System.Windows.Controls;

namespace AvalonDock
{
    public class DockingManager : Decorator
    {
    }
}
