/*
 * The default styles of the controls (Themes/Generic.xaml, e.g. that of LorraniaCloseableTabItem)
 * are in this assembly.
 */
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
