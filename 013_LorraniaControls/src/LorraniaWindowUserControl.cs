/*
 * Base of the screens and dialogs that the UI manager shows in a dock window or a dialog window.
 * Initialize runs the screen's set-up steps in a fixed order: it hooks the closing of the host,
 * starts the actions of CreateActionList on background threads (they warm up compiled queries),
 * then calls LoadSecurityPermissions, LoadControlsData and SetupControls. LoadControlsData loads
 * the lists that come from the cache and binds the controls that show them; RefreshCachedControlsData
 * unbinds, reloads and rebinds them and then restores their selections. Every close of the host
 * goes through CanClose once: CloseWindow closes the host only when CanClose agrees, and
 * CloseButton_Click calls StartClose before it. Callers read the outcome of a dialog from
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;

namespace Lorrania.Controls
{
    public class LorraniaWindowUserControl : LorraniaUserControl
    {
        private object _hookedParent;

        /// <summary>
        /// True while CloseWindow closes the host after CanClose agreed.
        /// </summary>
        private bool _isClosing;

        public LorraniaWindowUserControl()
        {
        }

        public LorraniaWindowUserControl(LorraniaUserContext userContext)
        {
            UserContext = userContext;
        }

        #region Properties

        public LorraniaUserContext UserContext { get; set; }

        /// <summary>
        /// True while the user has unsaved changes; CanClose of the maintenance screens asks to save
        /// them.
        /// </summary>
        public bool IsEdit { get; set; }

        /// <summary>
        /// True while code fills or changes controls, so that change handlers ignore those changes.
        /// </summary>
        public bool IsProcessing { get; set; }

        /// <summary>
        /// None until the screen sets it, typically to OK before it closes itself.
        /// </summary>
        public System.Windows.Forms.DialogResult DialogResult { get; set; }

        #endregion

        #region Initialization

        public override void Initialize()
        {
            SetParentEventHandler();
            ProcessActionList();
            LoadSecurityPermissions();
            LoadControlsData();
            SetupControls();
        }

        /// <summary>
        /// Makes a close of the host window or dock window that does not come from CloseWindow (the
        /// window's own close button, the main window closing its dock windows) ask CanClose first.
        /// A window stays open when CanClose is false; a dock window cannot refuse, but the screen
        /// still gets to save. The host is the parent the control has when this runs; a host is
        /// hooked once.
        /// </summary>
        protected void SetParentEventHandler()
        {
            if (Parent == null || Parent == _hookedParent)
                return;

            _hookedParent = Parent;

            DockWindow dockWindow = Parent as DockWindow;
            if (dockWindow != null)
                dockWindow.Closing += DockWindow_Closing;

            Window window = Parent as Window;
            if (window != null)
                window.Closing += Window_Closing;
        }

        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            if (!_isClosing)
                CanClose();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!_isClosing && !CanClose())
                e.Cancel = true;
        }

        /// <summary>
        /// The actions run once each on the thread pool, started from a background thread of low
        /// priority, so the screen does not wait for them. None by default.
        /// </summary>
        protected virtual List<Action> CreateActionList()
        {
            return null;
        }

        protected void ProcessActionList()
        {
            List<Action> actionList = CreateActionList();
            if (actionList == null)
                return;

            Thread thread = new Thread(() =>
            {
                for (int i = 0; i < actionList.Count; i++)
                    Task.Factory.StartNew(actionList[i]);
            }) { Priority = ThreadPriority.BelowNormal, IsBackground = true };
            thread.Start();
        }

        protected virtual void LoadSecurityPermissions()
        {
        }

        protected virtual void LoadControlsData()
        {
            LoadCachedControlsData();
            SetCachedControlsBinding();
        }

        protected virtual void SetupControls()
        {
        }

        #endregion

        #region Cached controls

        /// <summary>
        /// Reloads the controls that show cached lists after the cache changed.
        /// </summary>
        protected virtual void RefreshCachedControlsData()
        {
            ClearCachedControlsBinding();
            LoadCachedControlsData();
            SetCachedControlsBinding();
            SetCachedControls();
        }

        protected virtual void LoadCachedControlsData()
        {
        }

        protected virtual void SetCachedControlsBinding()
        {
        }

        protected virtual void ClearCachedControlsBinding()
        {
        }

        /// <summary>
        /// Selects again, in the reloaded lists, what the screen had selected in them.
        /// </summary>
        protected virtual void SetCachedControls()
        {
        }

        #endregion

        #region Status

        protected virtual void SetControlsStatus()
        {
        }

        protected virtual void SetMainButtonsStatus()
        {
        }

        #endregion

        #region Close

        protected virtual void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            StartClose();
            CloseWindow();
        }

        /// <summary>
        /// Runs when the user closes the screen with its close button, before CanClose.
        /// </summary>
        protected virtual void StartClose()
        {
        }

        /// <summary>
        /// False keeps the host open.
        /// </summary>
        protected virtual bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// Closes the dock window or window that hosts this control, if CanClose agrees.
        /// </summary>
        protected virtual void CloseWindow()
        {
            if (!CanClose())
                return;

            _isClosing = true;
            DockWindow dockWindow = Parent as DockWindow;
            if (dockWindow != null)
                dockWindow.Close();

            Window window = Parent as Window;
            if (window != null)
                window.Close();
            _isClosing = false;
        }

        #endregion
    }
}
