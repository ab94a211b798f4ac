/*
 * Shared callback delegate types for passing ints, strings, doubles, objects and MItem work items.
 * Also declares MModuleInterface, the contract a module implements to initialize, prepare its
 * queue, undo a check-out and list child folders.
 */
using System;
using System.Collections.Generic;

namespace CysaVio
{
    public delegate void IntDelegate(Int32 i);
    public delegate void StringDelegate(String s);
    /// <summary>
    /// The only delegate here that returns a value, an int, to its caller.
    /// </summary>
    public delegate int SyncLoopEnterDelegate();
    public delegate void PreparingDirectoriesDelegate(MItem item);
    public delegate void PreparingFilesDelegate(MItem item, bool alwaysUpdateContent);
    public delegate void PreparingGoogleFilesDelegate(MItem item);

    public delegate void VoidDelegate();

    public delegate void RefreshAtTimedIntervalDelegate();

    public delegate void LoadingEndingDelegate();

    /// <summary>
    /// delignate for passing instance other than int, string...
    /// </summary>
    public delegate void ObjectDelegate(object o);

    public delegate void DoubleDelegate(double d);

    public interface MModuleInterface
    {
        void Initialize();        

        void PrepareQueue();

        /// <param name="mountDrive">should get from config of module</param>
        bool UnCheckOutItem(MItem mItem, string mountDrive);

        List<MItem> GetSubFolders(MItem parentMItem);
    }
    
}
