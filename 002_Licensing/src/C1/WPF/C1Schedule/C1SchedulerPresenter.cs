/*
 * Shows the scheduler's visual intervals as items and keeps the scheduler's interval groups in
 * step with WPF grouping of those items. Attaching subscribes to weak events, links grouping and
 * style settings to the scheduler, and binds the item source, template, panel and selected item to
 * it. Detaching removes these under a flag that also silences generator notifications. Whenever an
 * item container generator reports ContainersGenerated, top-level groups are rebuilt into
 * VisualIntervalGroup objects spanning their children's times, and nested generators that are not
 * ready are watched until they are. Container lookup requests arrive as weak events and are
 * answered by a depth-first walk that stops at the first container the caller's callback marks
 * selected.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Data;
using C1.WPF.C1Schedule;
using Licensing.WPF;
using System.Security;
using System.Security.Permissions;

namespace C1.WPF.C1Schedule
{
    /// <summary>
    /// Represents the presenter object bind to the scheduler which displays
    /// visual intervals with absolute positions.
    /// </summary>
    public class C1SchedulerPresenter : VisualIntervalsPresenter, IWeakEventListener
    {
        /// <summary>
        /// Links the scheduler's VisualIntervalGroupDescriptions property with
        /// Items.GroupDescriptions; it exists only while attached and is disposed and nulled on
        /// detach.
        /// </summary>
        private PropertyBridge<IntervalGroupDescriptionCollection, ObservableCollection<GroupDescription>> _groupDescriptionBridge;
        /// <summary>
        /// Links the scheduler's VisualIntervalGroupStyles property with the GroupStyle collection;
        /// its lifetime matches the group description bridge.
        /// </summary>
        private PropertyBridge<IntervalGroupStyleCollection, ObservableCollection<GroupStyle>> _groupStyleBridge;
        /// <summary>
        /// Maps each nested generator that was not ready when its group was built to that group, so
        /// its later ContainersGenerated notification can rebuild the group's children; each key is
        /// subscribed once and cleared only on detach.
        /// </summary>
        private readonly Dictionary<ItemContainerGenerator, CollectionViewGroup> _generatorsGroupDictionary = new Dictionary<ItemContainerGenerator, CollectionViewGroup>();
        /// <summary>
        /// True while DetachFromScheduler runs; it blocks a second, reentrant detach and makes
        /// generator status notifications raised during teardown be ignored.
        /// </summary>
        private bool _disconnecting;

        /// <summary>
        /// Static constructor.
        /// </summary>
        static C1SchedulerPresenter()
        {
            // Makes the control look up its default style by its own type rather than by its base
            // type's key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1SchedulerPresenter), new FrameworkPropertyMetadata(typeof(C1SchedulerPresenter)));
        }

        /// <summary>
        /// Create a new instance of the <see cref="C1SchedulerPresenter"/> class.
        /// </summary>
        public C1SchedulerPresenter()
        {
        }

        #region Interface

        /// <summary>
        /// Attaches the presenter to the associated scheduler.
        /// </summary>
        protected override void AttachToScheduler()
        {
            // Every scheduler-dependent step is guarded, so attaching with no scheduler only runs
            // the base logic.
            if (Scheduler != null)
            {
                // Registers for container lookup requests raised by the scheduler; they are
                // answered in OnUpdateContainerGroupDelegate.
                GetContainersEventManager.AddListener(Scheduler, this);

                _groupDescriptionBridge = new PropertyBridge<IntervalGroupDescriptionCollection, ObservableCollection<GroupDescription>>(
                    Scheduler,
                    C1Scheduler.VisualIntervalGroupDescriptionsProperty,
                    Items.GroupDescriptions);
                _groupStyleBridge = new PropertyBridge<IntervalGroupStyleCollection, ObservableCollection<GroupStyle>>(
                    Scheduler,
                    C1Scheduler.VisualIntervalGroupStylesProperty,
                    GroupStyle);

                // Items come from the scheduler's view, so grouping set through the bridge above
                // applies to them.
                ItemsSource = Scheduler.VisualIntervalsView;

                Binding binding;

                // WPF ignores ItemTemplateSelector when ItemTemplate is set, so the template is
                // bound only when no selector is present; this keeps an assigned selector in
                // effect.
                if (ItemTemplateSelector == null)
                {
                    binding = new Binding("VisualIntervalTemplate");
                    binding.Mode = BindingMode.OneWay;
                    binding.Source = Scheduler;
                    BindingOperations.SetBinding(this, ItemTemplateProperty, binding);
                }

                binding = new Binding("VisualIntervalPanel");
                binding.Mode = BindingMode.OneWay;
                binding.Source = Scheduler;
                BindingOperations.SetBinding(this, ItemsPanelProperty, binding);

                // Two-way, so selection made in the presenter flows back to the scheduler; the
                // converter translates between the scheduler's value and the item.
                binding = new Binding("SelectedVisualInterval");
                binding.Mode = BindingMode.TwoWay;
                binding.Converter = VisualIntervalConverter.Current;
                binding.Source = Scheduler;
                BindingOperations.SetBinding(this, System.Windows.Controls.Primitives.Selector.SelectedItemProperty, binding);
            }

            base.AttachToScheduler();

            if (Scheduler != null)
            {
                // Runs after the base attach, then again on every VisualIntervals change through
                // the weak listener added below.
                UpdateSelection();

                CollectionChangedEventManager.AddListener(Scheduler.VisualIntervals, this);
                // Watches the root generator so groups are rebuilt once its containers exist.
                GeneratorStatusEventManager.AddListener(ItemContainerGenerator, this);
            }
        }

        /// <summary>
        /// Disconnects the presenter from the owner scheduler.
        /// </summary>
        protected override void DetachFromScheduler(C1Scheduler scheduler)
        {
            // A second call while detaching returns at once, so listeners are not removed twice.
            if (_disconnecting)
            {
                return;
            }

            _disconnecting = true;
            base.DetachFromScheduler(scheduler);

            // Generator listeners are removed before ItemsSource is cleared, so regenerating for
            // an empty source does not rebuild groups.
            GeneratorStatusEventManager.RemoveListener(ItemContainerGenerator, this);

            ItemsSource = null;

            // Unsubscribes every nested generator registered by WireGeneratorStatusNotification
            // before forgetting them.
            foreach (ItemContainerGenerator generator in _generatorsGroupDictionary.Keys)
            {
                GeneratorStatusEventManager.RemoveListener(generator, this);
            }
            _generatorsGroupDictionary.Clear();

            BindingOperations.ClearBinding(this, ItemTemplateProperty);
            BindingOperations.ClearBinding(this, ItemsPanelProperty);
            BindingOperations.ClearBinding(this, System.Windows.Controls.Primitives.Selector.SelectedItemProperty);

            if (scheduler != null)
            {
                CollectionChangedEventManager.RemoveListener(scheduler.VisualIntervals, this);

                // Groups are disposed before the collection is cleared; clearing alone would not
                // release them.
                VisualIntervalCollection groups = scheduler.VisualIntervalGroups;
                for (int i = 0; i < groups.Count; i++)
                {
                    groups[i].Dispose();
                }
                scheduler.VisualIntervalGroups.Clear();

                GetContainersEventManager.RemoveListener(scheduler, this);
            }

            if (_groupDescriptionBridge != null)
            {
                _groupDescriptionBridge.Dispose();
                _groupDescriptionBridge = null;
            }
            if (_groupStyleBridge != null)
            {
                _groupStyleBridge.Dispose();
                _groupStyleBridge = null;
            }

            // Reset only at the end, so notifications raised anywhere in the teardown are ignored.
            _disconnecting = false;
        }

        private void OnUpdateContainerGroupDelegate(object sender, IntervalRequestEventArgs e)
        {
            // Searches from the top level (no parent group) with the root generator; a result is
            // stored only when some container was marked selected, otherwise the request's result
            // is left untouched.
            IntervalContainerEventArgs result = GetContainers(null, e.GetItem(), e.GetCallback(), ItemContainerGenerator);
            if (result != null)
            {
                e.SetResult(result);
            }
        }

        private void OnGeneratorStatusChanged(object sender, EventArgs e)
        {
            if (_disconnecting)
            {
                return;
            }

            //
            // Check whether the Scheduler isn't null
            // VisualIntervals and ItemsSource properties are set to null on detaching and events like this can be raised
            // after the disconnecting so we have to check the Scheduler here.
            //

            if (Scheduler == null)
            {
                return;
            }

            ItemContainerGenerator generator = sender as ItemContainerGenerator;
            // Only a completed generation matters; other status changes are ignored.
            if (generator != null && generator.Status == GeneratorStatus.ContainersGenerated)
            {
                if (ReferenceEquals(generator, ItemContainerGenerator))
                {
                    // Items.Groups is null when no grouping is set, and then there is nothing to
                    // rebuild.
                    if (Items.Groups != null) // we're grouping
                    {
                        IList<object> groups = Items.Groups;

                        VisualIntervalCollection groupCollection = Scheduler.VisualIntervalGroups;
                        // Batches the dispose, clear and refill into one update of the scheduler's
                        // group collection.
                        groupCollection.BeginUpdate();
                        {
                            for (int i = 0; i < groupCollection.Count; i++)
                            {
                                VisualIntervalGroup group = groupCollection[i] as VisualIntervalGroup;
                                if (group != null)
                                {
                                    group.Dispose();
                                }
                            }
                            groupCollection.Clear();

                            foreach (CollectionViewGroup item in groups)
                            {
                                // Groups with no intervals are skipped, because
                                // BuildVisualGroupForContainer returns null for empty groups.
                                VisualInterval child = BuildVisualGroupForContainer(item, ItemContainerGenerator);
                                if (child != null)
                                {
                                    groupCollection.Add(child);
                                }
                            }
                        }
                        groupCollection.EndUpdate();
                    }
                }
                else
                {
                    CollectionViewGroup item;
                    // A nested generator finished; if it belongs to a tracked group with
                    // subgroups, those subgroups are rebuilt so their now-existing containers
                    // receive their VisualIntervalGroup as content and data context.
                    if (_generatorsGroupDictionary.TryGetValue(generator, out item) && !item.IsBottomLevel)
                    {
                        Scheduler.VisualIntervalGroups.BeginUpdate();

                        foreach (CollectionViewGroup vg in item.Items)
                        {
                            // The return value is not stored; the visible effect here is the
                            // container's Content and DataContext set inside the build.
                            BuildVisualGroupForContainer(vg, generator);
                        }

                        Scheduler.VisualIntervalGroups.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Selects a range of items on the associated scheduler component.
        /// </summary>
        /// <param name="start">
        /// The time at which the range begins.
        /// </param>
        /// <param name="end">
        /// The time at which the range ends.
        /// </param>
        protected override void SelectItems(DateTime start, DateTime end)
        {
            // Selects every interval that lies inside [start, end] or contains start or end
            // strictly inside itself. For a range 9:00–10:00, an interval 9:30–11:00 is chosen
            // (end falls inside it), 8:00–12:00 is chosen (start falls inside), but 10:00–11:00 is
            // not, since touching ends do not count.
            int n = Items.Count;
            for (int i = 0; i < n; i++)
            {
                VisualInterval vi = Items[i] as VisualInterval;
                if (vi != null)
                {
                    if (((vi.StartTime >= start) && (vi.EndTime <= end))
                        || ((start > vi.StartTime) && (start < vi.EndTime))
                        || ((end > vi.StartTime) && (end < vi.EndTime)))
                    {
                        SelectedItems.Add(vi);
                        // Among the added intervals, the one whose times equal the scheduler's
                        // selected interval also becomes SelectedItem.
                        if (
                            (vi.StartTime == Scheduler.SelectedVisualInterval.StartTime) &&
                            (vi.EndTime == Scheduler.SelectedVisualInterval.EndTime)
                            )
                        {
                            SelectedItem = vi;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the visual group for corresponding container from the specified CollectionViewGroup object.
        /// </summary>
        private VisualInterval BuildVisualGroupForContainer(CollectionViewGroup group, ItemContainerGenerator generator)
        {
            // get the representing container for group
            IList<object> items = group.Items;
            // Recursively turns a view group into a VisualIntervalGroup whose span covers all its
            // children, and gives that object to the group's container if one exists.
            List<VisualInterval> childrenGroups = new List<VisualInterval>(items.Count);

            FrameworkElement container = null;
            if (generator != null)
            {
                container = generator.ContainerFromItem(group) as FrameworkElement;
            }

            // Bottom-level groups hold the intervals themselves; higher groups hold subgroups and
            // are built recursively with the child generator.
            if (group.IsBottomLevel)
            {
                foreach (VisualInterval vi in items)
                {
                    childrenGroups.Add(vi);
                }
            }
            else
            {
                GroupItem groupContainer = container as GroupItem;
                ItemContainerGenerator childGenerator = GetItemContainerGenerator(groupContainer);

                // If the child containers do not exist yet, this group is rebuilt when that
                // generator reports ContainersGenerated.
                if (childGenerator != null && childGenerator.Status != GeneratorStatus.ContainersGenerated)
                {
                    WireGeneratorStatusNotification(childGenerator, group);
                }

                foreach (CollectionViewGroup childCVG in items)
                {
                    VisualInterval childVG = BuildVisualGroupForContainer(childCVG, childGenerator);
                    // Empty subgroups return null and are left out.
                    if (childVG != null)
                    {
                        childrenGroups.Add(childVG);
                    }
                }
            }

            int itemsCount = childrenGroups.Count;
            // A group with no intervals anywhere beneath it yields null instead of a zero-length
            // group.
            if (itemsCount == 0)
            {
                return null;
            }

            // Span is the earliest start to the latest end; children 9:00–10:00 and 8:30–9:15 give
            // start 8:30 and duration 1:30.
            VisualInterval vim0 = childrenGroups[0];
            DateTime min = vim0.StartTime;
            DateTime max = vim0.EndTime;
            for (int i = 0; i < itemsCount; i++)
            {
                VisualInterval vim = childrenGroups[i];
                if (vim.StartTime < min)
                {
                    min = vim.StartTime;
                }

                if (vim.EndTime > max)
                {
                    max = vim.EndTime;
                }
            }
            VisualIntervalGroup result = new VisualIntervalGroup(Scheduler, min, max - min, group);
            VisualIntervalCollection intervals = result.VisualIntervals;

            for (int i = 0; i < itemsCount; i++)
            {
                intervals.Add(childrenGroups[i]);
            }

            // ContentControl containers get the group as both Content and DataContext; other
            // containers get only the DataContext.
            if (container != null)
            {
                ContentControl contentContainer = container as ContentControl;
                if (contentContainer != null)
                {
                    contentContainer.Content = result;
                    contentContainer.DataContext = result;
                }
                else
                {
                    container.DataContext = result;
                }
            }

            return result;
        }

        private void WireGeneratorStatusNotification(ItemContainerGenerator itemContainerGenerator, CollectionViewGroup group)
        {
            // Subscribes each generator once; a generator already tracked keeps its first group.
            if (!_generatorsGroupDictionary.ContainsKey(itemContainerGenerator))
            {
                _generatorsGroupDictionary.Add(itemContainerGenerator, group);
                GeneratorStatusEventManager.AddListener(itemContainerGenerator, this);
            }
        }

        private static ItemContainerGenerator GetItemContainerGenerator(GroupItem groupItem)
        {
            // Returns null for a null group item, and also when ImageLoader.IsPartialTrust()
            // returns true.
            if (groupItem == null || ImageLoader.IsPartialTrust())
            {
                return null;
            }

            try
            {
                // Request reflection permission if need to access internal property (Generator) of GroupItem
                ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.RestrictedMemberAccess);
                // Demand throws SecurityException when the permission is not granted; that case is
                // caught below and yields null.
                reflectionPermission.Demand();

                // Find and call internal property
                PropertyInfo property = groupItem.GetType().GetProperty("Generator", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                // Reads the Generator property, public or non-public, by reflection; a missing
                // property or a value of another type yields null.
                return property != null ? property.GetValue(groupItem, null) as ItemContainerGenerator : null;

            }
            catch (SecurityException)
            {
                // Cannot request reflection permission
                return null;
            }
        }


        /// <summary>
        /// Depth-first search for a container: each candidate container with its interval and the
        /// requested item is passed to the callback, and the first args the callback marks selected
        /// are returned; null means none was marked or the generator or callback was missing.
        /// </summary>
        private IntervalContainerEventArgs GetContainers(CollectionViewGroup parentGroup, object item, ContainerVisitor containerDelegate, ItemContainerGenerator container)
        {
            if (container == null || containerDelegate == null)
            {
                return null;
            }

            IEnumerable itemsToProcess = null;
            bool isGroupHolder = false;

            ItemContainerGenerator childContainer = null;

            // check not-null here just in case - internal containers generator may be null
            // or grouping level can be changed, etc
            if (parentGroup != null)
            {
                itemsToProcess = parentGroup.Items;
                // Only groups holding subgroups recurse; bottom-level groups visit their intervals
                // directly.
                isGroupHolder = !parentGroup.IsBottomLevel;
                GroupItem parentContainer = container.ContainerFromItem(parentGroup) as GroupItem;
                childContainer = parentContainer != null ? GetItemContainerGenerator(parentContainer) : null;
            }
            else
            {
                // At the top level the raw item source is walked with the root generator and no
                // recursion.
                itemsToProcess = ItemsSource;
                childContainer = ItemContainerGenerator; // current content
            }

            foreach (object child in itemsToProcess)
            {
                if (isGroupHolder)
                {
                    // The first subgroup that yields a marked container ends the whole search.
                    IntervalContainerEventArgs result = GetContainers((CollectionViewGroup)child, item, containerDelegate, childContainer);
                    if (result == null)
                    {
                        continue;
                    }
                    return result; ;
                }
                // The container can be null when none has been generated for the item yet; the
                // callback still sees the args.
                FrameworkElement el = childContainer.ContainerFromItem(child) as FrameworkElement;
                IntervalContainerEventArgs args = new IntervalContainerEventArgs(el, child as VisualInterval, item);
                containerDelegate(args);
                if (args.GetSelected())
                {
                    return args;
                }
            }
            return null;

        }

        #endregion

        /// <summary>
        /// Handles weak event from one of the watched services.
        /// </summary>
        /// <param name="managerType">
        /// The type of the manager that places the call.
        /// </param>
        /// <param name="sender">
        /// The event source.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        /// <returns>
        /// True, if the listener has handled the event. Otherwise, false.
        /// </returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // base class event handling
            if (base.ReceiveWeakEvent(managerType, sender, e))
            {
                // Events the base class claims are not handled again here.
                return true;
            }

            // Any change of the scheduler's interval collection resynchronizes selection.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                UpdateSelection();
                return true;
            }

            if (managerType == typeof(GetContainersEventManager))
            {
                OnUpdateContainerGroupDelegate(sender, (IntervalRequestEventArgs)e);
                return true;
            }

            if (managerType == typeof(GeneratorStatusEventManager))
            {
                OnGeneratorStatusChanged(sender, e);
                return true;
            }
            // Unknown manager types are reported unhandled.
            return false;
        }

        /// <summary>
        /// Carries one candidate container, its interval and the requested item to the callback;
        /// the callback sets Selected to stop the search.
        /// </summary>
        internal class IntervalContainerEventArgs : EventArgs
        {
            private readonly FrameworkElement _container;
            private readonly VisualInterval _visualInterval;
            private readonly object _item;
            private bool _selected;

            public IntervalContainerEventArgs(FrameworkElement container, VisualInterval visualInterval, object item)
            {
                _container = container;
                _visualInterval = visualInterval;
                _item = item;
            }

            public FrameworkElement GetContainer()
            {
                return _container;
            }

            public VisualInterval GetInterval()
            {
                return _visualInterval;
            }

            public object GetItem()
            {
                return _item;
            }

            public bool GetSelected()
            {
                return _selected;
            }

            public void SetSelected(bool selected)
            {
                _selected = selected;
            }
        }

        /// <summary>
        /// Carries the item and callback of a container request in, and the found container args
        /// out through SetResult.
        /// </summary>
        internal class IntervalRequestEventArgs : EventArgs
        {
            private readonly ContainerVisitor _callback;
            private readonly object _item;
            private IntervalContainerEventArgs _result;

            public IntervalRequestEventArgs(ContainerVisitor callback, object item)
            {
                _callback = callback;
                _item = item;
            }

            public ContainerVisitor GetCallback()
            {
                return _callback;
            }

            public object GetItem()
            {
                return _item;
            }

            public IntervalContainerEventArgs GetResult()
            {
                return _result;
            }

            public void SetResult(IntervalContainerEventArgs result)
            {
                _result = result;
            }
        }

        /// <summary>
        /// Called once per candidate container during GetContainers; marking the args selected
        /// makes that candidate the answer.
        /// </summary>
        internal delegate void ContainerVisitor(IntervalContainerEventArgs args);
        internal delegate void IntervalRequestHandler(object sender, IntervalRequestEventArgs args);
    }
}
