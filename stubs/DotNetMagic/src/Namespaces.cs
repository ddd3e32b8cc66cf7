// Stand-in for Crownwood.DotNetMagic (Crownwood Software): namespaces the project only imports
// (using Crownwood.DotNetMagic.Forms / .Themes / .Menus.Collections, and DotNetMagic.Controls without
// the Crownwood prefix). One internal marker type each makes the namespace exist.
namespace Crownwood.DotNetMagic.Forms { internal class NamespaceMarker { } }
namespace Crownwood.DotNetMagic.Themes { internal class NamespaceMarker { } }
namespace Crownwood.DotNetMagic.Menus.Collections { internal class NamespaceMarker { } }
namespace DotNetMagic.Controls { internal class NamespaceMarker { } }
