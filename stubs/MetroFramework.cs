// Stand-in for MetroFramework (MetroModernUI), which NuGet does not serve here. Launcher.cs only
// names its namespaces in using lines and uses none of its types, so empty namespaces suffice.
namespace MetroFramework { }
namespace MetroFramework.Forms { }
namespace MetroFramework.Controls { }
namespace MetroFramework.Drawing { }
