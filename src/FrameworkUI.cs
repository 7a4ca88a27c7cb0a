namespace Framework.UI
{
    // A using directive needs the namespace to hold a type, so this marker keeps `using Framework.UI;` compiling.
    internal static class NamespaceMarker { }
}
