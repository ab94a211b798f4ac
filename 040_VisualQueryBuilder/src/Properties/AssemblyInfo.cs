/*
 * The default styles of DraggedStackPanel and ToolboxItem are in this assembly's Themes/generic.xaml.
 */
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
