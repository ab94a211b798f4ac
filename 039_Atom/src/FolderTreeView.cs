/*
 * Shows a lazily filled folder tree: each node starts with a "+" placeholder so it gets an
 * expander, and its real children are read from disk only when it is expanded. Each node's header
 * is a StackPanel whose Tag holds the node's name segment; full paths are rebuilt by walking
 * parent nodes and joining those segments. The Desktop, My Documents and My Computer nodes carry a
 * string Tag that maps them to special folders or drives. Two tunnelling routed events let the
 * host reject folders (FolderAdd) and supply icons (FolderGetIcon) as nodes are created.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Atom
{
  public class FolderTreeView : TreeView
  {
    public event RoutedEventHandler FolderAdd
    {
      add { AddHandler(FolderAddEvent, value); }
      remove { RemoveHandler(FolderAddEvent, value); }
    }
 
    public event RoutedEventHandler FolderGetIcon
    {
      add { AddHandler(FolderGetIconEvent, value); }
      remove { RemoveHandler(FolderGetIconEvent, value); }
    }
 
    /// <summary>
    /// Builds the path by recursing to the root and appending each node's segment plus a backslash.
    /// A tagged node ends the recursion: My Computer adds nothing, so a drive node "C:" under it
    /// yields "C:\" and its child "Windows" yields "C:\Windows\".
    /// </summary>
    private string GetFullPath(TreeViewItem item)
    {
      if (item == null)
        return "";
 
      if (item.Tag != null)
      {
        switch (item.Tag.ToString())
        {
          case "Desktop":
            return Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
          case "My Documents":
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
          case "My Computer":
            return "";
        }
      }
 
      // Recursively encode the full path
      return GetFullPath(item.Parent as TreeViewItem) + GetFromTVItem(item) + "\\";
    }
 
    /// <summary>
    /// The getter returns the selected node's path with a trailing backslash. The setter rebuilds
    /// the tree with a drive root only, then walks the path.
    /// </summary>
    public string Folder
    {
      get
      {
        return GetFullPath(SelectedItem as TreeViewItem);
      }
      set
      {
        // Takes the first two characters as the drive, e.g. "C:" from "C:\Data\Logs"; the root has
        // no Tag, so its path comes from that header segment.
        string root = value.Substring(0, 2);

        // Set the root
        TreeViewItem tviRoot = new TreeViewItem();
        tviRoot.Header = MakeTVItem(root, root);
        tviRoot.Items.Add("+");
        tviRoot.Expanded += new RoutedEventHandler(OnFolderExpanded);
        Items.Clear();
        Items.Add(tviRoot);
        // Setting IsExpanded raises Expanded, which fills the children right away, so the loop
        // below can search them.
        tviRoot.IsExpanded = true;

        // Loop the folders 
        string[] folders = value.Split(new char[] { '\\' });
        // Index 0 is the drive itself. A segment with no matching child leaves tviRoot on the
        // deepest match, so selection stops there.
        for (int i = 1; i < folders.Length; i++)
        {
          foreach (TreeViewItem tvi in tviRoot.Items)
            if (GetFromTVItem(tvi) == folders[i])
            {
              tviRoot = tvi;
              break;
            }

          tviRoot.IsExpanded = true;
        }

        // Highlight
        tviRoot.IsSelected = true;
        tviRoot.BringIntoView();
      }
    }
 
    /// <summary>
    /// The getter reports whether the first root is the Desktop node. Setting true replaces the
    /// tree with a Desktop root and expands it; setting false empties the tree.
    /// </summary>
    public bool ShowAllFolders
    {
      get { return Items.Count > 0 && (Items[0] as TreeViewItem)?.Tag as string == "Desktop"; }
      set
      {

        if (value)
        {
          Items.Clear();
          TreeViewItem tviRoot = new TreeViewItem();
          tviRoot.Header = MakeTVItem(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Desktop");
          tviRoot.Tag = "Desktop";
          tviRoot.Items.Add("+");
          tviRoot.Expanded += new RoutedEventHandler(OnFolderExpanded);
          tviRoot.IsExpanded = true;
          Items.Add(tviRoot);
        }
        else
          Items.Clear();
      }
    }
 
    private RoutedEventHandler mBringIntoViewOnLoad;

    /// <summary>
    /// Assumes the Desktop root built by ShowAllFolders, whose first two children are My Documents
    /// and My Computer, in the order OnFolderExpanded adds them.
    /// </summary>
    public string SelectedPath
    {
      get
      {
        return GetFullPath(SelectedItem as TreeViewItem);
      }
      set
      {
        string root = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        string mydocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        string final = string.Empty;

        // Detect if root is mycomp
        TreeViewItem item = Items[0] as TreeViewItem;
        TreeViewItem start = item;

        // The Desktop path is checked before My Documents. A match strips that folder and its
        // separator, leaving only the relative segments to walk.
        if (value == root || value.StartsWith(root + "\\"))
          final = value.Substring(Math.Min(root.Length + 1, value.Length));
        else if (value == mydocs || value.StartsWith(mydocs + "\\"))
        {
          final = value.Substring(Math.Min(mydocs.Length + 1, value.Length));
          start = item.Items[0] as TreeViewItem;
        }
        else
        {
          // Any other path is walked from My Computer. For example, "C:\Data\Logs" splits into
          // "C:", "Data" and "Logs", matching the drive node first.
          final = value;
          start = item.Items[1] as TreeViewItem;
        }

        start.IsExpanded = true;

        // Loop the folders 
        string[] folders = final.Split(new char[] { '\\' });
        for (int i = 0; i < folders.Length; i++)
        {
          foreach (TreeViewItem tvi in start.Items)
            if (GetFromTVItem(tvi) == folders[i])
            {
              start = tvi;
              break;
            }

          start.IsExpanded = true;
        }

        // Highlight
        start.IsSelected = true;
        // Scrolling into view is hooked to Loaded, so it happens whenever the control loads; only
        // the latest selection stays hooked, and a control that is already loaded scrolls at once.
        Loaded -= mBringIntoViewOnLoad;
        mBringIntoViewOnLoad = (a, b) => start.BringIntoView();
        Loaded += mBringIntoViewOnLoad;
        if (IsLoaded)
          start.BringIntoView();
      }
    }

    /// <summary>
    /// Hidden or system folders are rejected before any handler sees them. Otherwise FolderAdd is
    /// raised, and a handler can clear Add to drop the folder; Add starts true.
    /// </summary>
    private bool Passes(string fullname, string name)
    {
      // Do not allow hidden/system folders
      var dirInfo = new DirectoryInfo(fullname);
      if ((dirInfo.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
        return false;

      FolderAddEventArgs arg = new FolderAddEventArgs(name, fullname, this);
      RaiseEvent(arg);
      return arg.Add;
    }

    /// <summary>
    /// The node string goes into the panel's Tag, where GetFromTVItem reads it back as the lookup
    /// key used for path building and matching.
    /// </summary>
    private StackPanel MakeTVItem(string fullpath, string node)
    {
      StackPanel stack = new StackPanel() { Tag = node, Orientation = Orientation.Horizontal };
      FolderGetIconArgs arg = new FolderGetIconArgs(fullpath, this);

      string[] folders = new []{ Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
        Environment.GetFolderPath(Environment.SpecialFolder.MyComputer),
        Environment.GetFolderPath(Environment.SpecialFolder.Personal)};

      // Folders matching one of the special folder paths get a bundled image; every other folder
      // asks FolderGetIcon handlers, and with no icon set only the text is shown.
      if (folders.Contains(fullpath))
      {
        // The last path segment becomes the image name. A name without "My" that is not "Desktop"
        // gets "My" prefixed with spaces removed, e.g. "Documents" becomes "MyDocuments.png".
        string icon = fullpath.Substring(fullpath.LastIndexOf("\\")).Trim("\\".ToCharArray());
        if (!icon.Contains("My") & icon != "Desktop")
          icon = "My" + icon.Replace(" ", "");
        arg.Icon = new BitmapImage(new Uri("pack://application:,,,/WPFAtom;component/Images/" + icon + ".png"));
      }
      else
        RaiseEvent(arg);

      if (arg.Icon != null)
        stack.Children.Add(new Image() { Source = arg.Icon, Height = 16, Width = 16,
          Margin = new Thickness(0, 0, 4, 0), VerticalAlignment = VerticalAlignment.Center });
      stack.Children.Add(new TextBlock() { Text = node, VerticalAlignment = VerticalAlignment.Center });

      return stack;
    }

    private static string GetFromTVItem(TreeViewItem item)
    {
      StackPanel panel = (StackPanel)item.Header;
      return (string)panel.Tag;
    }
 
    /// <summary>
    /// Only root nodes subscribe to Expanded; expanding a deeper node bubbles up to that handler,
    /// so the expanded node is taken from e.Source, not sender.
    /// </summary>
    private void OnFolderExpanded(object sender, RoutedEventArgs e)
    {
      TreeViewItem item = e.Source as TreeViewItem;
      // Clears the placeholder or earlier children, so every expand reads the disk again.
      item.Items.Clear();

      string[] dirs = null;
      if (item.Tag != null)
      {
        switch (item.Tag.ToString())
        {
          case "Desktop":
            // The Desktop node gets the My Documents and My Computer entries first, each tagged
            // and given a placeholder, and then the Desktop's own subfolders.
            string[] names = new string[] { 
              "My Documents",
              "My Computer"};
            foreach (string name in names)
            {
              TreeViewItem newitem = new TreeViewItem()
              {
                Header = MakeTVItem(name, name),
                Tag = name
              };

              item.Items.Add(newitem);
              newitem.Items.Add("+");
            }

            dirs = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            break;
          case "My Documents":
            dirs = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            break;
          case "My Computer":
            dirs = Directory.GetLogicalDrives();
            break;
          default: break;
        }
      }
      else
      {
        string full = GetFullPath(item);
        // Untagged nodes are listed from their built path; a backslash is appended only if the
        // path does not already end with one.
        dirs = Directory.GetDirectories(full + (full.EndsWith("\\") ? "" : "\\"));
      }

      // Now populate
      foreach (string dir in dirs)
      {
        // For a drive such as "C:\", the text after the last backslash is empty, which sends it to
        // the drive branch below.
        string name = dir.Substring(dir.LastIndexOf('\\') + 1);

        // If drives
        if (string.IsNullOrEmpty(name))
        {
          // Drives that cannot be listed are skipped. A listed drive takes its name from the part
          // before the backslash, e.g. "C:", and it does not go through Passes.
          try { Directory.GetDirectories(dir); }
          catch { continue; }
          name = dir.Split(new char[] { '\\' })[0];
        }
        else
          if (!Passes(dir, name)) continue;

        // Create 
        TreeViewItem newItem = new TreeViewItem()
        {
          Header = MakeTVItem(dir, name)
        };

        // A placeholder is added only if at least one subfolder passes the filter, stopping at the
        // first one. If listing fails, the error is swallowed and the node simply gets no
        // expander.
        try
        {
          bool subs = false;
          foreach (string d in Directory.GetDirectories(dir))
          {
            string n = d.Substring(d.LastIndexOf('\\') + 1);
            if (Passes(d, n)) { subs = true; break; }
          }
          if (subs) newItem.Items.Add("+");
        }
        catch { }

        item.Items.Add(newItem);
      }
    }
 
    // defining events involved with the Folder
    // 1. RoutedEvent
    static readonly RoutedEvent FolderAddEvent
      = EventManager.RegisterRoutedEvent("FolderAdd", RoutingStrategy.Tunnel,
      typeof(RoutedEventHandler), typeof(FolderTreeView));

    static readonly RoutedEvent FolderGetIconEvent
      = EventManager.RegisterRoutedEvent("FolderGetIcon", RoutingStrategy.Tunnel,
      typeof(RoutedEventHandler), typeof(FolderTreeView));

    // 2. RoutedEventArgs (arguments associated with the event)
    public class FolderAddEventArgs : RoutedEventArgs
    {
      public string FolderName;
      public string FullFolderPath;
      public bool Add;

      public FolderAddEventArgs(string name, string path, object src)
      {
        FolderName = name;
        FullFolderPath = path;
        Add = true;
        RoutedEvent = FolderAddEvent;
        Source = src;
      }
    }

    /// <summary>
    /// Icon starts null; MakeTVItem uses it only if a handler sets it.
    /// </summary>
    public class FolderGetIconArgs : RoutedEventArgs
    {
      public string FullFolderPath;
      public ImageSource Icon;
      public FolderGetIconArgs(string path, object src)
      {
        FullFolderPath = path;
        Icon = null;
        RoutedEvent = FolderGetIconEvent;
        Source = src;
      }
    }
  }
}
