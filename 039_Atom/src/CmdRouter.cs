/*
 * Routes string-tagged commands from menu items, toolbar buttons and keyboard shortcuts to handler
 * methods. SetMainWindow walks a logical tree and reads each element's Tag. For each tag it
 * creates one RoutedCommand bound on a hidden Button, and it records menu items, buttons, radio
 * groups and menu shortcuts. When a command runs or WPF asks whether it can, the lookup first
 * checks actions given to CmdAction. It then walks from mFocus up through its logical parents,
 * looking for methods marked with CmdSink whose signature fits. The tags found for each type are
 * cached in static sets shared by every router.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Reflection;

namespace Atom
{
    /// <summary>
    /// Marks a method as the sink for one or more tags; only the signatures GetFuncType accepts are
    /// ever matched.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CmdSinkAttribute : Attribute
    {
        internal string[] CmdTag;
        public CmdSinkAttribute(params string[] cmdtag)
        {
            CmdTag = cmdtag;
        }
    }
    public class CmdRouter
    {
        /// <summary>
        /// Never displayed. It is the CommandTarget of every wired control, so its bindings receive
        /// Executed and CanExecute for all router commands wherever keyboard focus is.
        /// </summary>
        private Button mDummy = new Button();
        /// <summary>
        /// Actions registered by tag through CmdAction. They are consulted only when looking for
        /// handlers, never predicates, and before the focus chain; registering a tag again replaces
        /// the earlier action.
        /// </summary>
        private Dictionary<string, Tuple<object, MethodInfo>> mAnonymous = new Dictionary<string, Tuple<object, MethodInfo>>();
        private Dictionary<string, RoutedCommand> mCmds = new Dictionary<string, RoutedCommand>();
        /// <summary>
        /// Maps key plus modifiers to a command. It relies on the Tuple type's value equality and
        /// hash so that a newly built key finds the stored entry.
        /// </summary>
        private Dictionary<Tuple<Key, ModifierKeys>, RoutedCommand> mShortcuts = new Dictionary<Tuple<Key, ModifierKeys>, RoutedCommand>();
        private Dictionary<string, MenuItem> mMenuItems = new Dictionary<string, MenuItem>();
        private Dictionary<string, ButtonBase> mToolbarItems = new Dictionary<string, ButtonBase>();
        /// <summary>
        /// Group name to the tags in it; checking one tag in a group unchecks the rest.
        /// </summary>
        private Dictionary<string, HashSet<string>> mRadioGroups = new Dictionary<string, HashSet<string>>();
        private FrameworkElement mFocus;        // standard ugly WPF APIs; we want WPF to tell us where the focus is  ;-(
        private FrameworkElement mDefaultFocus;
        /// <summary>
        /// Static caches holding, per element type, the tags it has handler or predicate methods
        /// for. Each type's set is filled the first time that type is met and is not rebuilt
        /// afterwards.
        /// </summary>
        private static Dictionary<Type, HashSet<string>> sHandlersByType = new Dictionary<Type, HashSet<string>>();
        private static Dictionary<Type, HashSet<string>> sPredicatesByType = new Dictionary<Type, HashSet<string>>();

        public void CmdAction(string tag, Action action)
        {
            mAnonymous[tag] = new Tuple<object, MethodInfo>(action.Target, action.Method);
        }
        private void CmdExecute(object src, ExecutedRoutedEventArgs args)
        {
            RoutedCommand c = args.Command as RoutedCommand;
            if (c == null)
                return ;
            IssueCmd(c.Name);
        }
        /// <summary>
        /// If a predicate exists, its result decides. Otherwise the command is enabled whenever a
        /// handler exists, and disabled when neither is found.
        /// </summary>
        private void CmdCanExecute(object src, CanExecuteRoutedEventArgs args)
        {
            bool canexecute = false;
            RoutedCommand c = args.Command as RoutedCommand;
            if (c != null)
            {
                if (HasHandlerOrPredicate(c.Name, FuncType.Predicate))
                    canexecute = InvokeHandlerOrPredicate(c.Name, FuncType.Predicate);
                else if (HasHandlerOrPredicate(c.Name, FuncType.Handler))
                    canexecute = true;
            }
            args.CanExecute = canexecute;
        }
        /// <summary>
        /// Classifies by signature. void() and void(string) are handlers. bool() and bool(string)
        /// are predicates. bool(bool) and bool(string, bool) are both, with the bool argument
        /// telling which role is being called. Anything else, including void(bool), is Unknown and
        /// never matched.
        /// </summary>
        private static FuncType GetFuncType(MethodInfo mi)
        {
            var pi = mi.GetParameters();
            if (mi.ReturnType == typeof(void))
            {
                if (pi.Length == 0)
                    return FuncType.Handler;
                if (pi.Length == 1 && pi[0].ParameterType == typeof(string))
                    return FuncType.Handler;
            }
            else if (mi.ReturnType == typeof(bool))
            {
                if (pi.Length == 0)
                    return FuncType.Predicate;
                if (pi.Length == 1)
                {
                    if (pi[0].ParameterType == typeof(string))
                        return FuncType.Predicate;
                    else if (pi[0].ParameterType == typeof(bool))
                        return FuncType.Both;
                    else
                        return FuncType.Unknown;
                }
                if (pi.Length == 2)
                {
                    if (pi[0].ParameterType != typeof(string))
                        return FuncType.Unknown;
                    if (pi[1].ParameterType != typeof(bool))
                        return FuncType.Unknown;
                    return FuncType.Both;
                }
            }
            return FuncType.Unknown;
        }

        /// <summary>
        /// Same walk as HasHandlerOrPredicate but uncached, and it returns the element and method
        /// of the first match, so the sink nearest the focus wins.
        /// </summary>
        private bool FindTarget(string tag, out Tuple<object, MethodInfo> mptr, FuncType ftype)
        {
            if (ftype == FuncType.Handler && mAnonymous.TryGetValue(tag, out mptr))
                return true;

            // Walk down focus chain
            for (DependencyObject d = mFocus; d != null; d = LogicalTreeHelper.GetParent(d))
            {
                foreach(var meth in d.GetType().GetMethods (BindingFlags.NonPublic 
                    | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
                {
                    var f = GetFuncType(meth);
                    if (f != ftype && f != FuncType.Both)
                        continue;
                    foreach(var attrib in meth.GetCustomAttributes(typeof(CmdSinkAttribute),false).OfType<CmdSinkAttribute>()) if (attrib.CmdTag.Contains(tag))
                    {
                        mptr = new Tuple<object, MethodInfo>(d, meth);
                        return true;
                    }
                }
            }
            mptr = null;
            return false;
        }
        /// <summary>
        /// Answers only whether a sink exists, using the per-type tag cache to avoid reflecting
        /// over each type again.
        /// </summary>
        private bool HasHandlerOrPredicate(string tag, FuncType ftype)
        {
            if (ftype == FuncType.Handler && mAnonymous.ContainsKey(tag))
                return true;

            // Methods classed as Both pass the filter for either kind, so their tags land in both
            // caches.
            var cache = (ftype == FuncType.Handler) ? sHandlersByType : sPredicatesByType;
            // Walk down focus chain
            for (DependencyObject d = mFocus; d != null; d = LogicalTreeHelper.GetParent(d))
            {
                HashSet<string> cmdtags;
                Type dtype = d.GetType();
                if (!cache.TryGetValue(dtype, out cmdtags))
                {
                    cache.Add(dtype, cmdtags = new HashSet<string>());
                    foreach (var meth in d.GetType().GetMethods (BindingFlags.NonPublic 
                        | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
                    {
                        var f = GetFuncType(meth);
                        if (f != ftype && f != FuncType.Both)
                            continue;
                        foreach(var attrib in meth.GetCustomAttributes(typeof(CmdSinkAttribute),false).OfType<CmdSinkAttribute>())
                        {
                            foreach(string t in attrib.CmdTag)
                                cmdtags.Add(t);
                        }
                    }
                }
                if (cmdtags.Contains(tag))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Alt combinations arrive as Key.System with the real key in SystemKey. Swapping it in
        /// lets Alt+F match a shortcut stored under Key.F.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            RoutedCommand rc;
            Key key = e.Key;
            if (key == Key.System && (Keyboard.Modifiers & ModifierKeys.Alt) != ModifierKeys.None)
                key = e.SystemKey;
            if (mShortcuts.TryGetValue(new Tuple<Key, ModifierKeys>(key, Keyboard.Modifiers), out rc))
            {
                IssueCmd(rc.Name);
                e.Handled = true;
            }
        }
        /// <summary>
        /// A string parameter receives the tag, and a bool parameter receives true when called as a
        /// handler and false when asked as a predicate. A predicate returns its own result, a
        /// handler call returns true once invoked, and no target gives false.
        /// </summary>
        private bool InvokeHandlerOrPredicate(string tag, FuncType ftype)
        {
            Tuple<object, MethodInfo> tuple;
            if (FindTarget(tag, out tuple, ftype))
            {
                MethodInfo mi = tuple.Item2;
                var pi = mi.GetParameters();
                object result = false;
                switch(pi.Length)
                {
                    case 0: result = mi.Invoke(tuple.Item1, null); break;
                    case 1:
                        if (pi[0].ParameterType == typeof(string))
                            result = mi.Invoke(tuple.Item1, new object[] { tag });
                        else
                            result = mi.Invoke(tuple.Item1, new object[] { ftype == FuncType.Handler });
                        break;
                    case 2: result = mi.Invoke(tuple.Item1, new object[] { tag, ftype == FuncType.Handler }); break;
                }
                if (ftype == FuncType.Predicate)
                    return (bool)result;
                return true;
            }
            return false;
        }
        /// <summary>
        /// After the handler runs, a tag belonging to any radio group is checked, which unchecks
        /// the group's other tags.
        /// </summary>
        public void IssueCmd(string tag)
        {
            InvokeHandlerOrPredicate(tag, FuncType.Handler);
            if (mRadioGroups.Values.Any(group => group.Contains(tag)))
                SetCheck(tag);
        }

        public void SetCheck(string tag)
        {
            SetCheck(tag, true);
        }

        /// <summary>
        /// Sets the tag's menu item and toggle button, then unchecks the other members of every
        /// radio group that contains it.
        /// </summary>
        public void SetCheck(string tag, bool iCheck)
        {
            MenuItem mi;
            if (mMenuItems.TryGetValue(tag, out mi))
                mi.IsChecked = iCheck;
            ButtonBase bb;
            if (mToolbarItems.TryGetValue(tag, out bb) && bb is ToggleButton)
                ((ToggleButton)bb).IsChecked = iCheck;
            foreach (var radiogrp in mRadioGroups.Values)
            {
                if (radiogrp.Contains(tag))
                {
                    foreach(var t in radiogrp)
                    {
                        if (t == tag)
                            continue;
                        if (mMenuItems.TryGetValue(t, out mi))
                            mi.IsChecked = false;
                        if (mToolbarItems.TryGetValue(t, out bb) && bb is ToggleButton)
                            ((ToggleButton)bb).IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// A null element falls back to the default focus, which is the first element passed to
        /// SetMainWindow.
        /// </summary>
        public void SetFocus(FrameworkElement elem)
        {
            mFocus = elem ?? mDefaultFocus;
        }

        /// <summary>
        /// Recursive: the element from the first call becomes the default focus, and every element
        /// in the tree gets the KeyDown hook. Because HandleKeyDown marks matched keys handled, a
        /// bubbling keystroke is not routed again by ancestors that are also hooked.
        /// </summary>
        public void SetMainWindow(FrameworkElement elem)
        {
            if (mDefaultFocus == null)
                mDefaultFocus = elem;
            if (mFocus == null)
                SetFocus(elem);
            elem.KeyDown += HandleKeyDown;

            // Track radio buttons
            var ctrl = elem as ICommandSource;
            string tag = elem.Tag as string;
            string group = null;
            if (!string.IsNullOrEmpty(tag))
            {
                // A bracketed part of the tag names a radio group and is cut out of the tag; for
                // example, "Grid[mode]" becomes tag "Grid" in group "mode".
                int iLeft = tag.IndexOf('[');
                int iRight = tag.IndexOf(']');
                if (iLeft != -1 && iRight > iLeft)
                {
                    group = tag.Substring(iLeft + 1, iRight - iLeft - 1);
                    tag = tag.Substring(0, iLeft) + tag.Substring(iRight+1);
                    if (!mRadioGroups.TryGetValue(group, out var hs))
                        mRadioGroups.Add(group, hs = new HashSet<string>());
                    hs.Add(tag);
                }
                RoutedCommand rcmd;
                // One command per tag, reused when several controls share that tag.
                if (!mCmds.TryGetValue(tag, out rcmd))
                {
                    rcmd = new RoutedCommand(tag, typeof(CmdRouter));
                    mDummy.CommandBindings.Add(new CommandBinding(rcmd, CmdExecute, CmdCanExecute));
                    mCmds.Add(tag, rcmd);
                }
                MenuItem mi = ctrl as MenuItem;
                if (mi != null)
                {
                    mi.Command = rcmd;
                    mi.CommandTarget = mDummy;
                    mMenuItems[tag] = mi;
                    if (!string.IsNullOrEmpty(mi.InputGestureText))
                    {
                        KeyGesture g = null;
                        // When the menu's gesture text converts to a KeyGesture, its key and
                        // modifiers are registered as a shortcut for this command.
                        if (Converter.TryConvert<KeyGesture>(mi.InputGestureText, out g))
                            mShortcuts[new Tuple<Key, ModifierKeys>(g.Key, g.Modifiers)] = rcmd;
                    }
                }
                ButtonBase bb = ctrl as ButtonBase;
                if (bb != null)
                {
                    bb.Command = rcmd;
                    bb.CommandTarget = mDummy;
                    mToolbarItems[tag] = bb;
                }
            }
            // Recurses into the logical children that are FrameworkElements.
            foreach (var elemchild in LogicalTreeHelper.GetChildren(elem).OfType<FrameworkElement>())
                SetMainWindow(elemchild);
        }
    }
}
